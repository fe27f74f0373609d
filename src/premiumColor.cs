/*
 * Every half second, shows the child checkmark when this id has no stored value of at least 1 for
 * the selected car, and hides it otherwise.
 */
using UnityEngine;

public class premiumColor : MonoBehaviour {

	GameObject checkmark;
	public string id;
	public string color;
	float delay;
	public int coinsPrice=1000;

	void Start () {
		checkmark=transform.GetChild(0).gameObject;
	}
	
	void Update () {
		delay+=Time.deltaTime;
		if(delay>0.5f)
		{
			delay=0;
			if(PlayerPrefs.GetInt(id+PlayerPrefs.GetInt("car",1),0)<1)
			{
			checkmark.SetActive(true);
			}
			else checkmark.SetActive(false);
		}
	}
}
