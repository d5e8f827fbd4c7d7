/*
 * When this object touches something tagged Earth, waits one second, writes failText into the fail
 * message and calls GameFail on the gamePlay script.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class objectDrop : MonoBehaviour
{

    public gamePlay gamePlayScript;
    public Text gameFailText;
    public string failText = "You dropped the Important weapons ";
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag.Equals("Earth"))
        {
            Invoke("CallGameFail", 1);
        }



    }

    void CallGameFail()
    {
        gameFailText.text = failText;
        gamePlayScript.GameFail();


    }




}
