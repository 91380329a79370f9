/*
 * Moves and turns a visible wheel each frame to follow its WheelCollider. A downward ray sets the
 * wheel's height, and the collider's steer angle plus an accumulated spin set its rotation.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour {
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	public float RotationValue;
	
	public virtual void Update()
	{
		RaycastHit hit;
		Vector3 tempPos = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// The ray reaches only suspension travel plus radius. On a hit, the wheel centre sits one
		// radius above the contact; otherwise it hangs at full suspension extension.
		if (Physics.Raycast (tempPos, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance+CorrespondingCollider.radius))
		{
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else 
		{
			transform.position = tempPos - (CorrespondingCollider.transform.up*CorrespondingCollider.suspensionDistance);
		}
		transform.rotation = CorrespondingCollider.transform.rotation*Quaternion.Euler(RotationValue,CorrespondingCollider.steerAngle,0);
		// rpm × 6 turns revolutions per minute into degrees per second (360 / 60), so 60 rpm adds
		// 360° each second.
		RotationValue += CorrespondingCollider.rpm*6*Time.deltaTime;
		
		WheelHit wheelHit;
		CorrespondingCollider.GetGroundHit(out wheelHit);
	}
}
