/*
 * Plays the attached audio on start when sound is on, and lets other scripts start or stop it by
 * message.
 */
using UnityEngine;


public class MenuMusic : MonoBehaviour 
{
	

public void Start()
{
	MusicMenu();
}
	
		
	
	public void  Update (){
		
	} 
	
	
	public void MusicMenu()
	{
		if (Sound.is_Sound_On)
        audio.Play();
		
	}
	
	
	public void StopMusic()
	{
		audio.Stop();
		
	}
}
