/*
 * Drives the level-selection menu. Start resets every panel and lock overlay, then uncovers the
 * levels unlocked in StoryMode (forest list) and RescueMode (desert list), tries to show an ad
 * after four seconds and plays menu music. Clicking a level records it and its mode in
 * GameConstant and highlights it; the play button then loads truck selection. Escape and Home
 * return to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class levelSelectionScript : MonoBehaviour
{
    public GameObject[] forestLevels;
    public GameObject[] forestSelectedLevel;
    public GameObject[] desertLevels;
    public GameObject[] desertSelectedLevel;
    public GameObject desert;
    public GameObject forest;
    public GameObject desertLevel;
    public GameObject forestLevel;
    public GameObject ModeSelection;
    public GameObject RescueModeLock;
    public GameObject unlockAllButton;
    public GameObject Loading;

    int totalUnlockedLevel;

    // Use this for initialization
    void Start()
    {
        // InactiveAllButtons must run before CheckForUnlockedLevels, because it puts every overlay
        // and the desert button back into the locked state that the check then opens up.
        BackToModeSelection();
        InactiveAllButtons();
        CheckForUnlockedLevels();
        Loading.SetActive(false);

        StartCoroutine(showAd(5));
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
    }

    void CheckForUnlockedLevels()
    {
        totalUnlockedLevel = PlayerPrefs.GetInt("StoryMode", 1);
        // Each forestLevels entry hidden here uncovers one playable level: a saved value of 4
        // hides the first four, and the Length test keeps a value larger than the array from
        // running past its end.
        for (int i = 0; i < totalUnlockedLevel && i < forestLevels.Length; i++)
        {
            forestLevels[i].SetActive(false);
        }

         // A StoryMode value of 5 or more makes the desert button clickable and hides
         // RescueModeLock.
         if (totalUnlockedLevel >= 5)
        {
            desert.GetComponent<Button>().interactable = true;
            RescueModeLock.SetActive(false);

        }

        totalUnlockedLevel = PlayerPrefs.GetInt("RescueMode", 1);
        for (int i = 0; i < totalUnlockedLevel && i < desertLevels.Length; i++)
        {
            desertLevels[i].SetActive(false);
        }

        // The unlock-all button is hidden once RescueMode is above 9.
        if (totalUnlockedLevel > 9)
        {
            unlockAllButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
            SceneManager.LoadScene("MainMenu");
        }
    }

    /// <summary>
    /// Restores the locked default: every overlay shown, every highlight hidden, the desert button
    /// disabled and only mode selection visible.
    /// </summary>
    void InactiveAllButtons()
    {
        for (int i = 0; i < forestLevels.Length; i++)
        {
            forestLevels[i].SetActive(true);

        }

        for (int i = 0; i < forestSelectedLevel.Length; i++)
        {

            forestSelectedLevel[i].SetActive(false);
        }

        for (int i = 0; i < desertLevels.Length; i++)
        {
            desertLevels[i].SetActive(true);

        }

        for (int i = 0; i < desertSelectedLevel.Length; i++)
        {

            desertSelectedLevel[i].SetActive(false);
        }
        desert.GetComponent<Button>().interactable = false;
        ModeSelection.SetActive(true);
        forestLevel.SetActive(false);
        desertLevel.SetActive(false);





    }

    public void snowLevelClicked()
    {
        ModeSelection.SetActive(false);
        forestLevel.SetActive(false);
        desertLevel.SetActive(false);


    }

    public void ForestLevelClicked()
    {
        ModeSelection.SetActive(false);
        forestLevel.SetActive(true);
        desertLevel.SetActive(false);
    }

    public void DesrtLevelClicked()
    {
        ModeSelection.SetActive(false);
        forestLevel.SetActive(false);
        desertLevel.SetActive(true);
    }

    public void BackToModeSelection()
    {
       
        ModeSelection.SetActive(true);
        forestLevel.SetActive(false);
        desertLevel.SetActive(false);
    }

    #region Forest Levels Selection

    /// <summary>
    /// index is 1-based, so level 1 highlights forestSelectedLevel[0]; this handler also saves it
    /// under forestLevelNumber, which the desert handler does not.
    /// </summary>
    public void forestLevelClicked(int index)
    {

        GameConstant.currentLevel = index;
        GameConstant.currenMode = GameConstant.Modes.Story;
        PlayerPrefs.SetInt("forestLevelNumber", index);
        for (int i = 0; i < forestSelectedLevel.Length; i++)
        {
            if (i == index - 1)
            {
                forestSelectedLevel[i].SetActive(true);
            }
            else
            {
                forestSelectedLevel[i].SetActive(false);
            }
           
        }
    }
    #endregion

    #region desertr Levels Selection

    public void desertLevelClicked(int index)
    {
        GameConstant.currenMode = GameConstant.Modes.Rescue;
        GameConstant.currentLevel = index;
        for (int i = 0; i < desertSelectedLevel.Length; i++)
        {
            if (i == index - 1)
            {
                desertSelectedLevel[i].SetActive(true);
            }
            else
            {
                desertSelectedLevel[i].SetActive(false);
            }
        }
    }
    #endregion

    public void Home()
    {


        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene("MainMenu");
        Loading.SetActive(true);

        BeeAdsSDK.AdsSDKManager _adManager =FindObjectOfType<BeeAdsSDK.AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.ShowAdd();

		}

    }

    public void playuttonlicked()
    {

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        // The scene loads asynchronously, so the Loading panel shown next stays visible while it
        // loads.
        SceneManager.LoadSceneAsync("TruckSelection");
        Loading.SetActive(true);

        BeeAdsSDK.AdsSDKManager _adManager = FindObjectOfType<BeeAdsSDK.AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.ShowAdd();

		}

    }


    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay - 1);
        BeeAdsSDK.AdsSDKManager _adManager =  FindObjectOfType<BeeAdsSDK.AdsSDKManager>();
        if (_adManager != null)
        {
              _adManager.ShowAdd();

		}

    }

}
