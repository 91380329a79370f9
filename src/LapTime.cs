/*
 * Times laps with a trigger. Leaving it starts the clock, Update keeps the elapsed whole seconds,
 * and entering it records the last lap and keeps the smallest one as the shared best time.
 */
using UnityEngine;

public class LapTime : MonoBehaviour
{
     
    public Font font;
   
      /// <summary>
      /// Stays null until the first exit, so Update and the best-time check stay idle before any
      /// lap has started.
      /// </summary>
      private  object    startTimer;

    private int Timer;

    private int roundedTimer;

    private  object Current;

    private int displaySeconds;

    private  int displayMinutes;

    private    object Last;

    private    int LastMinutes;

    private    int LastSeconds;
    
    private    object Best;

    private    int BestMinutes;

    private    int BestSeconds;

    private   int Lastlap;
     


	public void  OnTriggerExit ( Collider car  ){
		startTimer = Time.time;
	}
	
	
	public void  Update (){
		if (startTimer == null)
			return;
		roundedTimer = Mathf.RoundToInt(Time.time - (float)startTimer);
		// For example, 125 elapsed seconds give 2 minutes and 5 seconds.
		displaySeconds = roundedTimer % 60;
		displayMinutes = roundedTimer / 60;
	}
	
	
	public void  OnTriggerEnter ( Collider car  ){
		LastMinutes = displayMinutes;
		LastSeconds = displaySeconds;
		
		Lastlap = LastMinutes * 60 + LastSeconds;
		
		// A timed lap that is the first or the fastest becomes the best time.
		if (startTimer != null && (PlayerCar_Script.besttime == 0 || Lastlap < PlayerCar_Script.besttime))
			PlayerCar_Script.besttime = Lastlap;
	}
}
