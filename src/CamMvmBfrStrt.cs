using UnityEngine;

public class CamMvmBfrStrt : MonoBehaviour
{
	public int CamRotationSpeed;
	public int SpeedOfCam;
	public int turnRight;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate( Vector3.forward * SpeedOfCam * Time.deltaTime);
		
		// The turn rate scales with SpeedOfCam. turnRight sets the direction, and zero keeps a
		// straight line.
		transform.localEulerAngles +=  new Vector3(0, (turnRight * (CamRotationSpeed * SpeedOfCam) * Time.deltaTime), 0);
		
	}
}
