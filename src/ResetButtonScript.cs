using UnityEngine;

public class ResetButtonScript : MonoBehaviour
{
	private RespawnManager RSM;

	private void Start()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("Car");
		// Offline only. Online, Update takes the respawn manager from myCar.
		if (gameObject != null && !PhotonNetwork.connected)
		{
			this.RSM = gameObject.GetComponent<RespawnManager>();
		}
	}

	private void Update()
	{
		if (GameManagerMultiplayer.myCar != null && this.RSM == null)
		{
			this.RSM = GameManagerMultiplayer.myCar.GetComponent<RespawnManager>();
		}
	}

	private void OnMouseDown()
	{
		// The coroutine runs on the RespawnManager, so it belongs to the car.
		this.RSM.StartCoroutine("TiltMonitor");
	}
}
