/*
 * Shows per-level arrow objects. On start it enables the arrow set for GameManager's levelToLoad,
 * and EnableBackArrows swaps a level's come arrows for its back arrows. Levels 1 to 10 each have
 * their own three arrays, chosen by an if-else chain, so any other level number changes nothing.
 */
using UnityEngine;

public class LevelDisablingScript : MonoBehaviour
{
	/// <summary>
	/// Holds the first instance from Awake so other code can call EnableBackArrows on it.
	/// </summary>
	public static LevelDisablingScript instance;

	/// <summary>
	/// Arrows turned on at level start for the matching level. Every element is activated, so no
	/// entry may be left unassigned.
	/// </summary>
	public GameObject[] lvl1EnabledIArrows;
	public GameObject[] lvl2EnabledIArrows;
	public GameObject[] lvl3EnabledIArrows;
	public GameObject[] lvl4EnabledIArrows;
	public GameObject[] lvl5EnabledIArrows;
	public GameObject[] lvl6EnabledIArrows;
	public GameObject[] lvl7EnabledIArrows;
	public GameObject[] lvl8EnabledIArrows;
	public GameObject[] lvl9EnabledIArrows;
	public GameObject[] lvl10EnabledIArrows;

	/// <summary>
	/// Arrows turned on by EnableBackArrows for the matching level.
	/// </summary>
	public GameObject[] lvl1BackArrows;
	public GameObject[] lvl2BackArrows;
	public GameObject[] lvl3BackArrows;
	public GameObject[] lvl4BackArrows;
	public GameObject[] lvl5BackArrows;
	public GameObject[] lvl6BackArrows;
	public GameObject[] lvl7BackArrows;
	public GameObject[] lvl8BackArrows;
	public GameObject[] lvl9BackArrows;
	public GameObject[] lvl10BackArrows;

	/// <summary>
	/// Arrows turned off by EnableBackArrows for the same level, so the back set replaces the come
	/// set.
	/// </summary>
	public GameObject[] lvl1ComeArrows;
	public GameObject[] lvl2ComeArrows;
	public GameObject[] lvl3ComeArrows;
	public GameObject[] lvl4ComeArrows;
	public GameObject[] lvl5ComeArrows;
	public GameObject[] lvl6ComeArrows;
	public GameObject[] lvl7ComeArrows;
	public GameObject[] lvl8ComeArrows;
	public GameObject[] lvl9ComeArrows;
	public GameObject[] lvl10ComeArrows;


	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void Start()
	{
		// Uses the level number chosen before the scene loaded; for example, levelToLoad 4 enables
		// lvl4EnabledIArrows.
		DisableItemAccordingToLevel(GameManager.instance.levelToLoad);
	}

	/// <summary>
	/// Only activates objects. Arrows of other levels keep whatever active state the scene stored
	/// for them.
	/// </summary>
	public void DisableItemAccordingToLevel(int levelNumber)
	{
		// An empty array for the level leaves nothing to do.
		if (levelNumber == 1)
		{
			for (int i = 0; i < lvl1EnabledIArrows.Length; i++)
			{
				lvl1EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 2)
		{
			for (int i = 0; i < lvl2EnabledIArrows.Length; i++)
			{
				lvl2EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 3)
		{
			for (int i = 0; i < lvl3EnabledIArrows.Length; i++)
			{
				lvl3EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 4)
		{
			for (int i = 0; i < lvl4EnabledIArrows.Length; i++)
			{
				lvl4EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 5)
		{
			for (int i = 0; i < lvl5EnabledIArrows.Length; i++)
			{
				lvl5EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 6)
		{
			for (int i = 0; i < lvl6EnabledIArrows.Length; i++)
			{
				lvl6EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 7)
		{
			for (int i = 0; i < lvl7EnabledIArrows.Length; i++)
			{
				lvl7EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 8)
		{
			for (int i = 0; i < lvl8EnabledIArrows.Length; i++)
			{
				lvl8EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 9)
		{
			for (int i = 0; i < lvl9EnabledIArrows.Length; i++)
			{
				lvl9EnabledIArrows[i].SetActive(true);
			}
		}

		else if (levelNumber == 10)
		{
			for (int i = 0; i < lvl10EnabledIArrows.Length; i++)
			{
				lvl10EnabledIArrows[i].SetActive(true);
			}
		}

	}


	/// <summary>
	/// For the given level, enables every back arrow and then disables every come arrow. Calling it
	/// twice gives the same result.
	/// </summary>
	public void EnableBackArrows(int levelNumber)
	{
		// Each branch pairs one level's back and come arrays; a level of 0 or 11 matches no
		// branch.
		if (levelNumber == 1)
		{
			for (int i = 0; i < lvl1BackArrows.Length; i++)
			{
				lvl1BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl1ComeArrows.Length; i++)
			{
				lvl1ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 2)
		{
			for (int i = 0; i < lvl2BackArrows.Length; i++)
			{
				lvl2BackArrows[i].SetActive(true);
			}

			for (int i = 0; i < lvl2ComeArrows.Length; i++)
			{
				lvl2ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 3)
		{
			for (int i = 0; i < lvl3BackArrows.Length; i++)
			{
				lvl3BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl3ComeArrows.Length; i++)
			{
				lvl3ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 4)
		{
			for (int i = 0; i < lvl4BackArrows.Length; i++)
			{
				lvl4BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl4ComeArrows.Length; i++)
			{
				lvl4ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 5)
		{
			for (int i = 0; i < lvl5BackArrows.Length; i++)
			{
				lvl5BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl5ComeArrows.Length; i++)
			{
				lvl5ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 6)
		{
			for (int i = 0; i < lvl6BackArrows.Length; i++)
			{
				lvl6BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl6ComeArrows.Length; i++)
			{
				lvl6ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 7)
		{
			for (int i = 0; i < lvl7BackArrows.Length; i++)
			{
				lvl7BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl7ComeArrows.Length; i++)
			{
				lvl7ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 8)
		{
			for (int i = 0; i < lvl8BackArrows.Length; i++)
			{
				lvl8BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl8ComeArrows.Length; i++)
			{
				lvl8ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 9)
		{
			for (int i = 0; i < lvl9BackArrows.Length; i++)
			{
				lvl9BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl9ComeArrows.Length; i++)
			{
				lvl9ComeArrows[i].SetActive(false);
			}
		}

		else if (levelNumber == 10)
		{
			for (int i = 0; i < lvl10BackArrows.Length; i++)
			{
				lvl10BackArrows[i].SetActive(true);
			}
			for (int i = 0; i < lvl10ComeArrows.Length; i++)
			{
				lvl10ComeArrows[i].SetActive(false);
			}
		}
	}


}
