/*
 * Runs one gameplay level. Start reads the selected truck and level, enables only that truck and
 * that level's objects for the current mode, and places the truck at the level's start point.
 * After the objective dialogue's OK, a once-per-second repeating call counts down the level time.
 * The level fails when the time reaches zero or when GameFail is called by a hazard or the static
 * GameFailDel; the truck stops and the fail panel appears three seconds later. A successful
 * rewarded video clears the fail state and restarts the countdown with 30 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BeeAdsSDK;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EVP;
public class gamePlay : MonoBehaviour
{
    #region for ads
    public delegate void gamefail();
    public static gamefail GameFailDel;
    #endregion

    public GameObject[] BeginerStartPoints, BeginerLevels;
    public GameObject[] ExperinceStartPoints, ExperinceLevels;
    public GameObject[] trucks;

    public GameObject SuprisedBTN;
    public GameObject PuaseDailogue, GamePlayControls, Levelfail, objectiveDialogue, mainCamera, watchVideo;

    public int selectedTruckNumber =1;
    public int levelNumber = 2;
    private int currentLevel;
    public bool isTestingModeOn;
    public static bool isSurpriseLevel;

    /// <summary>
    /// okButtonClicked starts the countdown only while this is false. destinationScript sets it
    /// false when it cancels the countdown at a spot, so a later OK starts it again.
    /// </summary>
    public static bool isTimeStarted;
    public Text timeBarText, objectiveText;
    /// <summary>
    /// Seconds left. Start always overwrites it from levelTimings, and each timeChekker tick lowers
    /// it by one.
    /// </summary>
    public float currentLevelTime = 300;
    /// <summary>
    /// Indexed by level minus one, so it needs an entry for every level that can be played.
    /// </summary>
    public float[] levelTimings;
    public EVP.VehicleManager VManager;

    private void OnEnable()
    {
        AdsSDKManager.RewardedVideo += WatchVideoSuccess;
        GameFailDel += GameFail;
    }

    private void OnDisable()
    {
        AdsSDKManager.RewardedVideo -= WatchVideoSuccess;
        GameFailDel -= GameFail;
    }
    
    // Start is called before the first frame update
    void Start()
    {
        isTimeStarted = false;
        Time.timeScale = 1;
        selectedTruckNumber = PlayerPrefs.GetInt("SelectedTruck", 1);

        currentLevel = GameConstant.currentLevel;
        mainCamera.GetComponent<AudioListener>().enabled = true;
        // Testing mode replaces the level from GameConstant with the inspector value levelNumber.
        if (isTestingModeOn)
            currentLevel = levelNumber;
        for (int i = 0; i < trucks.Length; i++)
        {
            if (i == selectedTruckNumber - 1)
            {
                trucks[i].SetActive(true);
                // The truck starts kinematic so it cannot move until okButtonClicked releases it.
                trucks[i].GetComponent<Rigidbody>().isKinematic = true;
            }
            else
            {
                trucks[i].SetActive(false);
            }
        }
        objectiveDialogue.SetActive(true);
        Debug.Log("current level number " + currentLevel);
        // Level numbers are one-based, so level 2 reads levelTimings[1].
        currentLevelTime = levelTimings[currentLevel-1];

        watchVideo.SetActive(false);
        // Story uses the beginner arrays and Rescue uses the experience arrays. Both index the
        // start points and levels by currentLevel - 1.
        switch (GameConstant.currenMode)
        {
            case GameConstant.Modes.Story:
                beginerStoryMode();
                break;
            case GameConstant.Modes.Rescue:
                ExperinceStoryMode();
                break;
            default:
                break;
        }
    }

    private void beginerStoryMode()
    {
        trucks[selectedTruckNumber - 1].transform.position = BeginerStartPoints[currentLevel - 1].transform.position;
        trucks[selectedTruckNumber - 1].transform.eulerAngles = BeginerStartPoints[currentLevel - 1].transform.eulerAngles;
        for (int i = 0; i < BeginerLevels.Length; i++)
        {
            if (i == currentLevel - 1)
            {
                BeginerLevels[i].SetActive(true);
            }
            else
            {
                BeginerLevels[i].SetActive(false);
            }
        }
    }

    private void ExperinceStoryMode()
    {
        trucks[selectedTruckNumber - 1].transform.position = ExperinceStartPoints[currentLevel - 1].transform.position;
        trucks[selectedTruckNumber - 1].transform.eulerAngles = ExperinceStartPoints[currentLevel - 1].transform.eulerAngles;
        for (int i = 0; i < ExperinceLevels.Length; i++)
        {
            if (i == currentLevel - 1)
            {
                ExperinceLevels[i].SetActive(true);
            }
            else
            {
                ExperinceLevels[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
            SceneManager.LoadScene("LevelSelection");
        }
    }

    public void puaseButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        PuaseDailogue.SetActive(true);
        mainCamera.GetComponent<AudioListener>().enabled = false;
        mainCamera.GetComponent<AudioListener>().enabled = false;
        // timeScale 0 freezes physics and scaled-time waits until ResumeButtonClicked sets it back
        // to 1.
        Time.timeScale = 0;
        var _adManager = FindObjectOfType<AdsSDKManager>();
        if(_adManager != null)
        {
            _adManager.ShowAdd();

        }
    }

    public void timeChekker()
    {
        // Each call stands for one second. At zero or below, the bar shows 00:00, the video offer
        // appears, the repeating call stops and the level fails.
        if (currentLevelTime <= 0)
        {
            timeBarText.text = FormatSeconds(0);
            watchVideo.SetActive(true);
            CancelInvoke("timeChekker");
            GameFail();
        }
        else
        {
            // Post-decrement shows the current value before lowering it: at 65 the bar shows 01:05
            // and 64 remains.
            timeBarText.text = FormatSeconds(currentLevelTime--);
        }
      
    }

    public void GameFail()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.CrashSound);
        StopCar();
        // The fail panel appears three seconds later through GameFailDelay. The truck is made
        // kinematic now and again at that point.
        StartCoroutine(GameFailDelay());
        var _adManager = FindObjectOfType<AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.ShowAdd();

        }
    }

    IEnumerator GameFailDelay()
    {
        
        yield return new WaitForSeconds(3f);
        Levelfail.SetActive(true);
        StopCar();
        // Set only after the panel shows. WatchVideoSuccess and the scene-loading buttons set it
        // back to 1.
        Time.timeScale = 0;
    }
    private void WatchVideoSuccess(VideoResult vr)
    {
        if (vr.Equals(VideoResult.success))
        {
            Debug.Log("Do rewarded user here ");
            mainCamera.GetComponent<AudioListener>().enabled = true;
            // Cancelling first keeps the restart from stacking a second repeating timer, and a fail
            // delay still waiting must not freeze the game again.
            CancelInvoke("timeChekker");
            StopAllCoroutines();
            trucks[selectedTruckNumber - 1].GetComponent<Rigidbody>().isKinematic = false;
            Levelfail.SetActive(false);
            Time.timeScale = 1;
            // The revive always grants a fixed 30 seconds, whatever the level's timing.
            currentLevelTime = 30;
            InvokeRepeating("timeChekker", 0, 1);
            watchVideo.SetActive(false);
        }
    }
    public void ResumeButtonClicked()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        PuaseDailogue.SetActive(false);
        mainCamera.GetComponent<AudioListener>().enabled = true;
    }

    public void restart()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene(GameConstant.sceneToLoad);
    }

    public void Home()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene("MainMenu");
        var _adManager = FindObjectOfType<AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.ShowAdd();

        }
    }

    public void Next()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene("LevelSelection");
    }

    string FormatSeconds(float elapsed)
    {
        // Works in hundredths to split minutes and seconds. For example, 125.0 gives 12500, which
        // is 2 minutes and 5 seconds, shown as 02:05; fractions of a second are dropped.
        int hundredths = (int)(elapsed * 100);
        int minutes = hundredths / 6000;
        int seconds = hundredths % 6000 / 100;
        return string.Format("{0:00}:{1:00}",minutes,seconds);
    }

    public void okButtonClicked()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        // Releases the truck that has been held kinematic since Start.
        trucks[selectedTruckNumber - 1].GetComponent<Rigidbody>().isKinematic = false;
        objectiveDialogue.SetActive(false);
        if (!isTimeStarted)
        {
            isTimeStarted = true;
            InvokeRepeating("timeChekker", 0, 1);
        }
    }

    public void WatchVideoToHavetime()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        var _adManager = FindObjectOfType<AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.showRewardVideo();

        }
    }

    IEnumerator disbaleAudioListner(float delay)
    {
        yield return new WaitForSeconds(delay);
        mainCamera.GetComponent<AudioListener>().enabled = false;
    }

    /// <summary>
    /// A kinematic body is not moved by physics, so the selected truck halts until isKinematic is
    /// cleared.
    /// </summary>
    public void StopCar()
    {
        trucks[selectedTruckNumber - 1].GetComponent<Rigidbody>().isKinematic = true;
    }
}
