/*
 * Runs a level picker over the shared `GameVariables.levelNo` index. Left and right step it
 * between 0 and 9, swapping which pair of level images is active. Every frame, a lock overlay
 * shows when the index is at or past the saved "UnlockedLevels" count. Confirming either opens the
 * lock dialog, with navigation disabled until `lockOkBtn`, or loads the chosen scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public Image[] levels;
    public Image[] img;
    public Image loadImage, locked, lockDialog, levelCompletion;
	public Button leftbtn, rightbtn, backbtn, selectbtn;
	void Start()
    {
        // A stored value of 0 becomes 1, so only index 0 starts unlocked; levelNo 1 compared with
        // 1 shows the overlay.
        if(PlayerPrefs.GetInt("UnlockedLevels")==0)
            PlayerPrefs.SetInt("UnlockedLevels", 1); 
    }

    void Update()
    {
        if (GameVariables.levelNo >= PlayerPrefs.GetInt("UnlockedLevels"))
        {
            locked.gameObject.SetActive(true);
        }
        else
        {
            locked.gameObject.SetActive(false);
        }
    }

    public void right()
	{

		// The upper bound keeps the index within 0–9, so `levels` and `img` need at least ten
		// entries.
		if(GameVariables.levelNo<9)
		{
            rightbtn.GetComponent<AudioSource>().Play();
			GameVariables.levelNo++;
			levels [GameVariables.levelNo - 1].gameObject.SetActive (false);
			img [GameVariables.levelNo - 1].gameObject.SetActive (false);
			levels [GameVariables.levelNo].gameObject.SetActive (true);
			img [GameVariables.levelNo].gameObject.SetActive (true);
		}

	}

	public void left(){
		if (GameVariables.levelNo > 0) 
		{
            leftbtn.GetComponent<AudioSource>().Play();
            GameVariables.levelNo--;
			img [GameVariables.levelNo+1].gameObject.SetActive (false);
			levels[GameVariables.levelNo+1].gameObject.SetActive (false);
			img [GameVariables.levelNo].gameObject.SetActive (true);
			levels[GameVariables.levelNo].gameObject.SetActive (true);
		}
	}

    public void okey()
    {
        if (locked.isActiveAndEnabled)
        {
            leftbtn.enabled = false;
            rightbtn.enabled = false;
            backbtn.enabled = false;
            selectbtn.enabled = false;

            lockDialog.gameObject.SetActive(true);
        }
        else
        {
            loadImage.gameObject.SetActive(true);
            // The scene build index is the level index plus 3, so levelNo 2 loads index 5. levelNo
            // is reset to 0 before the load.
            int value = GameVariables.levelNo + 3;
            GameVariables.levelNo = 0;
            Debug.Log("Value" + value);

            Application.LoadLevel(value);
        }
    }

    public void lockOkBtn()
    {
        lockDialog.gameObject.SetActive(false);
        leftbtn.enabled = true;
        rightbtn.enabled = true;
        backbtn.enabled = true;
        selectbtn.enabled = true;
    }
}
