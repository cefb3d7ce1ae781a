/*
 * Ends a level by polling shared game state every frame. The scene name picks how many points win:
 * levels 1 and 9 need 4, levels 2 and 3 need 5, levels 4 and 7 need 8, level 8 needs 7, and levels
 * 5, 6 and 10 need 10. When bullets run out short of that target, the game-over panel shows;
 * reaching the target exactly shows the completion panel. Both outcomes force zoom through the
 * zoom button's listeners and turn off firing, pausing and touch input. They also request a
 * banner, and an interstitial that the `shown` flag limits to once per component instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Turned on only when level 3 is completed, and on either outcome from level 4 onward; levels
	/// 1 and 2 never touch it.
	/// </summary>
	public GameObject removeAds;
    /// <summary>
    /// Result panels, shown by activating their GameObjects; every completion branch also
    /// deactivates gameOver.
    /// </summary>
    public Image gameOver, LevelComplete;
    public GameObject touchpanel; 
    /// <summary>
    /// Setting `enabled` to false on these Buttons stops taps, but code can still call
    /// `onClick.Invoke` on them.
    /// </summary>
    public Button fire, zoom,pausebtn;
    /// <summary>
    /// One-shot guard for the interstitial. It starts true and is cleared after the first `showAd`,
    /// and nothing here sets it back, so the interstitial is requested at most once per instance.
    /// </summary>
    bool shown=true;

    /// <summary>
    /// Nothing records that an outcome already fired. While a condition stays true, its branch runs
    /// again each frame, invoking the zoom listeners and requesting the banner every frame.
    /// </summary>
    void Update()
    {
		// Any scene name not listed below matches no branch, so Update does nothing in that scene.
		if (Application.loadedLevelName == "BhLevel1")
		{
		
				/*****************  Level 1  *********************************/
				if (GameVariables.bullets == 0 && GameVariables.points != 4)
				{
					// This branch runs when bullets are 0 and points are not exactly 4. For
					// example, bullets 0 with points 3 ends here, and so would points 5, because
					// only exact equality counts as a win.
					GameVariables.isZoom = true;
					// isZoom is set before the listeners are invoked, so any listener that reads
					// it sees true.
					zoom.onClick.Invoke();
					// The button is disabled after the invoke, so the listeners still run once
					// from code, but the player can no longer tap zoom.
					zoom.enabled = false;
					// Disabling the TouchInput component stops Unity from calling its per-frame
					// callbacks, so touch input stops being processed.
					touchpanel.GetComponent<TouchInput>().enabled = false;
					pausebtn.enabled=false;
					fire.enabled = false;
					gameOver.gameObject.SetActive(true);
					// Requested on every frame this branch runs; only the interstitial below is
					// gated.
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					shown=false;
					}
				}
				// Checked after the failure branch in the same frame. The two never both run,
				// because failure requires points other than 4.
				if (GameVariables.points == 4)
				{
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					LevelComplete.gameObject.SetActive(true);
					// Hides the game-over panel so only the completion panel remains visible.
					gameOver.gameObject.SetActive(false);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
				if(shown){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					shown=false;
				}
				}
		}

		else if (Application.loadedLevelName == "BhLevel2")
		{
		   
				/**************  Level 2 **********************************/

				if (GameVariables.bullets == 0 && GameVariables.points != 5)
				{
					// Level 2 fails when bullets are 0 and points are not exactly 5.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
				if(shown){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					shown=false;
				}
				}
				// Level 2 is won at exactly 5 points, whatever the bullet count.
				if (GameVariables.points == 5)
				{
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					shown=false;
				}
				}
		}

		else if (Application.loadedLevelName == "BhLevel3")
		{
			
				/**************  Level 3 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points != 5)
				{
					// Level 3 uses the same 5-point target as level 2.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 5)
				{
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					// Level 3 turns removeAds on only here, on completion; its failure branch
					// leaves removeAds as it was.
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel4")
		{
			
				/**************  Level 4 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points !=8)
				{
					// From level 4 on, removeAds is shown on failure as well as on completion.
					// Level 4 needs exactly 8 points.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
				
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 8)
				{
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel5")
		{
			
				/**************  Level 5 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points != 10)
				{
					// Level 5 needs exactly 10 points. The banner is requested before the pause
					// button is disabled, and both happen in the same frame, so the order changes
					// nothing.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					pausebtn.enabled=false;
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 10)
				{
					// Completion at exactly 10 points, with the same steps as the earlier levels.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					removeAds.SetActive(true);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel6")
		{
			
				/**************  Level 6 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points != 10)
				{
					// Level 6 shares level 5's target of 10.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 10)
				{
					// Completion at exactly 10 points, with removeAds shown alongside the
					// completion panel.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					gameOver.gameObject.SetActive(false);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel7")
		{
			
				/**************  Level 7 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points !=8)
				{
					// Level 7 returns to an 8-point target.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 8)
				{
					// Completion at exactly 8 points.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel8")
		{
			
				/**************  Level 8 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points!=7)
				{
					// Level 8 needs exactly 7 points. Bullets 0 with points 7 goes to the
					// completion branch instead of this one.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 7)
				{
					// Completion at exactly 7 points.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel9")
		{
			
				/**************  Level 9 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points != 4)
				{
					// Level 9 needs exactly 4 points, like level 1, but also shows removeAds on
					// failure.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);

					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
				if (GameVariables.points == 4)
				{
					// Completion at exactly 4 points.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					gameOver.gameObject.SetActive(false);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}
				}
			
		}
		else if (Application.loadedLevelName == "BhLevel10")
		{
			
				/**************  Level 10 **********************************/
				if (GameVariables.bullets == 0 && GameVariables.points != 10)
				{
					// Level 10 needs exactly 10 points.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					gameOver.gameObject.SetActive(true);
					removeAds.SetActive(true);
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}

				}
				if (GameVariables.points == 10)
				{
					// Completion at exactly 10 points, with the same one-shot interstitial guard
					// as every other branch.
					GameVariables.isZoom = true;
					zoom.onClick.Invoke();
					zoom.enabled = false;
					touchpanel.GetComponent<TouchInput>().enabled = false;
					fire.enabled = false;
					pausebtn.enabled=false;
					LevelComplete.gameObject.SetActive(true);
					removeAds.SetActive(true);
					MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
					gameOver.gameObject.SetActive(false);
					if(shown){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						shown=false;
					}

				}
			
		}
    }
}
