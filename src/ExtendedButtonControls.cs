/*
 * Drives promotional "more games" and "vote" buttons plus a notification badge, and fronts two ad
 * SDKs. Awake picks a behavior from ButtonsType: Show and PeriodicShow set up StartApp and
 * AdColony and register the AdColony availability callback, while DontShow only hides the buttons.
 * Update then runs real-time countdowns that re-show the buttons on a fixed rhythm. SetButtons is
 * the single place that sets all three buttons' visibility by ButtonsMode. The More Games click
 * prefers an AdColony video and falls back to a StartApp interstitial through the ShowAd
 * coroutine, while the Vote click opens the store page and records a PlayerPrefs flag that Awake
 * reads later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using StartApp;

public class ExtendedButtonControls : MonoBehaviour
{
    /// <summary>
    /// Selects the timing policy read by Awake and Update: always visible with a periodic badge
    /// refresh, cycling between visible and hidden, or hidden with no ad SDK setup.
    /// </summary>
    public enum ExtendedButtonType
    {
        Show,
        PeriodicShow,
        DontShow
    }
    /// <summary>
    /// Selects which buttons SetButtons reveals; SetButtons shows the badge only alongside the More
    /// Games button, so it never shows the badge in OnlyVoteButton mode.
    /// </summary>
    public enum ExtendedButtonsMode
    {
        OnlyMoreButton,
        OnlyVoteButton,
        AllButtons
    }
    private string PublisherName = "Dornevo";
    /// <summary>
    /// Seconds, counted in unscaled time: Show mode refreshes every 40 s, and PeriodicShow keeps
    /// the buttons hidden for 65 s, then visible for 15 s, an 80 s cycle.
    /// </summary>
    public const float NcUpdateTime = 40;
    public const float PeriodTime = 65;
    public const float PeriodLifeTime = 15;
    /// <summary>
    /// Appended to the Play Store details URL by btnVoteGame.
    /// </summary>
    private string BundleId = "com.dornevo.battletanks";

    private string appVersion = "1.0";
    private string appId = "YOUR_ADCOLONY_APP_ID";
    private string zoneString = "YOUR_ADCOLONY_ZONE_ID";
    private bool AdcolonyReady;

    [Header("Extended Buttons Options")]    
    public ExtendedButtonType ButtonsType = ExtendedButtonType.Show;
    public ExtendedButtonsMode ButtonsMode = ExtendedButtonsMode.OnlyMoreButton;

    [Header("Extended Buttons Values")]
    public GameObject PnlLoading = null;
    public GameObject PnlSplash = null;
    public GameObject BtnMoreGames = null;
    public GameObject BtnVoteGame = null;
    public GameObject BtnNotificationCount = null;
    public AudioClip NotificationSound = null;   
    public AudioClip NotificationSound_2 = null;  

    /// <summary>
    /// Countdowns start at the constants and are reset to them once they drop below zero;
    /// periodStatus is true while PeriodicShow is in its visible window.
    /// </summary>
    private float updateNCTime = NcUpdateTime;
    private float periodTime = PeriodTime;
    private float periodLifeTime = PeriodLifeTime;
    private bool periodStatus;    
    private bool timeScaleFlag;

    void OnLevelWasLoaded(int level)
    {
        // Pairs with Awake, which shows the splash on scene 0, so the splash is hidden once that
        // scene finishes loading.
        if (level == 0) PnlSplash.SetActive(false);       
    }

    public void Awake()
    {
        if (Application.loadedLevel == 0) PnlSplash.SetActive(true);                

        switch (ButtonsType)
        {
            case ExtendedButtonType.Show:
                {
                    StartAppWrapper.loadAd();
                    // Adcolony init
                    AdColony.Configure(appVersion, appId, new string[] { zoneString });
                    AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;

                    SetButtons(true);
                    break;
                }
            case ExtendedButtonType.PeriodicShow:
                {
                    StartAppWrapper.loadAd();
                    // Adcolony init
                    AdColony.Configure(appVersion, appId, new string[] { zoneString });
                    AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;

                    // Starts hidden; Update reveals the buttons when the first 65 s countdown runs
                    // out.
                    SetButtons(false);                   
                    break;
                }
            case ExtendedButtonType.DontShow:
                {
                    SetButtons(false);                   
                    break;
                }
        }

        // if voted you don't see again vote game.
        if (PlayerPrefs.GetInt("voteClick", 0) == 1)
            if (Application.loadedLevel == 0) // Title sahnesinde olduğu zaman ..
                if (GameObject.Find("BtnVoteFor").activeInHierarchy == true) // Titledaki VOTE button'u aktif ise
                    GameObject.Find("BtnVoteFor").gameObject.SetActive(false);//aktiflik durumunu false yap        

    }

    void Update()
    {
        switch (ButtonsType)
        {
            case ExtendedButtonType.Show:
                {
                    // Unscaled time keeps the countdown running even while Time.timeScale is zero,
                    // as in a paused game.
                    updateNCTime -= Time.unscaledDeltaTime;
                    if (updateNCTime < 0)
                    {
                        SetButtons(true);
                        AudioSource.PlayClipAtPoint(NotificationSound, Camera.main.transform.position);
                        // Random.Range with int arguments excludes the upper bound, so the badge
                        // shows 1 or 2.
                        BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1, 3).ToString();
                        updateNCTime = NcUpdateTime;
                    }
                    break;
                }
            case ExtendedButtonType.PeriodicShow:
                {
                    // Two alternating countdowns: while visible, periodLifeTime runs down from 15
                    // and hides the buttons, and while hidden, periodTime runs down from 65 and
                    // shows them with a sound. Only the timer that just expired is reset.
                    if (periodStatus)
                    {
                        periodLifeTime -= Time.unscaledDeltaTime;
                        if (periodLifeTime < 0)
                        {
                            SetButtons(false);
                            periodStatus = false;
                            periodLifeTime = PeriodLifeTime;
                        }
                    }
                    else
                    {
                        periodTime -= Time.unscaledDeltaTime;
                        if (periodTime < 0)
                        {
                            SetButtons(true);
                            AudioSource.PlayClipAtPoint(NotificationSound, Camera.main.transform.position);
                            periodStatus = true;
                            periodTime = PeriodTime;
                        }
                    }
                    break;
                }
            case ExtendedButtonType.DontShow:
                {
                   
                    break;
                }
        }
    }

    private void SetButtons(bool val)
    {
        // Hiding everything first means a false argument leaves all three hidden in every mode,
        // and a mode that reveals fewer buttons leaves no button from an earlier call showing.
        BtnMoreGames.SetActive(false);
        BtnVoteGame.SetActive(false);
        BtnNotificationCount.SetActive(false);

        switch (ButtonsMode)
        {
            case ExtendedButtonsMode.OnlyVoteButton:
                {
                    BtnVoteGame.SetActive(val);
                    break;
                }
            case ExtendedButtonsMode.OnlyMoreButton:
                {
                    BtnMoreGames.SetActive(val);
                    BtnNotificationCount.SetActive(val);
                    if (val) BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1, 3).ToString();
                    break;
                }
            case ExtendedButtonsMode.AllButtons:
                {
                    BtnMoreGames.SetActive(val);
                    BtnVoteGame.SetActive(val);
                    BtnNotificationCount.SetActive(val);
                    if (val) BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1, 3).ToString();
                    break;
                }
        }
        
    }

    // Adcolony ready event
    public void OnAdAvailabilityChange(bool availability, string zoneId)
    {
        // Only a positive notice for this zone counts; a negative notice, or one for another zone,
        // clears the flag and hides the badge.
        if (availability && zoneId == zoneString)
        {
            Debug.Log("Adcolony hazır.");
            AdcolonyReady = true;

            // The badge is raised only beside a visible More Games button, so an ad that becomes
            // available during a hidden period adds no badge or sound.
            if (BtnMoreGames.activeInHierarchy == true)
            {
                BtnNotificationCount.SetActive(true);
                BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1, 3).ToString();
                AudioSource.PlayClipAtPoint(NotificationSound, Camera.main.transform.position);
            }            
        }
        else
        {
            Debug.Log("Adcolony hazır değil.");
            AdcolonyReady = false;
            BtnNotificationCount.SetActive(false);
        }
    }

    /// <summary>
    /// More Games button click event
    /// </summary>
    public void btnMoreGames()
    {       
        // The && short-circuits, so ShowVideoAd runs only when a video is reported available; if
        // ShowVideoAd still returns false, the StartApp fallback runs instead.
        if (AdColony.IsVideoAvailable(zoneString) && AdColony.ShowVideoAd(zoneString))
        {
            Debug.Log(gameObject.name + " triggered playing a video ad.");

            // Close loading panel if open
            if (PnlLoading.activeInHierarchy) PnlLoading.SetActive(false);
        }
        else
        {
            Debug.Log(gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");

            // Call Startapp interstitial
            StartCoroutine(ShowAd(0.00002f));
        }
  
    }

    /// <summary>
    /// Vote for the game button click event
    /// </summary>
    public void btnVoteGame()
    {       
        // Redirect user to the Google Play Store App page
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + BundleId);
        // Awake reads this to hide the title's vote button from a player who voted.
        PlayerPrefs.SetInt("voteClick", 1);

        // Close loading panel if open
        if (PnlLoading.activeInHierarchy) PnlLoading.SetActive(false);		
    }

    /// <summary>
    /// Started through StartCoroutine on the calling MonoBehaviour; s is the delay in seconds
    /// before the interstitial is shown.
    /// </summary>
    public static IEnumerator ShowAd(float s)
    {
        yield return new WaitForSeconds(s);
        // Shows the StartApp interstitial, then requests the next one.
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
    }
}
