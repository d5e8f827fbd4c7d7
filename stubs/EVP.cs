// Stand-in for EVP, a vehicle physics package that no registry serves: the type alone, since
// gamePlay only holds a field of it.
using UnityEngine;

namespace EVP
{
    public class VehicleManager : MonoBehaviour
    {
    }
}
