/*
 * Drives one truck's headlight and two indicators from UI buttons, picking the light objects by
 * the saved "SelectedTruck" number. Each on/off method plays the button sound, swaps which of a
 * pair of UI buttons is shown, and toggles the light object. Turning either indicator on first
 * turns the other off, so at most one is lit. Start resets all three to off, which calls the
 * button sound three times.
 */
using UnityEngine;

public class LightsManager : MonoBehaviour
{
    public GameObject[] headLights;
    public GameObject[] leftIndicators, rightIndicators;

    public GameObject leftIndicatorOnUI, leftIndicatorOffUI, rightIndicatorOnUI, rightIndicatorOffUI, headLightOnUI, headLightOffUI;

    GameObject headLight, leftIndicator, rightIndicator;

	// Use this for initialization
	void Start () {

        // SelectedTruck is 1-based with a default of 1, so truck 2 uses index 1 in each array; all
        // three arrays need an entry for every selectable truck.
        int tempTruckValue = PlayerPrefs.GetInt("SelectedTruck", 1);

        headLight = headLights[tempTruckValue - 1];
        leftIndicator = leftIndicators[tempTruckValue - 1];
        rightIndicator = rightIndicators[tempTruckValue - 1];

        leftIndicatorOffFunction();
        rightIndicatorOffFunction();
        headLightOffFunction();
	}


    public void leftIndicatorOnFunction()
    {

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        rightIndicatorOffFunction(); 

        // The "Off" UI object is shown while the light is on, so the visible button offers the
        // opposite action.
        leftIndicatorOffUI.SetActive(true);
        leftIndicatorOnUI.SetActive(false);

        leftIndicator.SetActive(true);

    }

    public void leftIndicatorOffFunction()
    {

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        leftIndicatorOffUI.SetActive(false);
        leftIndicatorOnUI.SetActive(true);

        leftIndicator.SetActive(false);

    }

    public void rightIndicatorOnFunction()
    {
      
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        leftIndicatorOffFunction();

        rightIndicatorOffUI.SetActive(true);
        rightIndicatorOnUI.SetActive(false);

        rightIndicator.SetActive(true);

    }

    public void rightIndicatorOffFunction()
    {      

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);

        rightIndicatorOffUI.SetActive(false);
        rightIndicatorOnUI.SetActive(true);

        rightIndicator.SetActive(false);

    }

    public void headLightOnFunction()
    {
       
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);

        headLightOffUI.SetActive(true);
        headLightOnUI.SetActive(false);

        headLight.SetActive(true);

    }

    public void headLightOffFunction()
    {
       
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);

        headLightOffUI.SetActive(false);
        headLightOnUI.SetActive(true);

        headLight.SetActive(false);
    } 

  
}
