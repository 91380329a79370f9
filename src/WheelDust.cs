/*
 * Each frame, spawns SlipPrefab at the wheel's ground contact whenever sideways slip exceeds 0.15
 * and a prefab is assigned.
 */
using UnityEngine;

[System.Serializable]
public class WheelDust : MonoBehaviour {
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	public float RotationValue;
	
	public virtual void Update()
	{
		WheelHit wheelHit;
		CorrespondingCollider.GetGroundHit(out wheelHit);
		
		if(Mathf.Abs(wheelHit.sidewaysSlip) > 0.15f  && SlipPrefab)
		{
			Instantiate (SlipPrefab, wheelHit.point, Quaternion.identity);
		}
		
	}
}
