/*
 * Connects the offline race UI to the car. The D methods set MobileCarController's static input
 * flags on press and the U methods clear them. Start clears all four, so no flag stays set from an
 * earlier scene. Pause and resume set Time.timeScale to 0 or 1, and returning to the title shows
 * an interstitial ad first when one is available.
 */
using UnityEngine;

public class offlineController : MonoBehaviour {

	void Start () {

		VthrottleU ();
		VbrakeU ();
		VsteerleftU ();
		VsteerrightU ();
	}

	public void returntotitle()
	{
		if(AdManager.mgr.HasInterstitial())
		{
			AdManager.mgr.ShowInterstitial(gameObject);
		}
		else
		{
			Application.LoadLevel("MainMenu");
		}
	}

	void OnInterstitialClosed()
	{
		Application.LoadLevel("MainMenu");
	}

	public void pause()
	{
		Time.timeScale=0;
	}

	public void resume()
	{
		Time.timeScale=1;
	}
	
	void Update () {
		

	}



	public void VthrottleD()
	{
		MobileCarController.Vthrottle=true;
	}
	public void VbrakeD()
	{
		MobileCarController.Vbrake=true;
	}
	public void VsteerleftD()
	{
		MobileCarController.Vsteerleft=true;
	}
	public void VsteerrightD()
	{
		MobileCarController.Vsteerright=true;
	}
	
	public void VthrottleU()
	{
		MobileCarController.Vthrottle=false;
	}
	public void VbrakeU()
	{
		MobileCarController.Vbrake=false;
	}
	public void VsteerleftU()
	{
		MobileCarController.Vsteerleft=false;

	}
	public void VsteerrightU()
	{
		MobileCarController.Vsteerright=false;
	}
}
