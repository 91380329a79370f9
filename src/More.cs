/*
 * Shows a button that, when a touch begins on it, switches to its pressed texture, plays a click
 * if sound is on and opens a web page. Any ending touch restores the normal texture.
 */
using UnityEngine;

public class More : MonoBehaviour
{
	public GUITexture more;
	public Texture2D[] more_tex;
	public AudioClip click;
	
	
	public void  Start (){
	
	}
	
	
	public void  Update (){
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && more.HitTest(touch.position))
				{
					more.texture = more_tex[1];
					if (Sound.is_Sound_On)
					audio.PlayOneShot(click);
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					more.texture = more_tex[0];
				}
			} 
		} 
	} 
}
