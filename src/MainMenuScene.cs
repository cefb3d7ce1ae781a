/*
 * Controller for the menu scene. It creates the banner and loads the three interstitials, shows
 * them unless the remove-ads preference is 1, and handles the play and more-games buttons. Escape
 * opens an exit dialogue that freezes time, mutes this object's audio and disables the play and
 * more-apps buttons. noResume() reverses each of these, and yesExit() quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour
{
    public Image exitScreen;
    public Button moreApps;
    public Button play;
    public Button no;
    public Button yes;
    public GameObject panel;
    public GameObject noSound;
    public GameObject removeAds;
    /// <summary>
    /// Awake runs before Start, so the ads are requested before Start tries to show them.
    /// </summary>
    void Awake()
    {
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubBase.AdPosition.TopLeft);
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }
    void Start()
    {
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);
            MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        }
    }
    /// <summary>
    /// Shows the start interstitial without the remove-ads check that Start makes, then loads scene
    /// 2.
    /// </summary>
    public void Play()
    {
        play.GetComponent<AudioSource>().Play();
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);
        Application.LoadLevel(2);
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
       moreApps.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Runs every frame: Escape opens the exit dialogue, and the remove-ads object is hidden as
    /// soon as the preference reads 1.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // noResume() turns this AudioSource back on.
            gameObject.GetComponent<AudioSource>().enabled=false;
            Time.timeScale = 0;
            panel.SetActive(true);
            moreApps.enabled=false;
            play.enabled=false;
            exitScreen.gameObject.SetActive(true);
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);
        }
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0) == 1 && removeAds.activeInHierarchy)
        {
            removeAds.SetActive(false);
        }
    }
    public void noResume()
    {
        noSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        panel.SetActive(false);
        moreApps.enabled = true;
        play.enabled = true;
        exitScreen.gameObject.SetActive(false);
        gameObject.GetComponent<AudioSource>().enabled = true;
    }
    public void yesExit()
    {
        yes.GetComponent<AudioSource>().Play();
        Application.Quit();
    }
}
