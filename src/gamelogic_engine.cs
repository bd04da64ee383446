/*
 * Keeps one Unity object alive across scenes as a bridge to a native Android activity, reaching it
 * each time through the activity class's static "ctx" field for ads, sign-in, button setup and
 * exit. Awake resets the menu and prompt flags, seeds the tutorial preferences and starts a
 * coroutine that polls the activity for the interstitial interval. Start sets up the buttons, the
 * app id and sign-in. Update shows an interstitial whenever the static show_fulladscounter, which
 * this class only resets, reaches that nonzero interval. The string-parameter callbacks, which
 * nothing here calls, set static flags and raise the static onClicked and ShowReward events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gamelogic_engine : MonoBehaviour
{
    public static bool isBGSound = true;
    public static bool isSound = true;
    public static bool isVibration = true;
    /// <summary>
    /// Raised by the ad-filled, ad-not-filled and ad-opened callbacks after each one sets
    /// is_reward_btn, so handlers read the new value.
    /// </summary>
    public static event gamelogic_engine.clickEvent onClicked;
    /// <summary>
    /// Raised by onRewardRecieved whether the reward succeeded or not; handlers check
    /// is_RewardRecieved.
    /// </summary>
    public static event gamelogic_engine.clickEvent ShowReward;
    private string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    /// <summary>
    /// Compared with full_ads_counter every frame in Update, and reset to 0 when the two match.
    /// </summary>
    public static int show_fulladscounter;
    /// <summary>
    /// Interval from the native getInterval call. While it is 0, Update never triggers an
    /// interstitial and wait_ads_counter keeps polling.
    /// </summary>
    public static int full_ads_counter;
    public static GUISkin ads_skin;
    public static string AppID;
    public static bool isShare;
    public static bool is_menu;
    public static bool is_menu_close;
    public static int _CheckSound;
    private bool is_login;
    private bool al_login;
    public string unique_id = string.Empty;
    public static string scene_load_name = string.Empty;
    public List<string> mail_rec_delete_arr = new List<string>();
    public List<string> mail_delete_list = new List<string>();
    public static bool load_from_in_game;
    public static bool is_active_menu;
    public static bool is_show_prompt;
    public static bool exit_prompt_anim;
    public static bool unlock_prompt_false_inapp;
    public static bool store_prompt_false_inapp;
    public static string loadedstring;
    public static bool isnotification_block;
    public static int fullAds_counter;
    public static int sticky_counter;
    private bool static_sticky;
    public static int is_show_sticky;
    /// <summary>
    /// Flipped after every showfullAds call, so successive interstitial requests pass false, true,
    /// false and so on.
    /// </summary>
    private bool is_alternate_ads;


    /// <summary>
    /// Set together with loadedstring by onLoadGame when saved data arrives.
    /// </summary>
    public static bool onloadReturned = false;



    /// <summary>
    /// True only after an ad-filled callback; an ad-not-filled or ad-opened callback clears it.
    /// </summary>
    public static bool is_reward_btn;


    public static bool is_RewardRecieved = false;

    private string color_code = "#00a8e6"; 
	private string gp_text = "Recommend Us";
	
	private string A=" GGGGGGGGGGGG";	
    private void Awake()
    {
        scene_load_name = string.Empty;
        is_active_menu = false;
        unlock_prompt_false_inapp = false;
        store_prompt_false_inapp = false;
        exit_prompt_anim = false;
        load_from_in_game = false;
        // Keeps this object alive when scenes load, so the polling coroutine and the callbacks
        // keep working.
        UnityEngine.Object.DontDestroyOnLoad(this);

        // Seeds the tutorial flags only on first run, so values stored later are never
        // overwritten.
        if (!PlayerPrefs.HasKey("isResortTutorial"))
        {
            PlayerPrefsX.SetBool("isResortTutorial", true);
        }
        if (!PlayerPrefs.HasKey("isUpgradeTutorial"))
        {
            PlayerPrefsX.SetBool("isUpgradeTutorial", true);
        }
        // Each native call opens its own handle to the activity's ctx and disposes it through
        // using. These calls hide ads, initialise the interstitial and set a build flag before
        // polling starts.
        using (AndroidJavaClass GameActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx = GameActivity.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx.Call("hideAds", new object[] { true });
            }
        }

        using (AndroidJavaClass GameActivity2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx2 = GameActivity2.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx2.Call("IntializeIntertital", new object[] { });
            }
        }

        using (AndroidJavaClass GameActivity1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject activity = GameActivity1.GetStatic<AndroidJavaObject>("ctx"))
            {
                activity.Call("setBuildForGplay", new object[] { "1" });
            }
        }

        StartCoroutine("wait_ads_counter");

        using (AndroidJavaClass GameActivity4 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx4 = GameActivity4.GetStatic<AndroidJavaObject>("ctx"))
            {
                // Stores the activity's isOreo result as the notification-block flag.
                isnotification_block = ctx4.Call<bool>("isOreo");
            }
        }
    }

    private void Start()
    {
        using (AndroidJavaClass GameActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx = GameActivity.GetStatic<AndroidJavaObject>("ctx"))
            {
                // The colour, label and numbers are passed straight to the native setup methods;
                // this class gives them no further meaning.
                ctx.Call("intailizeGPlusText", new object[] { color_code, gp_text,9 });
            }
        }
        using (AndroidJavaClass GameActivity1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx1 = GameActivity1.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx1.Call("intailizeGPlusButton", new object[] {0,10,0});
            }
        }

        using (AndroidJavaClass GameActivity2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx2 = GameActivity2.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx2.Call("hideplusOneButton",new object[] { true});
            }
        }

        // Becomes null if the resource is missing or is not a GUISkin, because of the as cast.
        ads_skin = Resources.Load("Engine/New GUISkin") as GUISkin;
        AppID = "5054";
        using (AndroidJavaClass GameActivity3 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx3 = GameActivity3.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx3.Call("set_AppId", new object[] { AppID });
            }
        }

        using (AndroidJavaClass GameActivity5 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx5 = GameActivity5.GetStatic<AndroidJavaObject>("ctx"))
            {
                is_login = ctx5.Call<bool>("isLogin");
            }
        }
        // Starts native sign-in only when the activity reports no logged-in user.
        if (!is_login)
        {
            using (AndroidJavaClass GameActivity4 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
            {
                using (AndroidJavaObject ctx4 = GameActivity4.GetStatic<AndroidJavaObject>("ctx"))
                {
                    ctx4.Call("onSignInButtonClicked");
                }
            }
        }

        scene_load_name = "home";

        // Sets a default language only when none is stored yet.
        if (!PlayerPrefs.HasKey("language_select"))
        {
            PlayerPrefs.SetString("language_select", "english");
        }
    }
    private void Update()
    {
        // -1 is SleepTimeout.NeverSleep; it is applied every frame to keep the screen on.
        Screen.sleepTimeout = -1;
        // Example: with an interval of 5, once show_fulladscounter reaches 5 it goes back to 0.
        // The ad is shown unless isInterestialAds is set, in which case that slot is used up
        // without an ad.
        if (!StoreManagerScript.isRemoveAds && show_fulladscounter == full_ads_counter && full_ads_counter != 0)
        {
            static_sticky = true;
            show_fulladscounter = 0;
            if (!StoreManagerScript.isInterestialAds)
            { 
               showfullAds(); 
            }
        }
        // Follows only the two landscape readings; portrait or flat readings leave the current
        // orientation unchanged.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        else if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }
    private void exit_game()
    {
       using (AndroidJavaClass GameActivity1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
       {
           using (AndroidJavaObject activity = GameActivity1.GetStatic<AndroidJavaObject>("ctx"))
           {
               activity.Call("exit_Activity");
           }
       }
    }

    private void back_game()
    {
        // Requires a Loading_root object with an exit_prompt child in the current scene.
        GameObject.Find("Loading_root").transform.FindChild("exit_prompt").gameObject.SetActive(false);
        is_active_menu = true;
    }

    private void more_game()
    {
    }
    /// <summary>
    /// Waits one second, then asks for the interval. Example: if getInterval returns 0 three times
    /// and then 4, the coroutine runs four times over about four seconds. Polling also stops once
    /// ads are removed.
    /// </summary>
    private IEnumerator wait_ads_counter()
    {
        yield return new WaitForSeconds(1f);
        using (AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx"))
            {
                full_ads_counter = activity.Call<int>("getInterval");
            }
        }
        if (!StoreManagerScript.isRemoveAds && full_ads_counter == 0)
        {
            StartCoroutine("wait_ads_counter");
        }
    }

    private void showfullAds()
    {
        using (AndroidJavaClass GameActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject ctx = GameActivity.GetStatic<AndroidJavaObject>("ctx"))
            {
                // Passes the current alternation flag and then flips it for the next request.
                ctx.Call("loadInterstital", new object[] { is_alternate_ads });
                is_alternate_ads = !is_alternate_ads;
            }
        }
    }
   
    public void onSaved(string msg)
    {
    }

    /// <summary>
    /// Stores the loaded data, signals its arrival and clears the isLoadFromServer preference.
    /// </summary>
    public void onLoadGame(string data)
    {
        loadedstring = data;
        onloadReturned = true;
        PlayerPrefsX.SetBool("isLoadFromServer", false);
    }
    private void onRewardRecieved(string str)
    {
        // Only the exact string "1" counts as a reward; any other value, including an empty
        // string, counts as none.
        if (str == "1")
            is_RewardRecieved = true;
        else
            is_RewardRecieved = false;
        if (ShowReward != null)
        {
           ShowReward();
        }    
    }
    private void onAdcolonyAdFilled(string str)
    {       
       is_reward_btn = true;
        if (gamelogic_engine.onClicked != null)
        {
            gamelogic_engine.onClicked();
        }
    }
    private void onAdcolonyAdNotFilled(string str)
    {
        is_reward_btn = false;
        if (gamelogic_engine.onClicked != null)
        {
            gamelogic_engine.onClicked();
        }
    }
    private void onAdcolonyAdOpened(string str)
    {
        is_reward_btn = false;
        if (gamelogic_engine.onClicked != null)
        {
            gamelogic_engine.onClicked();
        }
    }
    /// <summary>
    /// Static, so any code can ask the native activity for a reward ad without an instance of this
    /// class.
    /// </summary>
    public static void showRewardAd()
    {
        using (AndroidJavaClass GameActivity1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject activity = GameActivity1.GetStatic<AndroidJavaObject>("ctx"))
            {
                activity.Call("showRewardAd");
            }
        }
    }
    /// <summary>
    /// Parameterless delegate type shared by both events.
    /// </summary>
    public delegate void clickEvent();
}
