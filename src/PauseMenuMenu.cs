/*
 * A menu button that sets the static pause flag and reloads the first scene, where IsMenuOn reads
 * that flag to show the menu.
 */
using UnityEngine;

public class PauseMenuMenu : MonoBehaviour {
	
	public GUITexture menu;
	public Texture2D[] menu_tex;
	public GameObject hud;
	public GameObject menuItems;
	public PlayerCar_Script script;
	public GameObject hummer;
	public static bool is_pause = false;
	public GameObject pauseMenu;
	public AudioClip click;
		
	public void Start () {
		// A stored 0, which is also the result when the key is missing, means sound is on.
		Sound.is_Sound_On = PlayerPrefs.GetInt ("sound")==0;	
	}
	
	
	public void Update () 
	{
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && menu.HitTest(touch.position))
				{
					menu.texture = menu_tex[1];
					is_pause = true;
					if (Sound.is_Sound_On)
                    audio.PlayOneShot(click);
					Application.LoadLevel(0);
				}
				
				// Any touch that ends resets the texture, even one that began off the button.
				if(touch.phase == TouchPhase.Ended)
				{
					menu.texture = menu_tex[0];
				}
			} 
		} 
	}
}
