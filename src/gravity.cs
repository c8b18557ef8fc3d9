/*
 * Each frame turns the ARCamera's rotation into a matrix, inverts it, and passes the device
 * acceleration through it to set Physics.gravity, so scene gravity follows how the device is held
 * relative to the camera. It also keeps per-frame differences of the camera's rotation and
 * position components in the public fields zero and zeroCam, capping them.
 */
using UnityEngine;

public class gravity : MonoBehaviour {
	
	Vector3 Acc;
	public float Acc2;
	
	Quaternion CamRot;
	Quaternion CamRotN;
	public Quaternion zero;
	public Quaternion zeroCam;
	Quaternion CamRot2;
	Quaternion CamRotDel;
	Vector3 CamPos;
	Vector3 CamPosN;

	Matrix4x4 CamMat;
	public Vector3 Grav;
	
	public float lastZ;
	
	
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	void Update () {
		Gravity();
		GameObject target=GameObject.Find("MultiTarget/Sphere");
		CamPos = GameObject.Find("ARCamera").transform.position;
		CamRot = GameObject.Find("ARCamera").transform.rotation;

		// Each difference is previous minus current, after which current is stored; on the first
		// frame the previous values are still zero.
		zero.x = CamRotN.x-CamRot.x;
		CamRotN.x = CamRot.x;
		
		zeroCam.x = CamPosN.x-CamPos.x;
		CamPosN.x = CamPos.x;
		
		
		zero.y = CamRotN.y-CamRot.y;
		CamRotN.y = CamRot.y;
		
		zeroCam.y = CamPosN.y-CamPos.y;
		CamPosN.y = CamPos.y;
		
		
		zero.z = CamRotN.z-CamRot.z;
		CamRotN.z = CamRot.z;
		
		zeroCam.z = CamPosN.z-CamPos.z;
		CamPosN.z = CamPos.z;
		
		CamRot2 = GameObject.Find("ARCamera").transform.rotation;
		CamRotDel.x = CamRot2.x - CamRot.x;
		
		
		Acc = Input.acceleration;
		
		// These entries are the transpose of the usual rotation matrix for a unit quaternion;
		// unset entries stay zero and m33 is 1, so inverting gives back the rotation itself.
		CamMat.m00 = 1.0f-2.0f*CamRot.y*CamRot.y-2.0f*CamRot.z*CamRot.z;

		CamMat.m01 = 2.0f*CamRot.x*CamRot.y+2.0f*CamRot.w*CamRot.z;
		
		CamMat.m02 = 2.0f*CamRot.x*CamRot.z-2.0f*CamRot.w*CamRot.y;
		
		CamMat.m10 = 2.0f*CamRot.x*CamRot.y-2.0f*CamRot.w*CamRot.z;
		
		CamMat.m11 = 1.0f-2.0f*CamRot.x*CamRot.x-2.0f*CamRot.z*CamRot.z;

		CamMat.m12 = 2.0f*CamRot.y*CamRot.z+2.0f*CamRot.w*CamRot.x;
		
		CamMat.m20 = 2.0f*CamRot.x*CamRot.z+2.0f*CamRot.w*CamRot.y;
		
		CamMat.m21 = 2.0f*CamRot.y*CamRot.z-2.0f*CamRot.w*CamRot.x;
		
		CamMat.m22 = 1.0f-2.0f*CamRot.x*CamRot.x-2.0f*CamRot.y*CamRot.y;
		CamMat.m33 = 1.0f;

		
		CamMat = CamMat.inverse;
		
		
		// Acc.z enters negated, and 9.8 scales the reading in g, so 1 g gives 9.8.
		Grav.x = 9.8f*(Acc.x*CamMat.m00 + Acc.y*CamMat.m01 + -1.0f*Acc.z*CamMat.m02);
		Grav.y = 9.8f*(Acc.x*CamMat.m10 + Acc.y*CamMat.m11 + -1.0f*Acc.z*CamMat.m12);
		Grav.z = 9.8f*(Acc.x*CamMat.m20 + Acc.y*CamMat.m21 + -1.0f*Acc.z*CamMat.m22);
		
		Physics.gravity = Grav;
		Acc2 = Input.acceleration.magnitude;



		
		// Any component past its limit is set to +0.07 whatever its sign; y uses a 0.085 limit.
		if(System.Math.Abs(zero.x)>0.07)
		{

			zero.x=0.07f;
		}
		if(System.Math.Abs(zero.y)>0.085)
		{
			zero.y=0.07f;
		}
		if(System.Math.Abs(zeroCam.y)>0.085)
		{
			zeroCam.y=0.07f;
		}
		if(System.Math.Abs(zero.z)>0.07)
		{
			zero.z=0.07f;
		}


		if(Input.GetKey(KeyCode.J))
		{

		}





	}
	void Gravity()
	{
		

	}
	
}
