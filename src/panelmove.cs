/*
 * Slides this object along x toward a target in coroutine steps about 33 ms apart. Each step moves
 * one tenth of the starting distance, so going from x 10 to 0 takes ten steps of 1. next moves
 * left and Previous moves right. A move stops once the object reaches or passes the target and
 * does nothing if the object is already past it.
 */
using UnityEngine;
using System.Collections;


public class panelmove : MonoBehaviour {

	public void next(float pos)
	{
		StartCoroutine(goMoveNext(pos));
	}

	public void Previous(float pos)
	{
		StartCoroutine(goMovePrev(pos));
	}
	
	IEnumerator goMoveNext(float target)
	{
		float distance=Mathf.Abs(transform.position.x-target);
		while(transform.position.x>target)
		{
			transform.position=new Vector3(transform.position.x-distance*0.1f,transform.position.y,transform.position.z);
			yield return new WaitForSeconds(0.033f);
		}
	}
	
	IEnumerator goMovePrev(float target)
	{
		float distance=Mathf.Abs(transform.position.x-target);
		while(transform.position.x<target)
		{
			transform.position=new Vector3(transform.position.x+distance*0.1f,transform.position.y,transform.position.z);
			yield return new WaitForSeconds(0.033f);
		}
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
