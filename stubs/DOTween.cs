// Stand-in for DOTween (namespace DG.Tweening), which no registry serves: the namespace alone, since
// two scripts import it and call nothing in it.
namespace DG.Tweening
{
    internal static class Namespace
    {
    }
}
