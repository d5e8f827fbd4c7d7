/*
 * Drives a truck-selection screen where one truck from the trucks array is shown at a time, with
 * its stat bars filled from parallel arrays indexed by selectedTruck. Ownership and cash live in
 * PlayerPrefs under the keys "Truck"+n (1-based) and "Cash". checkLockStatus copies ownership into
 * lockStatus, which showSelectedTruck reads to choose between the buy dialogue and the play
 * button. Buying subtracts the cost and marks the key, while a successful rewarded video adds 200
 * cash through the static RewardedVideo event, subscribed only while this component is enabled.
 */
using BeeAdsSDK;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class truckSelection : MonoBehaviour
{
    public GameObject[] trucks;
    public int selectedTruck;
    public Image speedBar;
    public Image brakeBar;
    public Image AccelerationBar;
    public Image stabilityBar;
    public float[] speed;
    public float[] brake;
    public float[] acceleration;
    public float[] stability;
    public GameObject Loading;
    public Text CashText;
    public GameObject BuyDialogue;
    public GameObject BuyButton;
    public GameObject PlayButton;
    public Text CostText;
    public int[] cost;
    /// <summary>
    /// Indexed by the 0-based truck index like speed, brake, acceleration, stability and cost, so
    /// it needs at least trucks.Length entries; true means locked.
    /// </summary>
    public bool[] lockStatus;

    private void OnEnable()
    {
        // Pairing this with the removal in OnDisable keeps the static event from calling into a
        // disabled or destroyed screen.
        AdsSDKManager.RewardedVideo += WatchVideoSuccess;
    }

    private void OnDisable()
    {
        AdsSDKManager.RewardedVideo -= WatchVideoSuccess;
    }

    private void Start()
    {
        Loading.SetActive(false);
        // Must run before showSelectedTruck, because the choice between buy and play reads
        // lockStatus.
        checkLockStatus();
        showSelectedTruck(selectedTruck);
        UpdateCashBar();

        StartCoroutine(showAd(5));
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
            SceneManager.LoadScene("LevelSelection");
        }
    }

    public void LeftButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        selectedTruck--;
        // Wraps around: with 3 trucks, stepping left from 0 lands on 2.
        if (selectedTruck < 0)
        {
            selectedTruck = trucks.Length - 1;
        }
        showSelectedTruck(selectedTruck);
    }

    public void SelectButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Loading.SetActive(true);
        // Either branch saves the same value; only the scene loaded next differs.
        if (GameConstant.isTruckButtonClicked == true)
        {
            // The stored number is 1-based, so the truck at index 0 is saved as 1.
            PlayerPrefs.SetInt("SelectedTruck", selectedTruck + 1);
            SceneManager.LoadScene("LevelSelection");
        }
        else
        {
            PlayerPrefs.SetInt("SelectedTruck", selectedTruck + 1);
            SceneManager.LoadScene(GameConstant.sceneToLoad);
        }
    }

    public void Home()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene("LevelSelection");
        var _adManager = FindObjectOfType<AdsSDKManager>();
        if (_adManager != null)
        {
            _adManager.ShowAdd();

        }
    }

    public void RightButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        selectedTruck++;
        // Each right click starts its own 3-second ad request, separate from any still waiting.
        StartCoroutine(showAd(3));
        if (selectedTruck == trucks.Length)
        {
            selectedTruck = 0;
        }
        showSelectedTruck(selectedTruck);
    }

    void showSelectedTruck(int index)
    {
        for (int i = 0; i < trucks.Length; i++)
        {
            if (i == index)
            {
                trucks[i].SetActive(true);
                // Only the visible truck decides whether the buy dialogue or the play button is
                // shown.
                if (lockStatus[i] == true)
                {
                    showBuyDialogue();
                }
                else
                {
                    hideBuyDialogue();
                }
            }
            else
            {
                trucks[i].SetActive(false);
            }
        }
        // Image clamps fillAmount to 0..1, so stat values are read as fractions of a full bar.
        SetStates(index);
    }

    public void SetStates(int i)
    {
        speedBar.fillAmount = speed[i];
        AccelerationBar.fillAmount = acceleration[i];
        brakeBar.fillAmount = brake[i];
        stabilityBar.fillAmount = stability[i];
    }

    void checkLockStatus()
    {
        // Truck1 is written as unlocked on every call, so the first truck is always owned.
        PlayerPrefs.SetInt("Truck" + 1, 1);
        int unlocked = 0;
        string truckName = "Truck";
        int i = 0;
        for (int j = 0; j < trucks.Length; j++)
        {
            // Converts the 0-based j into the key number, so lockStatus[0] reads "Truck1".
            i = j + 1;
            {
                truckName = "Truck" + i;
                unlocked = PlayerPrefs.GetInt(truckName, 0);
                if (unlocked == 1)
                {
                    lockStatus[j] = false;
                }
                else
                {
                    lockStatus[j] = true;
                }
            }
        }
    }

    public void BuyButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        int CashAvailable = PlayerPrefs.GetInt("Cash", 0);
        int TruckCost = cost[selectedTruck];
        // With too little cash nothing changes and the dialogue stays open.
        if (CashAvailable >= TruckCost)
        {
            CashAvailable -= TruckCost;
            PlayerPrefs.SetInt("Truck" + (selectedTruck + 1), 1);
            PlayerPrefs.SetInt("Cash", CashAvailable);
            UpdateCashBar();
            // Refreshing lockStatus makes a later return to this truck show play instead of buy.
            checkLockStatus();
            hideBuyDialogue();
        }
    }

    void UpdateCashBar()
    {
        CashText.text = ((PlayerPrefs.GetInt("Cash", 0))).ToString() + "$";
    }

    void showBuyDialogue()
    {
        // Uses selectedTruck rather than an index argument; every caller of showSelectedTruck
        // passes selectedTruck, so the two match.
        CostText.text = cost[selectedTruck].ToString() + "$";
        BuyButton.SetActive(true);
        BuyDialogue.SetActive(true);
        PlayButton.SetActive(false);
    }

    void hideBuyDialogue()
    {
        BuyButton.SetActive(false);
        BuyDialogue.SetActive(false);
        PlayButton.SetActive(true);
    }

    public void WatchVideoClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        AdsSDKManager obj_ads = FindObjectOfType<AdsSDKManager>();

        if (obj_ads != null)
        {
            obj_ads.showRewardVideo();
        }
    }

    void WatchVideoSuccess(VideoResult vr)
    {
        // Other results are ignored; a success adds 200, e.g. 150 becomes 350.
        if (vr.Equals(VideoResult.success))
        {
            Debug.Log("Do rewarded user here ");
            int totalCash = PlayerPrefs.GetInt("Cash", 0);

            totalCash = totalCash + 200;
            PlayerPrefs.SetInt("Cash", totalCash);

            UpdateCashBar();
        }
    }
    
    /// <summary>
    /// The manager is looked up after the wait, so an ad is requested only if one exists at that
    /// moment.
    /// </summary>
    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay);
        AdsSDKManager obj_ads = FindObjectOfType<AdsSDKManager>();
        if (obj_ads != null)
        {
            obj_ads.ShowAdd();
        }
    }

}
