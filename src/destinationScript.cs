/*
 * Acts as a parking spot. While an object with the chosen tag stays inside the trigger, a radial
 * image fills. When it is full, the spot shows a cutaway camera, hides the controls, stops the
 * level countdown and asks the parent StopHandlerScript to activate the next spot. Leaving the
 * trigger empties the fill. The static ResetParkingImage delegate empties and shows the image on
 * every enabled spot at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class destinationScript : MonoBehaviour
{
    public delegate void resetimage();
    public static resetimage ResetParkingImage;
    public Image parking;
    public GameObject cameraObject;
    public GameObject ParentObject;
    public gamePlay gamePlayScript;
    public bool isParkingFill, isFinalPoint;
    public bool IsRobot,IsCar;
    private int currentTruckNumber;
    private string parkingTag = "Bus";

    void OnEnable()
    {
        ResetParkingImage += resetParkingImage;

    }

    void OnDisable()
    {
        ResetParkingImage -= resetParkingImage;
    }

    void Awake()
    {
        parking.fillAmount = 0;
        parking.gameObject.SetActive(true);
        cameraObject.SetActive(false);
        currentTruckNumber = PlayerPrefs.GetInt("SelectedTruck", 1);
        // IsRobot takes precedence over IsCar; with neither set, the tag stays Bus.
        if (IsRobot)
        {
            parkingTag = "Player";
        }
        else if(IsCar)
        {
            parkingTag = "Bus";
        }
    }

    private void resetParkingImage()
    {
        parking.fillAmount = 0;
        parking.gameObject.SetActive(true);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals(parkingTag))
        {
            if (parking.fillAmount < 1 && isParkingFill == false)
            {
                // At 0.25 per second, the fill goes from 0 to 1 after four seconds of continuous
                // stay, whatever the frame rate.
                parking.fillAmount = parking.fillAmount + Time.deltaTime * (.25f);

            }
            else
            {
                // isParkingFill latches so SwapSpots runs only once. Nothing in this component
                // clears it again.
                if (isParkingFill == false)
                {
                    isParkingFill = true;
                    SwapSpots();
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals(parkingTag))
        {
            parking.fillAmount = 0;
        }
    }

    public void SwapSpots()
    {
        parking.gameObject.SetActive(false);
        gamePlayScript.GamePlayControls.SetActive(false);
        cameraObject.SetActive(true);
        StartCoroutine(SwapPoints(2));
        StartCoroutine(CameraFalse(2));
    }

    IEnumerator CameraFalse(float delay)
    {
        yield return new WaitForSeconds(delay);
        cameraObject.SetActive(false);
    }
    IEnumerator SwapPoints(float delay)
    {
        // Non-final spots wait out the camera delay and then restore the controls. The final spot
        // skips both, so the controls stay hidden.
        if(!isFinalPoint)
        {
            Debug.Log("waiting for pilice man  ");
            yield return new WaitForSeconds(delay);

            Debug.Log("wait is over  ");
            cameraObject.SetActive(false);
            gamePlayScript.GamePlayControls.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(0);
        }
       
        gamePlay.isTimeStarted = false;
        gamePlayScript.CancelInvoke("timeChekker");
        ParentObject.GetComponent<StopHandlerScript>().ActivateNewSpot();
        Debug.Log("activated new point ");
    }
}
