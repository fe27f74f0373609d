/*
 * Clicking this object starts the TiltMonitor coroutine on the player car's RespawnManager.
 */
using UnityEngine;

public class ResetButtonScript : MonoBehaviour
{
	private RespawnManager respawnManager;

	private void Start()
	{
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		// Offline the tagged car is used; online the manager comes from myCar, which Update polls
		// each frame until it appears.
		if (car != null && !PhotonNetwork.connected)
		{
			this.respawnManager = car.GetComponent<RespawnManager>();
		}
	}

	private void Update()
	{
		if (GameManagerMultiplayer.myCar != null && this.respawnManager == null)
		{
			this.respawnManager = GameManagerMultiplayer.myCar.GetComponent<RespawnManager>();
		}
	}

	private void OnMouseDown()
	{
		this.respawnManager.StartCoroutine("TiltMonitor");
	}
}
