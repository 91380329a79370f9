/*
 * Swaps this object's GUITexture between normalTex and hoverTex as the mouse enters and leaves it;
 * a press only writes a log line.
 */
using UnityEngine;

[System.Serializable]
public class UIButtons : MonoBehaviour {
	
	public Texture2D normalTex;
	public Texture2D hoverTex;
	
	public virtual void OnMouseEnter(){
		
		guiTexture.texture = hoverTex;
		
	}
	
	public virtual void OnMouseExit(){
		
		guiTexture.texture = normalTex;
		
	}
	
	public virtual void OnMouseDown(){
		
		Debug.Log ("clicked");
		
	}
}
