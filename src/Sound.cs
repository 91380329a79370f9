/*
 * Holds the one static flag that ShopBttns checks before playing its click.
 */
using UnityEngine;

[System.Serializable]
public class Sound : MonoBehaviour {
	
	[System.NonSerialized] public static bool is_Sound_On;

}
