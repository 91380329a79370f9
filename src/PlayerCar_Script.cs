using UnityEngine;

/// <summary>
/// The Hummer's car script, which IsMenuOn and PauseMenuMenu enable and disable. The driving itself is not in this
/// code. besttime is the fastest lap in seconds; LapTime sets it and IsMenuOn shows it.
/// </summary>
public class PlayerCar_Script : MonoBehaviour {
	public static float besttime;
}
