/*
 * Shield pickup that spins and bobs in place. On contact, it takes a quarter off
 * HBBack.barDisplay, calls the car's IncreasePower and destroys itself. Start needs an object
 * tagged "Car" and sets bob targets one unit above and below the start position.
 */
using UnityEngine;
using System.Collections;

public class ShieldMovement : MonoBehaviour {

	Vector3 rotationSpeed = new Vector3 (0, -2, 0);
	Vector3 startHeight;
	Vector3 upHeight = new Vector3 (0, 1, 0);
	Vector3 downHeight = new Vector3 (0, -1, 0);
	Vector3 upTarget;
	Vector3 downTarget;
	CarDamage carDamage;


	void Start(){
		carDamage = GameObject.FindGameObjectWithTag ("Car").GetComponent <CarDamage>();
		startHeight = transform.localPosition;
		upTarget = startHeight + upHeight;
		downTarget = startHeight + downHeight;
		StartCoroutine ("BounceCR");
	}


	// Update is called once per frame
	void Update () {
		// Turns -100 degrees per second about Y (-2 × 50).
		transform.Rotate (rotationSpeed * Time.deltaTime * 50f);
	}

	void OnTriggerEnter(Collider other){
		if (HBBack.barDisplay > 0){
			HBBack.barDisplay -= 0.25f;
			if (HBBack.barDisplay < 0){
				HBBack.barDisplay = 0;
			}
			carDamage.IncreasePower ();
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Rises at 2 units per second (0.1 × 20) toward upTarget, then eases downward; each cycle
	/// starts a fresh coroutine.
	/// </summary>
	IEnumerator BounceCR(){
		while (transform.localPosition.y < upTarget.y) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, upTarget, 0.1f * Time.deltaTime * 20f);
			yield return null;
		}
		while (transform.localPosition.y > (downTarget.y * 1.05f)) {
			transform.localPosition = Vector3.Lerp (transform.localPosition, downTarget, 0.1f * Time.deltaTime * 20f);
			yield return null;
		}
		StartCoroutine ("BounceCR");
	}
}
