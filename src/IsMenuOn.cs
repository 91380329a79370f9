/*
 * Sets up the scene on load: the menu is shown, the HUD hidden, car control disabled, music
 * stopped and the best time displayed. Two static flags then change that. Replay's restart flag
 * switches straight into play with music. The pause flag, set by PauseMenuMenu, keeps the menu up
 * and is cleared here.
 */
using UnityEngine;

public class IsMenuOn : MonoBehaviour
{
	public GameObject menuItems;
	public GameObject hud;
	public PlayerCar_Script script;
	public GameObject hummer;
	public static bool is_menu = false;
	public GUIText bestTimeShow;
	
    public int  min = 0;
    public int  sec = 0; 
	
	
	
	 
	public void  Start (){
		
		//when u hit the button to load game level 
		menuItems.active = true;
		hud.active = false;
		script = (PlayerCar_Script)hummer.GetComponent("PlayerCar_Script");
		script.enabled = false;
		is_menu = true;
		
		// SendMessage calls any StopMusic method on components of the object found by the name
		// Hummer.
		GameObject.Find("Hummer").SendMessage("StopMusic");
		BestTime();
		
		//when u want to restart the level 
		if (Replay.is_restart)
		{
			menuItems.active = false;
			hud.active = true;
			script = (PlayerCar_Script)hummer.GetComponent("PlayerCar_Script");
			script.enabled = true;
			
			
			GameObject.Find("Hummer").SendMessage("MusicMenu");
		}
		
		//when u hit the pause button
		if (PauseMenuMenu.is_pause)
		{
			
			menuItems.active = true;
			hud.active = false;
			script = (PlayerCar_Script)hummer.GetComponent("PlayerCar_Script");
			script.enabled = false;
			PauseMenuMenu.is_pause = false;
			
			GameObject.Find("Hummer").SendMessage("StopMusic");
		}
	}
	
	
	public void  Update (){
	} 
	
	
	/// <summary>
	/// Splits the best time in seconds into whole minutes and seconds, for example 125 gives
	/// "02:05".
	/// </summary>
	public void BestTime()
    {
        min=(int)(PlayerCar_Script.besttime / 60);
        sec=(int)(PlayerCar_Script.besttime % 60);
        bestTimeShow.text = string.Format("{0:00}:{1:00}",min,sec);
    }
}
