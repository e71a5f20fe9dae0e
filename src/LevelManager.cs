/*
 * Level select screen. On start it reads the Level1 to LevelN preference flags into
 * levelStatusBools and sets each button's lock or tick sprite. A tap loads the loading scene for
 * an unlocked level or shows the locked strip, and Escape returns to bus selection.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public Button[] levelButtons;

	public bool[] levelStatusBools;
	public int totalLevels = 10;

	public Sprite[] levelNumsImages;
	public Sprite lockLevelImage;

	public Animator levelLockedStrip;

	public Sprite baraLock;
	public Sprite baraTick;
	void Start()
	{
		CheckForUnlockedLevels();

		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			GotoMenu();
		}
	}

	public void LoadThisLevel(int levelIndex)
	{
		if (levelStatusBools[levelIndex])
		{
			// This is the level number the game scene uses to index its spawn and station arrays.
			GameManager.instance.levelToLoad = levelIndex;
			GameObject.Find("Fade Outgoing").GetComponent<Animator>().SetTrigger("Fade Outgoing");
			SoundManager.instance.click.Play();
			StartCoroutine(GotoHERE("Loading Scene"));
		}
		else if (!levelStatusBools[levelIndex])
		{
			Debug.Log("Level Locked");
			levelLockedStrip.SetTrigger("Show Level Locked");
			SoundManager.instance.error.Play();
		}
	}

	public void GotoMenu()
	{
		GameObject.Find("Fade Outgoing").GetComponent<Animator>().SetTrigger("Fade Outgoing");
		StartCoroutine(GotoHERE("Bus Selection"));
		SoundManager.instance.click.Play();
	}

	IEnumerator GotoHERE(string sceneToLoad)
	{
		yield return new WaitForSecondsRealtime(0.8f);

		SceneManager.LoadScene(sceneToLoad);
	}

	void CheckForUnlockedLevels()
	{
		// Level 1 is stored as unlocked on every visit, so it can always be played.
		PlayerPrefs.SetInt("Level1", 1);
		// Runs from 1 to totalLevels inclusive, so the button, bool and sprite arrays need
		// totalLevels + 1 entries and index 0 is not touched. A stored value other than 0 or 1
		// leaves that button as it is.
		for (int i = 1; i <= totalLevels; i++)
		{
			if (PlayerPrefs.GetInt("Level" + i) == 1)
			{
				levelStatusBools[i] = true;
				levelButtons[i].image.sprite = levelNumsImages[i];
				levelButtons[i].transform.GetChild(0).GetComponent<Image>().sprite = baraTick;
			}
			else if (PlayerPrefs.GetInt("Level" + i) == 0)
			{
				levelStatusBools[i] = false;
				levelButtons[i].transform.GetChild(0).GetComponent<Image>().sprite = baraLock;
			}
		}
	}
}
