/*
 * Runs a level as a chain of stops. Awake sets lighting and weather for sceneType, shows the first
 * stop with its objective text and looks up the selected truck's spawn data. Each ActivateNewSpot
 * call moves to the next stop; after the last, a 1.5-second delay leads to the level-complete
 * screen, which awards cash, may show a rating prompt, tries to show an ad and unlocks the next
 * level. Surprise reopens play by moving the truck to a bonus spawn point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StopHandlerScript : MonoBehaviour
{

    int currentTruckNumber = 1;
    public GameObject[] SequenceViseStops;
    public Transform[] SequenceViseTarget;
    public GameObject[] trucks;
    public GameObject LevelComplete;
    public GameObject SurpriseLevel;
    public GameObject SurpriseSpwnPoint;
    public GameObject pointer;
    public GameObject mainCamera;

    public GameObject Controls;
    public GameObject Time;
    /// <summary>
    /// Static, so it is shared across instances and outlives the scene; Awake sets it back to 0 for
    /// each new level.
    /// </summary>
    static int currentIndex = 0;

    public GameObject objectiveDialogue;
    public Text objectiveText;
    public string[] ObjectiveString;



    public enum SceneType
    {
        Day,
        Night,
        Rainy,
        RainyNight,
        Snow
    }



    public SceneType sceneType;



    public GameObject rain, Snow, dLight, map;

    public Material DayskyBox, NightskyBox, RainskyBox;

    public Transform[] newTargetToLookAt;
    public Transform[] SpawnPositions;


    Transform newTarget;
    Transform SpawnPosition;


    void Awake()
    {

        currentIndex = 0;

        switch (sceneType)
        {

            case SceneType.Day:

                DayScene();
                break;

            case SceneType.Night:

                NightScene();
                break;

            case SceneType.Rainy:
                RainyScene();
                break;

            case SceneType.Snow:
                SnowyScene();
                break;

            case SceneType.RainyNight:
                RainyNightScene();
                break;


        }


        if (SequenceViseStops.Length > 0)
        {
            ActivateCurrentStop(currentIndex);
        }





        // SelectedTruck is 1-based, so truck 3 reads index 2 of SpawnPositions and
        // newTargetToLookAt.
        currentTruckNumber = PlayerPrefs.GetInt("SelectedTruck", 1);
        SpawnPosition = SpawnPositions[currentTruckNumber - 1];
        newTarget = newTargetToLookAt[currentTruckNumber - 1];





        GameConstant.totalPoliceMen = 0;
    }

    /// <summary>
    /// Shows only the stop at index, hides the others and takes the objective text from
    /// ObjectiveString at the same index, so ObjectiveString needs at least as many entries as
    /// SequenceViseStops. It also clears the per-point police count and calls ResetParkingImage
    /// when it is not null.
    /// </summary>
    void ActivateCurrentStop(int index)
    {


        for (int i = 0; i < SequenceViseStops.Length; i++)
        {

            if (i == index)
            {
                SequenceViseStops[i].SetActive(true);

                objectiveText.text = ObjectiveString[i];

            }
            else
            {


                SequenceViseStops[i].SetActive(false);
            }
        }


        GameConstant.policeCountOnPoint = 0;
        objectiveDialogue.SetActive(true);


        if (destinationScript.ResetParkingImage != null)
        {
            destinationScript.ResetParkingImage();
        }

    }

    /// <summary>
    /// Increments currentIndex before the check, so with 3 stops the first two calls show stops 1
    /// and 2 and the third call, reaching index 3, ends the level.
    /// </summary>
    public void ActivateNewSpot()
    {
        currentIndex++;
        if (SequenceViseStops.Length > currentIndex)
        {
            StartCoroutine(showAd(2f));
            ActivateCurrentStop(currentIndex);

            trucks[currentTruckNumber - 1].GetComponent<Rigidbody>().isKinematic = false;

            Debug.Log("activating new point ");
        }
        else
        {
            Debug.Log("game completed  ");

            StartCoroutine(GameOverDelay());

        }

    }

    IEnumerator GameOverDelay()
    {
        trucks[currentTruckNumber - 1].GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(1.5f);
        showGameOver();

    }

    /// <summary>
    /// Adds 500 to the saved cash, so 1200 becomes 1700, and turns off the controls and the
    /// camera's AudioListener.
    /// </summary>
    public void showGameOver()
    {

        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelComplete);
        Controls.SetActive(false);
        mainCamera.GetComponent<AudioListener>().enabled = false;
        LevelComplete.SetActive(true);
        int CashTemp = PlayerPrefs.GetInt("Cash", 0);
        CashTemp = CashTemp + 500;
        PlayerPrefs.SetInt("Cash", CashTemp);

        // The prompt shows on every third completion (counts 3, 6, 9 ...), tested on the
        // incremented value before it is saved.
        int rateCountLevel = PlayerPrefs.GetInt("RateCountGP",0);
        rateCountLevel = rateCountLevel + 1;
        if(rateCountLevel % 3 == 0)
        {
            RateUsScript.ShowRateDailogue();
        }
        PlayerPrefs.SetInt("RateCountGP", rateCountLevel);



        StartCoroutine(showAd(2f));

        unlockLevelHere();
    }

    /// <summary>
    /// Undoes the completion screen and places the truck at SurpriseSpwnPoint's position and
    /// rotation; with any stops configured it hides SequenceViseTarget[1]'s sprite, so that array
    /// then needs at least two entries.
    /// </summary>
    public void Surprise()
    {
        gamePlay.isSurpriseLevel = true;
        SurpriseLevel.SetActive(true);
        Controls.SetActive(true);
        LevelComplete.SetActive(false);
        mainCamera.GetComponent<AudioListener>().enabled = true;
        Time.SetActive(false);


        trucks[currentTruckNumber - 1].transform.position = SurpriseSpwnPoint.transform.position;
        trucks[currentTruckNumber - 1].transform.eulerAngles = SurpriseSpwnPoint.transform.eulerAngles;
        if (SequenceViseStops.Length > 0)
        {
            SequenceViseTarget[1].GetComponent<SpriteRenderer>().enabled = false;
        }



    }

    void DayScene()
    {

        Debug.Log("Starting DayScene sceneType ");
        // Channels are written as 0-255 values divided by 255 to fit Color's 0-1 range.
        dLight.GetComponent<Light>().color = new Color(214f / 255f, 227f / 255f, 251f / 255f);
        RenderSettings.skybox = DayskyBox;
    }

    void NightScene()
    {
        Debug.Log("Starting NightScene sceneType ");
        dLight.GetComponent<Light>().color = new Color(10f / 255f, 19f / 255f, 36f / 255f);
        // Only the night and rainy-night setups override ambient light; the other scene types
        // leave it as it was.
        RenderSettings.ambientLight = new Color(56f / 255f, 78f / 255f, 114f / 255f);
        RenderSettings.skybox = NightskyBox;
    }

    void RainyScene()
    {
        Debug.Log("Starting RainyScene sceneType ");
        rain.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(91f / 255f, 117f / 255f, 169f / 255f);
        RenderSettings.skybox = RainskyBox;
    }
    void SnowyScene()
    {
        Debug.Log("Starting SnowyScene sceneType ");
        Snow.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(91f / 255f, 117f / 255f, 169f / 255f);
        RenderSettings.skybox = RainskyBox;
    }


	void RainyNightScene()
	{
        Debug.Log("Starting RainyNightScene sceneType ");
        rain.SetActive(true);
		dLight.GetComponent<Light>().color = new Color(10f / 255f, 19f / 255f, 36f / 255f);
		RenderSettings.ambientLight = new Color(56f / 255f, 78f / 255f, 114f / 255f);
		RenderSettings.skybox = NightskyBox;
	}

    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay - 1);

        BeeAdsSDK.AdsSDKManager _adManager= FindObjectOfType<BeeAdsSDK.AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.ShowAdd();
		}
	}

    /// <summary>
    /// Saves the next level only when it is beyond saved progress: finishing level 3 with StoryMode
    /// at 3 saves 4, while replaying level 2 leaves 3. Modes other than Story and Rescue change
    /// nothing.
    /// </summary>
    void unlockLevelHere()
    {
        int value = 0;
        int localLoad = GameConstant.currentLevel;
        switch (GameConstant.currenMode)
        {
            case GameConstant.Modes.Story:
                value = PlayerPrefs.GetInt("StoryMode", 1);
               
                localLoad++;
                if (localLoad > value)
                {
                    Debug.Log("working ");
                    PlayerPrefs.SetInt("StoryMode", localLoad);
                }
                break;

            case GameConstant.Modes.Rescue:
                value = PlayerPrefs.GetInt("RescueMode", 1);
                localLoad++;
                if (localLoad > value)
                {
                    Debug.Log("working ");
                    PlayerPrefs.SetInt("RescueMode", localLoad);
                }
                break;
        }


        Debug.Log("current level number in destination script   " + localLoad);
    }


}
