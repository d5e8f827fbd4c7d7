/*
 * When a Bus-tagged object enters this trigger, moves the Spark effect to this object's pose and
 * shows it, sets the fail message, and calls gamePlay.GameFail one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hitObject : MonoBehaviour
{
    public gamePlay GamePlayScript;
    public GameObject Spark;
    public Text lvlFail;
    
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Bus"))
        {
            // World position and angles are written into the spark's local values. They line up
            // only when the spark's parent has no offset, rotation or scale.
            Spark.transform.localPosition = gameObject.transform.position;
            Spark.transform.localEulerAngles = gameObject.transform.eulerAngles;
            Spark.SetActive(true);
            lvlFail.text = "Yu Need To Be Carefull While Driving";
            StartCoroutine(levelFail());
            Debug.Log("game over ");
        }
    }
    IEnumerator levelFail()
    {
        yield return new WaitForSeconds(1f);
        GamePlayScript.GameFail();
    }
}
