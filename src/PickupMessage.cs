/*
 * Spawns a copy of the message prefab each time anything enters this trigger.
 */
using UnityEngine;

public class PickupMessage : MonoBehaviour {
public GameObject prefabText;

public void	OnTriggerEnter () {
	Instantiate (prefabText);
	}
}
