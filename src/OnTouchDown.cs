/*
 * Logs a message when this object is clicked or touched.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour
{
  
		
	public GameObject LeftButton;
    public GameObject RightButton;
   
    
    public void  OnMouseDown (){
		Debug.Log ("You touched the left button");
	}
	
}
