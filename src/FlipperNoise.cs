/*
 * Plays the tick clip at volume 0.7 whenever this object collides.
 */
using UnityEngine;

public class FlipperNoise : MonoBehaviour 
{
	public AudioClip tick;

	void Start () 
	{
	}

	void Update () 
	{

	}

	void OnCollisionEnter(Collision col) 
	{
		GetComponent<AudioSource>().PlayOneShot(tick, 0.7f);
	}
}
