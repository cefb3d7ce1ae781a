/*
 * In-level UI controller whose button handlers cover pause, resume, restart, home, objectives, the
 * review prompt and level completion. They share one pause state: Time.timeScale, the fire, zoom
 * and pause buttons, and the TouchInput on touchPanel are switched off together and back on
 * together. Before loading a scene by build index (1 is the menu, 3 to 12 are levels), the
 * handlers clear the static GameVariables. Start derives the level number and shows the review
 * prompt once reviewCount reaches 3, and ok() adds one to that count per level advanced.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Image objectivesScreen;
    public Image pauseDialogue;
    public Image reviewImage;
    public Image loadImage;
    public Image objectiveImg;
    public Image levelCompletion;
    public Image gameOver;

    public Button fire;
    public Button zoom;
    public Button pausebtn;
    public Button backbtn;
    public Button reviewBtn;

    public GameObject touchPanel;

    void Start()
    {
        // Level scenes start at build index 3, so the first level scene gives levelNo 1 and index
        // 12 gives 10, the level's number that ok() compares with UnlockedLevels.
        GameVariables.levelNo = (Application.loadedLevel - 2);

        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        GameVariables.isZoom = false;
        if (pausebtn)
        {
            pausebtn.enabled = true;
        }


        // The review prompt freezes time and input and hides the objectives screen until no() or
        // review() undoes it.
        if (GameVariables.reviewCount == 3)
        {
            // Resetting here means the prompt returns only after three more calls to ok().
            GameVariables.reviewCount = 0;

            Time.timeScale = 0;
            objectivesScreen.gameObject.SetActive(false);
            touchPanel.GetComponent<TouchInput>().enabled = false;

            fire.enabled = false; zoom.enabled = false; pausebtn.enabled = false;
            reviewImage.gameObject.SetActive(true);
        }


    }
    /// <summary>
    /// Goes back to scene 1 from the pause dialogue. reset() sets Time.timeScale back to 1;
    /// Time.timeScale carries over between scene loads, so without this the menu would open frozen.
    /// </summary>
    public void back()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        if (pauseDialogue)
        {
            pauseDialogue.gameObject.SetActive(false);
        }
        reset();
        GameVariables.reviewCount = 0;
        Application.LoadLevel(1);
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);

    }
    /// <summary>
    /// Reloads the current level. reset() sets levelNo to 0, and the reloaded scene's Start works
    /// it out again from the build index.
    /// </summary>
    public void restart()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        pauseDialogue.gameObject.SetActive(false);
        fire.enabled = true;
        zoom.enabled = true;
        reviewBtn.enabled = true;
       
        reset();
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Same steps as back(), but it shows the game-end interstitial.
    /// </summary>
    public void OnGameOverback()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        if (pauseDialogue)
        {
            pauseDialogue.gameObject.SetActive(false);
        }
        reset();
        GameVariables.reviewCount = 0;
        Application.LoadLevel(1);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

    }
    /// <summary>
    /// Same steps as restart(), called from the game-over screen.
    /// </summary>
    public void OnGameOverrestart()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        pauseDialogue.gameObject.SetActive(false);
        fire.enabled = true;
        zoom.enabled = true;
        reviewBtn.enabled = true;
       
        reset();
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Undoes pause(): it turns input and the buttons back on and sets timeScale to 1.
    /// </summary>
    public void resume()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        reviewBtn.enabled = true;
        touchPanel.GetComponent<TouchInput>().enabled = true;
        pausebtn.enabled = true;
        fire.GetComponent<Button>().enabled = true;
        zoom.GetComponent<Button>().enabled = true;
        
        Time.timeScale = 1;
        pauseDialogue.gameObject.SetActive(false);
    }
    /// <summary>
    /// A timeScale of 0 stops time-scaled motion, and disabling TouchInput stops camera look while
    /// the dialogue is open.
    /// </summary>
    public void pause()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        reviewBtn.enabled = false;
        Time.timeScale = 0;
        pausebtn.enabled = false; 
        touchPanel.GetComponent<TouchInput>().enabled = false;
        fire.GetComponent<Button>().enabled = false;
        zoom.GetComponent<Button>().enabled = false;
   
        pauseDialogue.gameObject.SetActive(true);
        MoPubAds.showAd(MoPubAds._interstitialOnPause);

    }
    /// <summary>
    /// TouchInput switches itself off in its Start, so camera dragging only begins once this hides
    /// the objectives screen.
    /// </summary>
    public void next()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        objectivesScreen.gameObject.SetActive(false);
        touchPanel.GetComponent<TouchInput>().enabled = true;
    }

    /// <summary>
    /// Moves on to the next level scene and counts toward the review prompt.
    /// </summary>
    public void ok()
    {
        loadImage.gameObject.SetActive(true);

        pausebtn.GetComponent<AudioSource>().Play();
       
        fire.enabled = true;
        zoom.enabled = true;

        GameVariables.reviewCount++;

        // The count rises only for the highest unlocked level. With UnlockedLevels at 5, replaying
        // level 2 leaves it at 5, while finishing level 5 makes it 6. A missing key reads as 0.
        if (GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels"))
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels") + 1);
        }

        GameVariables.points = 0;
        
        // Index 12 is the last level scene, so finishing it wraps back to the first level at index
        // 3.
        if (Application.loadedLevel.Equals(12))
        {
            Application.LoadLevel(3);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
    /// <summary>
    /// Shared cleanup for the back, restart, game-over and replay handlers; levelNo is set again by
    /// the next level scene's Start.
    /// </summary>
    private void reset()
    {
        GameVariables.isZoom = false;
        GameVariables.points = 0;
        GameVariables.levelNo = 0;
        touchPanel.GetComponent<TouchInput>().enabled = true;

        Time.timeScale = 1;
    }
    /// <summary>
    /// Unlike back(), this does not call reset(); only levelNo and reviewCount are cleared here.
    /// </summary>
    public void home()
    {
        if (backbtn)
        {
            backbtn.GetComponent<AudioSource>().Play();
        }
        GameVariables.levelNo = 0;
        GameVariables.reviewCount = 0;
        Application.LoadLevel(1);
        
    }

    /// <summary>
    /// Closes the review prompt opened in Start, restores time and input, and brings back the
    /// objectives screen that Start hid.
    /// </summary>
    public void no()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        reviewImage.gameObject.SetActive(false);

        Time.timeScale = 1;
        objectivesScreen.gameObject.SetActive(true);
        touchPanel.GetComponent<TouchInput>().enabled = true;

        fire.enabled = true;
        zoom.enabled = true;
        pausebtn.enabled = true;
    }
    /// <summary>
    /// Opens the store page, then resumes the level through no().
    /// </summary>
    public void review()
    {

        pausebtn.GetComponent<AudioSource>().Play();
       
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bird.hunting");
        no();
        
    }
    /// <summary>
    /// Pauses the same way pause() does, but shows the objective image instead of the pause
    /// dialogue and shows no ad.
    /// </summary>
    public void ObjectiveReview()
    {
        pausebtn.GetComponent<AudioSource>().Play();
        reviewBtn.enabled = false;
        Time.timeScale = 0;
        pausebtn.enabled = false;
        touchPanel.GetComponent<TouchInput>().enabled = false;
        fire.GetComponent<Button>().enabled = false;
        zoom.GetComponent<Button>().enabled = false;
        objectiveImg.gameObject.SetActive(true);


    }
    /// <summary>
    /// Undoes ObjectiveReview() by restoring input, the buttons and timeScale.
    /// </summary>
    public void close()
    {
        reviewBtn.enabled = true;
        pausebtn.GetComponent<AudioSource>().Play();
        objectiveImg.gameObject.SetActive(false);

        Time.timeScale = 1;
     
       
        touchPanel.GetComponent<TouchInput>().enabled = true;

        fire.enabled = true;
        zoom.enabled = true;
        pausebtn.enabled = true;

    }
    /// <summary>
    /// Replays the level from the completion screen and unlocks the next level under the same rule
    /// as ok().
    /// </summary>
    public void onCompletionrestart()
    {

        gameOver.gameObject.SetActive(false);
        pausebtn.GetComponent<AudioSource>().Play();
        if (GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels"))
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels") + 1);
        }
        levelCompletion.gameObject.SetActive(false);
        fire.enabled = true;
        zoom.enabled = true;
        reviewBtn.enabled = true;
       
        GameVariables.points = 0;
        reset();
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Applies the same unlock rule, then returns to the menu with every counter cleared.
    /// </summary>
    public void onCompletionhome()
    {

        if (backbtn)
        {
            backbtn.GetComponent<AudioSource>().Play();
        }
        if (GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels"))
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels") + 1);
        }

        levelCompletion.gameObject.SetActive(false);
        gameOver.gameObject.SetActive(false);
        GameVariables.levelNo = 0;
        GameVariables.points = 0;
        GameVariables.reviewCount = 0;
        Application.LoadLevel(1);
    }


    
}
