/*
 * Chase camera: each LateUpdate it eases its yaw toward the target's yaw plus yawAngle, then sets
 * itself distance units behind the target along that eased yaw and height units above it. It then
 * looks at a point height plus pitchAngle above the target. target is copied into mtarget only in
 * Start, so a target assigned after Start has no effect.
 */
using UnityEngine;

public class followTargetCar : MonoBehaviour {

	public Transform target;
	private Transform mtarget;
	public float yawAngle;
	private Vector3 angles;
	private float x;
	private float y;
	private int i;
  
  // desired position && rotation:
  private float currentYawRotationAngle;
  private float wantedYawRotationAngle;
  
  //Position the camera behind the target:
  public float distance = 10.0f;
  public float height = 2.5f;  //camera height
  public float pitchAngle = -2.5f;   //pitch angle
  
  // damping values:
  private float rotationDamping = 3.0f;
  
  private float damping=10;
  
	private Transform mTransform;
  
	// Use this for initialization
	void Start () {
		mTransform=transform;
		mtarget = target;
	}
  
	// Update is called once per frame ( after transform )
	void LateUpdate () {
		
		
		// With no target, the camera stays where it is.
		if (mtarget) {			
			
      
      wantedYawRotationAngle = mtarget.eulerAngles.y + yawAngle;
      
      currentYawRotationAngle = mTransform.eulerAngles.y;
      
      // smoothly rotate towards the correct yaw rotation:      
      currentYawRotationAngle = Mathf.LerpAngle(currentYawRotationAngle, wantedYawRotationAngle, rotationDamping*Time.deltaTime);
			
      Quaternion wantedYawRotation = Quaternion.Euler(0, currentYawRotationAngle, 0);
      
      // position camera behind target:
      mTransform.position = mtarget.position;
      mTransform.position -= wantedYawRotation * Vector3.forward * distance;
      
      // set camera height:
      float wantedHeight = mtarget.position.y + height;
      // The height follows only the target's y, so the camera does not tilt with the vehicle's
      // pitch or roll.
      mTransform.position = new Vector3(mTransform.position.x,wantedHeight,mTransform.position.z);
      
      // look at target:
      mTransform.LookAt(new Vector3(mtarget.position.x, mtarget.position.y + height + pitchAngle, mtarget.position.z));
		}
	}
  
	/// <summary>
	/// Shifts an angle lying beyond ±360 by one turn, then clamps it to [min, max].
	/// </summary>
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
  
}
