/*
 * When spin is set, turns the object a full circle about z at 4 degrees per frame (90 frames),
 * then restores the position and rotation saved on the first step.
 */
using UnityEngine;

public class Spin_Item : MonoBehaviour 
{
	private float angle;
	private Vector3 rots;
	public bool spin;
	private float speed;
	private Vector3 pos;
	private Quaternion quat;

	void Start () 
	{
		angle = 0;
		speed = 4;
		rots = new Vector3(0, 0, speed);
		spin = false;
	}

	void Update () 
	{
		if(spin && angle < 360)
		{
			if(angle == 0)
			{
				pos = transform.position;
				quat = transform.rotation;
			}
			angle += speed;
			transform.Rotate(rots);
		}
		if(angle == 360)
		{
			transform.position = pos;
			transform.rotation = quat;
		}
	}
}
