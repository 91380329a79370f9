/*
 * Runs one shop upgrade button whose kind is chosen by BtnType. On its first Start it loads all
 * four saved upgrade levels from PlayerPrefs, sizes the four bar GUITextures from them and shows
 * the price for its own kind. Touches only swap the button image and play a click. A mouse release
 * calls OnActionUp, which charges the coins saved under "TotalCoins", widens this kind's bar,
 * saves the new level and reprices through showCost.
 */
using UnityEngine;

//Button types
public enum shopBtn{Engine, Suspension, Tyers, Feul};

[System.Serializable]
public class ShopBttns : MonoBehaviour{
	
	//define the button type
	public shopBtn BtnType = shopBtn.Engine;
	
	//define other variables
	public GUITexture engBar;
	public GUITexture susBar;
	public GUITexture TyrBar;
	public GUITexture FeulBar;
	public GUITexture btn;
	public Texture2D[] btnTex;
	public AudioClip click;
	float totalCoins;
	public GUIText totalCoinsText;
	float cost;
	public GUIText costText;
	public float[] costValue1;
	
	bool firstStart = true;
	int engValue;
	int susValue;
	int tyrValue;
	int feulValue;
	
	// Use this for Object initialization
	 public virtual void Start() {
		// firstStart limits loading and bar sizing to the first Start, so a repeated call only refreshes
		// the cost text.
		if(firstStart){
			engValue = PlayerPrefs.GetInt("EngValue");
	    	susValue = PlayerPrefs.GetInt("SusValue");
			tyrValue = PlayerPrefs.GetInt("TyrValue");
			feulValue = PlayerPrefs.GetInt("FeulValue");
			
			// A missing key reads as 0, so each level is raised to at least 1; showCost then
			// indexes costValue1 from 0.
			engValue = (engValue >= 1)?engValue:1;
			susValue = (susValue >= 1)?susValue:1;
			tyrValue = (tyrValue >= 1)?tyrValue:1;
			feulValue = (feulValue >= 1)?feulValue:1;
			
			// Each bar starts negative at level 1 and grows by a fixed share of screen width per
			// level. On a 1000 px screen the engine bar is 100 - 320 = -220 at level 1 and 100 at
			// level 5. The same 0.08 step is added per purchase in OnActionUp.
			float wid = 100 + Screen.width*(0.32f - (0.08f * (engValue -1)))*-1;
			Rect inset = engBar.pixelInset;
			inset.width = wid;
			engBar.pixelInset = inset;
			
			wid = 150 + Screen.width*(0.29f - (0.033f * (susValue -1)))*-1;
			inset = susBar.pixelInset;
			inset.width = wid;
			susBar.pixelInset = inset;
			
			wid = 100 + Screen.width*(0.34f - (0.084f * (tyrValue -1)))*-1;
			inset = TyrBar.pixelInset;
			inset.width = wid;
			TyrBar.pixelInset = inset;
			
			wid = 50 + Screen.width*(0.34f - (0.084f * (feulValue -1)))*-1;
			inset = FeulBar.pixelInset;
			inset.width = wid;
			FeulBar.pixelInset = inset;
			
			
			print("FeulBar.pixelInset.width: "+FeulBar.pixelInset.width);
			firstStart = false;
		}
		showCost();
	}
	
	public  virtual void showCost(){
		if(BtnType == shopBtn.Engine){
			// costValue1 needs one entry per level, including the top one: 5 for Engine, Tyers and
			// Feul, and 10 for Suspension. At the top level that entry is still read, though "---"
			// is shown.
			cost = costValue1[engValue -1];
			costText.text = (engValue >= 5)?"---":""+cost;
		}
		
		if(BtnType == shopBtn.Suspension){
			cost= costValue1[susValue -1];
			costText.text = (susValue >= 10)?"---":""+cost;
		}
		
		if(BtnType == shopBtn.Tyers){
			cost= costValue1[tyrValue -1];
			costText.text = (tyrValue >= 5)?"---":""+cost;
		}
		if(BtnType == shopBtn.Feul){
			cost= costValue1[feulValue -1];
			costText.text = (feulValue >= 5)?"---":""+cost;
		}
		
	}
	
	public virtual void Update() {
		// Only presses are hit-tested, but any touch ending anywhere restores btnTex[0]. btnTex
		// therefore needs the normal image at index 0 and the pressed image at index 1.
		if(Input.touchCount > 0){
	        for(int i =0; i<Input.touches.Length; i++){
	            if(Input.touches[i].phase == TouchPhase.Began){
	                //GUI Action
	                if(btn.HitTest(Input.touches[i].position)){
						//press button image
						btn.texture = btnTex[1];
						// The click plays only while the static flag in Sound is set.
						if(Sound.is_Sound_On)
							audio.PlayOneShot(click);
	                }
	            }
				
				if(Input.touches[i].phase == TouchPhase.Ended)
					btn.texture = btnTex[0];
	        }
    	}
	}
	
	/// <summary>
	/// Purchases start only from this mouse release; the touch code in Update changes just the
	/// image and the sound.
	/// </summary>
	public virtual void OnMouseUp(){
		OnActionUp();
	}
	
	public virtual void OnActionUp(){
		if(BtnType == shopBtn.Engine){
			if(engValue<5){
				// Coins are re-read from PlayerPrefs on each press, so spending saved by another
				// button is counted.
				totalCoins = PlayerPrefs.GetFloat("TotalCoins");
				// Buying needs coins strictly above cost, so an exact balance buys nothing. cost
				// is whatever showCost last set for this button type.
				if(totalCoins>cost){
					// Adding the same 0.08 share that Start uses per level keeps this width equal
					// to what Start would compute for the new level at the same screen width.
					float wid = engBar.pixelInset.width + Screen.width * 0.08f;
					Rect inset = engBar.pixelInset;
					inset.width = wid;
					engBar.pixelInset = inset;
					
					totalCoins -= cost;
					totalCoinsText.text = ""+totalCoins;
					
					engValue++;
					
					// Coins and level are saved on each purchase. showCost then prices the next
					// level.
					PlayerPrefs.SetFloat("TotalCoins",totalCoins);
					PlayerPrefs.SetInt("EngValue",engValue);
					
					showCost();
					
				}
			}
		}
		
		if(BtnType == shopBtn.Suspension){
			// Suspension allows ten levels, matching its smaller 0.033 step and the "---"
			// threshold of 10 in showCost.
			if(susValue<10){
				totalCoins = PlayerPrefs.GetFloat("TotalCoins");
				if(totalCoins>cost){
					float wid = susBar.pixelInset.width + Screen.width * 0.033f;
					Rect inset = susBar.pixelInset;
					inset.width = wid;
					susBar.pixelInset = inset;
					
					totalCoins -= cost;
					totalCoinsText.text = ""+totalCoins;
					
					susValue++;
					
					PlayerPrefs.SetFloat("TotalCoins",totalCoins);
					PlayerPrefs.SetInt("SusValue",susValue);
					
					showCost();
				}
			}
		}
		
		if(BtnType == shopBtn.Tyers){
			if(tyrValue<5){
				totalCoins = PlayerPrefs.GetFloat("TotalCoins");
				if(totalCoins>cost){
					float wid = TyrBar.pixelInset.width + Screen.width * 0.084f;
					Rect inset = TyrBar.pixelInset;
					inset.width = wid;
					TyrBar.pixelInset = inset;
					
					totalCoins -= cost;
					totalCoinsText.text = ""+totalCoins;
					
					tyrValue++;
					
					PlayerPrefs.SetFloat("TotalCoins",totalCoins);
					PlayerPrefs.SetInt("TyrValue",tyrValue);
					
					showCost();
				}
			}
		}
		
		if(BtnType == shopBtn.Feul){
			if(feulValue<5){
				totalCoins = PlayerPrefs.GetFloat("TotalCoins");
				if(totalCoins>cost){
					float wid = FeulBar.pixelInset.width + Screen.width * 0.084f;
					Rect inset = FeulBar.pixelInset;
					inset.width = wid;
					FeulBar.pixelInset = inset;
					
					totalCoins -= cost;
					totalCoinsText.text = ""+totalCoins;
					
					feulValue++;
					
					PlayerPrefs.SetFloat("TotalCoins",totalCoins);
					PlayerPrefs.SetInt("FeulValue",feulValue);
					
					showCost();
				}
			}
		}
		
	}
}
