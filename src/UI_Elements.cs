using UnityEngine;

[System.Serializable]
public class UI_Elements : MonoBehaviour {

	// Update is called once per frame
	 public virtual void Update () {
	}
}
