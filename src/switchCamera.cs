/*
 * When an object tagged Bus enters, shows and animates the change-camera button for five seconds
 * and disables otherSideCollider for 25 seconds. The timers are coroutines on this component, so
 * deactivating this object before they finish leaves the button or collider in its changed state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class switchCamera : MonoBehaviour {

    public GameObject changeCameraButton,otherSideCollider;
    
    void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag.Equals("Bus"))
		{


            otherSideCollider.SetActive(false);
			changeCameraButton.SetActive(true);
			StartCoroutine(activateOtherSideCollider(25f));
            changeCameraButton.GetComponent<Animator>().enabled = true;

            StartCoroutine(HideCamButton(5f));

		}
	}

    IEnumerator activateOtherSideCollider(float delay)
    {
        yield return new WaitForSeconds(delay);
        otherSideCollider.SetActive(true);
    }

    IEnumerator HideCamButton(float delay)
    {

        yield return new WaitForSeconds(delay);
        changeCameraButton.SetActive(false);
	}
}
