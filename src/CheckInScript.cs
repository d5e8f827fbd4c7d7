/*
 * Counts Policeman-tagged objects entering this trigger, destroys each one and reveals one more
 * preplaced policeman per arrival. The running count lives in GameConstant, so it persists across
 * scenes. While enabled, this component also hides a slot when the static DisablePoliceMan
 * delegate is invoked.
 */
using UnityEngine;

public class CheckInScript : MonoBehaviour
{
    public delegate void disablepoliceman(int index);
    public static disablepoliceman DisablePoliceMan;
    public GameObject[] policemen;

    private void OnEnable()
    {
        DisablePoliceMan += DeactivatePoliceMan;
    }

    private void OnDisable()
    {
        DisablePoliceMan -= DeactivatePoliceMan;
    }

    /// <summary>
    /// All slots start hidden, so only arrivals make them visible.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < policemen.Length; i++)
            policemen[i].SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Policeman"))
        {
            GameConstant.policeCountOnPoint = GameConstant.policeCountOnPoint + 1;
            // Slots are one-based. With totalPoliceMen 0, the first arrival raises the count to 1
            // and shows policemen[0].
            ActivatePoliceMan(GameConstant.totalPoliceMen + GameConstant.policeCountOnPoint);
            Destroy(other.gameObject);
            Debug.Log(" sub Total count is :  " + GameConstant.policeCountOnPoint);
        }
    }

    private void ActivatePoliceMan(int index)
    {
        if (index <= policemen.Length)
        {
            policemen[index-1].SetActive(true);

        }
    }

    private void DeactivatePoliceMan(int index)
    {
        if (index<=policemen.Length)
        {
            policemen[index - 1].SetActive(false);
        }
    }
}
