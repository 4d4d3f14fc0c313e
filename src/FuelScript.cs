/*
 * Counts down a fuel timer and, when it runs out, freezes play (near-zero time scale, muted audio)
 * and shows a dialog offering a refuel through an interstitial ad or a doubled refuel through a
 * rewarded video. Escape opens an exit dialog whose buttons either load the first scene after an
 * ad or resume play. The rate button builds a store link from the package and developer names that
 * RateDialog writes to PlayerPrefs. Every resume path restores Time.timeScale and
 * AudioListener.volume to 1, since the pause changes both global values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class FuelScript : MonoBehaviour
{
    /// <summary>
    /// Seconds of fuel left; Update lowers it each frame and the refuel handlers reset it.
    /// </summary>
    private float timeLeft = 150f;
    /// <summary>
    /// Full refill length; Awake replaces the 150 default with the stored "AdsDelay" value.
    /// </summary>
    private float adsTemp = 150f;
    public Text guiText;
    public Text videoAds;
    GameObject TextHelp;

    string packageName;
    string developerName;

    public GameObject dialogCanvas;
    public GameObject exitCanvas;
    public GameObject edyCanvas;
    public GameObject reward;

    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);

        adsTemp = PlayerPrefs.GetInt("AdsDelay", 150);
        timeLeft = adsTemp;

        dialogCanvas.SetActive(false);
        exitCanvas.SetActive(false);

        reward.SetActive(false);

        if (PlayerPrefs.HasKey("packagename"))
        {
            packageName = PlayerPrefs.GetString("packagename");
        }
        if (PlayerPrefs.HasKey("developername"))
        {
            developerName = PlayerPrefs.GetString("developername");
        }

        try
        {
            // The leading slash limits the search to a root-level CanvasEdy object; a null result
            // makes ClickExitNo skip the "GO" flash.
            TextHelp = GameObject.Find("/CanvasEdy/TextHelp");
        }
        catch (System.Exception)
        {
            TextHelp = null;
        }
    }

    public void ClickRate()
    {
        PlayerPrefs.SetInt("RateDialog", 1);
        // RateDialog.Awake stores a single space when it has no package name.
        if (!string.IsNullOrWhiteSpace(packageName))
        {
            Application.OpenURL("market://details?id=" + packageName);
        }
        else
        {
            Application.OpenURL("market://search?q=pub:" + developerName);
        }
		
    }

    /// <summary>
    /// Refills to the full adsTemp and resumes, showing the interstitial that Awake requested.
    /// </summary>
    public void ClickRefuel()
    {
        AdmobAd.Instance().ShowInterstitialAd();

        Time.timeScale = 1;
        dialogCanvas.SetActive(false);
        edyCanvas.SetActive(true);

        timeLeft = adsTemp;

        AudioListener.volume = 1;
    }

    public void ClickDouble()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideoZone");
            // The refill is doubled as soon as the video is started, e.g. an AdsDelay of 150 gives
            // 300 seconds.
            timeLeft = adsTemp * 2f;
            Time.timeScale = 1;
            dialogCanvas.SetActive(false);
            edyCanvas.SetActive(true);

            AudioListener.volume = 1;

            reward.SetActive(true);
            reward.GetComponent<Animation>().Play();

        }
        else
        {
            // No ad ready: the fuel dialog stays open and the game stays frozen.
            videoAds.text = "No video";
        }
        
    }

    public void ClickExitYes()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("defaultZone");
        }
        else
        {
            AdmobAd.Instance().ShowInterstitialAd();
        }

        Time.timeScale = 1;
        AudioListener.volume = 1;
        // Time scale and volume are global, so they are reset before the first scene loads.
        Application.LoadLevel(0);

    }

    public void ClickExitNo()
    {
        AudioListener.volume = 1;
        exitCanvas.SetActive(false);
        edyCanvas.SetActive(true);
        Time.timeScale = 1;

        if (TextHelp != null)
        {
            TextHelp.GetComponent<Text>().text = "GO";
            TextHelp.GetComponent<Animation>().Play();
            
        }
    }

    public void ShowDialogExit()
    {
        AudioListener.volume = 0;
        exitCanvas.SetActive(true);
        edyCanvas.SetActive(false);
        Time.timeScale = .001f;
    }
    /// <summary>
    /// Time.deltaTime is scaled, so at the 0.001 pause scale and 60 fps the timer drops only about
    /// 0.0000167 s per frame.
    /// </summary>
    void Update()
    {
        timeLeft -= Time.deltaTime;
        // Warning window is (0.1, 5]; the int cast truncates, so 3.7 seconds shows "Low fuel:
        // 3...".
        if (timeLeft <= 5 && timeLeft > .1f)
        {
            guiText.text = "Low fuel: " + (int)timeLeft + "...";
        }
        else if (timeLeft <= .1f)
        {
            dialogCanvas.SetActive(true);
            edyCanvas.SetActive(false);

            guiText.text = "";

            Time.timeScale = 0.001f;
            AudioListener.volume = 0;
        }

        else
        {
            guiText.text = "";
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowDialogExit();
        }
    }
}
