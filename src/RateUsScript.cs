using UnityEngine;

/// <summary>
/// Shows the rate dialogue through a static hook, which StopHandlerScript calls on every third
/// completed level.
/// </summary>
public class RateUsScript : MonoBehaviour
{
    public delegate void showratedailogue();
    public static showratedailogue ShowRateDailogue;
    public GameObject rateDailogue;

    private void OnEnable()
    {
        ShowRateDailogue += ShowDailogue;
    }

    private void OnDisable()
    {
        ShowRateDailogue -= ShowDailogue;
    }

    private void ShowDailogue()
    {
        rateDailogue.SetActive(true);
    }
}
