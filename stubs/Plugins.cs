// Stand-ins for the asset-store plug-ins: DOTween Pro's DOTweenAnimation, Realistic Car Controller's
// camera, car and UI button, and Simple Waypoint System's bezierMove. What they animate or drive is
// the engine's work and is not rebuilt; they keep what the scripts set and print what restarts.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : Behaviour
	{
		public void DORestart(bool fromHere)
		{
			Engine.Print("[DOTween " + name + "] restart");
		}

		public void DORestartById(string id)
		{
			Engine.Print("[DOTween " + name + "] restart " + id);
		}
	}
}

namespace SWS
{
	/// <summary>
	/// Moves its object along a path while enabled.
	/// </summary>
	public class bezierMove : MonoBehaviour
	{
	}
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
	public float TPSDistance = 6;
	public float TPSHeight = 2;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float minEngineSoundVolume = 0.05f;
	public float maxEngineSoundVolume = 0.85f;
}

/// <summary>
/// A held on-screen button: pressing is true while it is held down.
/// </summary>
public class RCC_UIController : MonoBehaviour
{
	public bool pressing;
}
