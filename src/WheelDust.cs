using UnityEngine;

[System.Serializable]
public class WheelDust : MonoBehaviour {
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	public float RotationValue;
	
	public virtual void Update()
	{
		RaycastHit hit;
		hit = new RaycastHit();
		Vector3 tempPos = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		WheelHit whiteellhit;
		whiteellhit = new WheelHit();
		CorrespondingCollider.GetGroundHit(out whiteellhit);
		
		// A new dust object spawns every frame that slip exceeds 0.15. It is skipped when
		// SlipPrefab is unset.
		if(Mathf.Abs(whiteellhit.sidewaysSlip) > 0.15f  && SlipPrefab)
		{
			Instantiate (SlipPrefab, whiteellhit.point, Quaternion.identity);
		}
		
	}
}
