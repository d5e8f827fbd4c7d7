/*
 * When a Bus-tagged object enters this trigger, waits one second, then shows the fail message and
 * calls gamePlay.GameFail.
 */
using UnityEngine;
using UnityEngine.UI;

public class armyPersonRuin : MonoBehaviour
{
    public gamePlay gamePlayScript;
    public Text gameFailText;
    public string failText = "You Killed a solider.";


    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Bus"))
        {
            Invoke("CallGameFail", 1);
        }
    }

    private void CallGameFail()
    {
        gameFailText.text = failText;
        gamePlayScript.GameFail();
    }
}
