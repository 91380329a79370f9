using UnityEngine;

/// <summary>
/// The menu's play/restart button. A touch that begins on it loads level 0, where IsMenuOn.Start sees is_restart and
/// shows the HUD.
/// </summary>
public class Replay : MonoBehaviour {
	
	public static bool is_restart = false;
	
	public void Update () 
	{
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					is_restart = true;
					Application.LoadLevel(0);
				}
			} 
		} 
	}
}
