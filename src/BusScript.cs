using UnityEngine;

/// <summary>
/// The player's bus in the game scene: picks the members up at the pick station and drops them at
/// the drop station.
/// </summary>
public class BusScript : MonoBehaviour
{
	/// <summary>
	/// Set by the bus that wakes, which is the one GamePlayManager activates.
	/// </summary>
	public static BusScript instance;
	int membersWaiting;
	int membersAboard;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// Called once the helicopter has dropped the members: the run and its timer begin.
	/// </summary>
	public void EnableMembersPick(int members)
	{
		membersWaiting = members;
		GamePlayManager.instance.gameIsStarted = true;
		TimerScript.instance.isTimeStarted = true;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == GamePlayManager.instance.stationPickGO && membersWaiting > 0)
		{
			// The members board and the arrows turn toward the drop station.
			membersAboard = membersWaiting;
			membersWaiting = 0;
			LevelDisablingScript.instance.EnableBackArrows(GameManager.instance.levelToLoad);
		}
		else if (other.gameObject == GamePlayManager.instance.stationDropGO && membersAboard > 0)
		{
			membersAboard = 0;
			TimerScript.instance.isTimeStarted = false;
			GamePlayManager.instance.LevelComplete();
		}
	}
}
