/*
 * Runs on every networked car. For cars owned by another client it turns off the local-only
 * scripts, physics and audio listener. It also creates a floating name label on the canvas and
 * colours the body from the owner's CC and CM custom properties. Each frame it projects the car
 * onto the canvas to move the label and sets the label text for the current game mode. In Zombie
 * mode a score of 100 marks a survivor, and scores of 90 or below mark a zombie. Start relies on
 * OnPhotonInstantiate having already created the label.
 */
using UnityEngine;
using System.Collections;

public class onlinePlayer : Photon.PunBehaviour {


	//ONLY IF ITS MINE
	public MonoBehaviour[] playerOnlyScripts; 

	//BOTH
	public GameObject nametext;
	[HideInInspector]
	GameObject carNameText;
	Camera cam;
	public PhotonView view;
	UnityEngine.UI.Text text;
	RectTransform CanvasRect;
	Vector3 ViewportPosition;
	Vector2 WorldObject_ScreenPosition;
	int oldscore;
	int infectedI;
	int infections;
	float freezedDelay=2.5f;
	public bool infected;

	RectTransform labelRect;

	// Use this for initialization
	void Start () {
		cam=GameObject.Find("Camera").GetComponent<Camera>();
		view=GetComponent<PhotonView>();
		oldscore=ScoreExtensions.GetScore(view.owner);
		labelRect=text.rectTransform;
		CanvasRect=GameObject.Find("Canvas").GetComponent<RectTransform>();
	}

	void OnCollisionEnter(Collision collision)
	{
			if(!GetComponent<PhotonView>().isMine) return;

			// Only a local player whose score is not 100, meaning not a survivor, can infect, and
			// only in Zombie mode.
			if(ScoreExtensions.GetScore(PhotonNetwork.player)==100||GameManagerMultiplayer.instance.gameMode!=GameManagerMultiplayer.GameMode.Zombie) return;

			PhotonView photonView=collision.gameObject.GetComponent<PhotonView>();

			if(photonView!=null&&ScoreExtensions.GetScore(photonView.owner)==100)
			{
				ScoreExtensions.SetScore(photonView.owner,1);
				// IF set to 1 flags the victim as infected; zombieResults reads this flag, and
				// there a value of 2 adds the start-zombie line.
				photonView.owner.SetCustomProperties(new ExitGames.Client.Photon.Hashtable(){{"IF",1}});

				ScoreExtensions.AddScore(PhotonNetwork.player,3);
			
				// IC must already hold an int on the local player, since the cast unboxes it
				// directly before adding one infection.
				PhotonNetwork.player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable(){{"IC",(int)PhotonNetwork.player.customProperties["IC"]+1}});

				FindObjectOfType<TextGameMode>().transform.GetComponent<UnityEngine.UI.Text>().text=""+PhotonNetwork.player.name+" infected "+photonView.owner.name;
				// A zero-duration CrossFadeAlpha restores full opacity at once, so the
				// announcement shows even if it had faded out.
				FindObjectOfType<TextGameMode>().transform.GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,0, false);
	
			}
	}

	public override void OnPhotonInstantiate(PhotonMessageInfo info)
	{
		base.OnPhotonInstantiate(info);

		if(GetComponent<PhotonView>().isMine)
		{

		}
		else
		{
			// Remote copies only follow network updates, so local control scripts, physics
			// simulation and the extra audio listener are turned off.
			for(int i=0;i<playerOnlyScripts.Length;i++)
			{
				playerOnlyScripts[i].enabled=false;
			}
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<AudioListener>().enabled=false;
			GetComponent<CarDynamics>().online=true;
		}

		carNameText=(GameObject) Instantiate(nametext,Vector3.zero,Quaternion.identity);
		carNameText.GetComponent<NamePointsDestroy>().parentCar=transform.gameObject;
		// Passing false keeps the label's local layout instead of preserving its world position
		// when it is reparented under the canvas.
		carNameText.transform.SetParent(GameObject.Find("Canvas").transform,false);
		text=carNameText.GetComponent<UnityEngine.UI.Text>();

		view=GetComponent<PhotonView>();

		if(GetComponent<PhotonView>().isMine)
		{
			string col=(string)view.owner.customProperties["CC"];
			int mesh=(int)view.owner.customProperties["CM"];
			GameObject g=transform.FindChild("body").gameObject;
			CarColor.setMeshColorOnline(g,col,mesh);
		}
		else
		{
			string col=(string)view.owner.customProperties["CC"];
			int mesh=(int)view.owner.customProperties["CM"];
			GameObject g=transform.FindChild("body").gameObject;
			CarColor.setMeshColorOnline(g,col,mesh);
		}


	}


	bool calleddestroy;
	[PunRPC]
	void updateZombie()
	{

	}

	[PunRPC]
	void destroySelfPlayer()
	{
		PhotonNetwork.Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {

		if(GameManagerMultiplayer.instance.gameMode==GameManagerMultiplayer.GameMode.Zombie)
		{
			// The local car becomes a zombie at a score of 90 or below; the infected flag makes
			// sure the effect is network-spawned only once.
			if(view.isMine&&ScoreExtensions.GetScore(view.owner)<=90)
			{
				if(!infected)
				{
				PhotonNetwork.Instantiate("ZombieEffect",Vector3.zero,Quaternion.identity,0);
					infected=true;
				}

			}
		}

		// The label point sits 1.5 units above the car.
		ViewportPosition = cam.WorldToViewportPoint(transform.position+Vector3.up*1.5f);
		// Viewport values run from 0 to 1 across the screen, so subtracting half the canvas size
		// gives an offset from the centre. For example, x of 0.75 on an 800-wide canvas gives 600
		// minus 400, which is 200.
		WorldObject_ScreenPosition=new Vector2(((ViewportPosition.x*CanvasRect.sizeDelta.x)-(CanvasRect.sizeDelta.x*0.5f)),((ViewportPosition.y*CanvasRect.sizeDelta.y)-(CanvasRect.sizeDelta.y*0.5f)));

		if(carNameText!=null)
		{
			// The local car's label moves 10% of the way each frame, while remote labels jump 99%
			// of the way almost at once.
			if(view.isMine)
				labelRect.anchoredPosition=Vector2.Lerp(labelRect.anchoredPosition,WorldObject_ScreenPosition,0.1f);
			else
				labelRect.anchoredPosition=Vector2.Lerp(labelRect.anchoredPosition,WorldObject_ScreenPosition,0.99f);

			if(GameManagerMultiplayer.instance.gameMode==GameManagerMultiplayer.GameMode.CheckPointRace)
			{
				// ordinalSuffixes needs an entry for every score a player can reach.
				if(LeaderboardHL.showed) text.text=""+ScoreExtensions.GetScore(view.owner)+GameManagerMultiplayer.ordinalSuffixes[ScoreExtensions.GetScore(view.owner)]+":"+view.owner.name;
				else text.text=""+view.owner.name;
			}
			else if(GameManagerMultiplayer.instance.gameMode==GameManagerMultiplayer.GameMode.Zombie)
			{

				if(ScoreExtensions.GetScore(PhotonNetwork.player)>=90)
				{

					// An owner score of 90 or more reads as Survivor and anything lower as Zombie.
					if(ScoreExtensions.GetScore(view.owner)>=90)
						text.text=""+view.owner.name+" - Survivor" ;
					else
					{
						text.text=""+view.owner.name+" - Zombie";
					}
				}
				else
				{
					if(ScoreExtensions.GetScore(view.owner)>=90)
						text.text=""+view.owner.name+" - Survivor" ;
					else
					{
						text.text=""+view.owner.name+" - Zombie";
					}
				}

			}
			else text.text=""+view.owner.name+": "+ScoreExtensions.GetScore(view.owner);

			// A negative viewport z means the car is behind the camera, so the label is blanked.
			if(ViewportPosition.z<0)
				text.text="";

			// A car held at exactly this position for 2.5 seconds on end is destroyed on this client.
			if(transform.position.y==10.5f)
			{
			if(transform.position.z==437.5f)
				{
					freezedDelay-=Time.deltaTime;
					if(freezedDelay<=0)
					{
						freezedDelay=2.5f;
						Destroy(transform.gameObject);
					}
				}
				else freezedDelay=2.5f;
			}
			else freezedDelay=2.5f;
			// When the owner is no longer active, one buffered RPC tells all clients, including
			// later joiners, to destroy this car. The calleddestroy flag stops the RPC from being
			// sent again on later frames.
			if (!view.isOwnerActive&&calleddestroy==false)
			{
				calleddestroy=true;
				view.RPC("destroySelfPlayer",PhotonTargets.AllBuffered);
			}

		}
	}

	
}
