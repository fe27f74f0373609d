/*
 * Manages car body colours and decals, and the coin spending that unlocks them, all kept in
 * PlayerPrefs. Each car number has its own colour, stored under "carColor" plus that number as a
 * comma string "r,g,b[,alpha[,decal]]". The buy methods write that string and then call
 * updateColor, which after a short delay repaints every object tagged Body. Painting writes the
 * colour into every mesh vertex and sets the material's _Decal texture. That texture is either one
 * loaded from Resources or a shared transparent texture that hides decals. The static setMeshColor
 * methods paint one given object from a supplied string instead of reading prefs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;



public class CarColor : MonoBehaviour {

	/// <summary>
	/// Built once by whichever painting path first needs it, then shared by all three paths: a
	/// 16x16 texture cleared to transparent.
	/// </summary>
	public static Texture2D defTex;
	public GameObject NoCoinsPanel;
    /// <summary>
    /// Holds the last colour parsed by any painting path, overwritten on every repaint and by both
    /// static setters.
    /// </summary>
    public static Vector3 carColor = new Vector3(1,1,1);
	public static CarColor instance;
	/// <summary>
	/// Raw string of the last body repainted by Iupdatecolor.
	/// </summary>
	public static string colorS = "1,1,1";
	public int colorsPrice = 350;
	
	void Start () {
		instance = this;
		updateColor();
	}


	public void setcolor(string cs)
	{
		// Balance is Slevel plus PurchasedCoins minus coinsSpend, e.g. 300 + 100 - 20 = 380, which
		// meets a threshold of 350. The second test lets an already owned colour through whatever
		// the balance. Ownership is keyed by the colour string, "car" and the selected car, so
		// "1,0,0" on car 2 checks "1,0,0car2".
		if(((PlayerPrefs.GetInt("Slevel",0) + PlayerPrefs.GetInt("PurchasedCoins",0)) - PlayerPrefs.GetInt("coinsSpend",0)) >= colorsPrice || PlayerPrefs.GetInt(cs+"car"+PlayerPrefs.GetInt("car",1), 0)!=0)
		{
			// Only the first selection of a colour on a car charges; later picks just reapply it.
			if(PlayerPrefs.GetInt(cs+"car"+PlayerPrefs.GetInt("car",1), 0)==0)
			{
			int price = 50;
			PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0) + price);
			PlayerPrefs.SetInt(cs+"car"+PlayerPrefs.GetInt("car",1), 1);
			}
			// Stored under the selected car's number, so each car keeps its own colour.
			PlayerPrefs.SetString("carColor"+PlayerPrefs.GetInt("car",1), cs);
			updateColor();
		}
		else{
			NoCoinsPanel.SetActive(true);
		}
	
	}
	
	/// <summary>
	/// Applies a colour with no coin check or charge; the CarShop decal methods call it once
	/// ownership is settled.
	/// </summary>
	public void setcolorPaid(string cs)
	{
			PlayerPrefs.SetString("carColor"+PlayerPrefs.GetInt("car",1), cs);
			updateColor();
	}


	public void purchaseColor(GameObject ob)
	{
		int car = PlayerPrefs.GetInt("car",1);
		// Works in two stages. While the premiumColor id plus car number is unset, a click only
		// tries to unlock it, and the colour is applied only on a later click that finds it owned.
		if(PlayerPrefs.GetInt(ob.GetComponent<premiumColor>().id + car, 0)==0){
			int price = ob.GetComponent<premiumColor>().coinsPrice;
			if((PlayerPrefs.GetInt("Slevel",0) + PlayerPrefs.GetInt("PurchasedCoins",0)) - PlayerPrefs.GetInt("coinsSpend",0) > 350){
				PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0) + 350);
				PlayerPrefs.SetInt(ob.GetComponent<premiumColor>().id + car,1);
			}else{
				GameObject.Find("CarShop").GetComponent<CarShop>().noCoins.SetActive(true);
			}
		}else{
			// Once unlocked, the colour string still carries its own per-car owned flag, charged
			// the first time as in setcolor.
			string colorCode = ob.GetComponent<premiumColor>().color;
			if(PlayerPrefs.GetInt(colorCode + "car" + car, 0)==0){
                int price = 50;
				PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0) + price);
				PlayerPrefs.SetInt(colorCode+"car"+car, 1);
			}
			PlayerPrefs.SetString("carColor"+car, colorCode);
			updateColor();
		}
		
	}

	IEnumerator updatecolorwait()
	{
		yield return new WaitForSeconds(.5f);
		updateColor();
		
	}

	public void updateColor()
	{		
		// Runs as a coroutine, so the repaint happens 0.1 s later rather than during this call.
		StartCoroutine(Iupdatecolor());
	}

	IEnumerator Iupdatecolor()
	{
		yield return new WaitForSeconds(.1f);
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Body");
		for(int i=0;i<cars.Length;i++)
		{
			int mynum;
			// With a single body, the selected car in prefs decides the colour; with several, each
			// body needs a carnum component giving its own car number.
			if(cars.Length == 1){
				mynum = PlayerPrefs.GetInt("car",1);				// For other scenes
			}else{
				mynum = cars[i].GetComponent<carnum>().mynum;				// For Online
			}
			colorS = PlayerPrefs.GetString("carColor"+mynum, "1,1,1");	
			string cs = colorS;

			// Stored colours always use a dot for decimals, whatever the phone's language.
			Vector3 color = new Vector3(float.Parse(cs.Split(',')[0], CultureInfo.InvariantCulture),float.Parse(cs.Split(',')[1], CultureInfo.InvariantCulture),float.Parse(cs.Split(',')[2], CultureInfo.InvariantCulture));
		
			// "1,0,0,0.5,stripe" gives red, alpha 0.5 and the decal resource stripe, while "1,0,0"
			// keeps alpha 0.2 and no decal. At least three parts are needed.
			float alpha = .2f;
			string decal = string.Empty;

			if(cs.Split(',').Length>3){
				alpha = float.Parse(cs.Split(',')[3], CultureInfo.InvariantCulture);
			

				if(cs.Split(',').Length>4){
				decal = cs.Split(',')[4];
				}
			}

			carColor = color;
		
			Mesh m = cars[i].GetComponent<MeshFilter>().mesh;
			// Every vertex gets the same colour and alpha, so the whole body is tinted uniformly.
			Color[] colors = new Color[m.vertexCount];
			int j=0;
			while(j<m.vertexCount)
			{
				colors[j] = new Color(color.x,color.y,color.z,alpha);
				j++;
			}
			m.colors = colors;
			cars[i].GetComponent<MeshFilter>().mesh = m;

			// Both branches load the decal by name from Resources and set it as _Decal.
			if(string.IsNullOrEmpty(decal)==false){
				if(cars[i].GetComponentInParent<PurchasableItemButton>()!=null){
					// Purchasable items
					cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", (Texture2D)Resources.Load(decal) );
				
				}else{
					cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", (Texture2D)Resources.Load(decal) );
				}
			}else{
				// Set default texture which basically means don't show decals.
				if (defTex == null) {
					// Created only once, so repeated repaints reuse the same texture instead of
					// building new ones.
					defTex = new Texture2D(16, 16, TextureFormat.ARGB32, false);
					for (int px = 0; px < 16; px++) {
						for (int py = 0; py < 16; py++) {
							defTex.SetPixel(px, py, Color.clear);
						}
					}
					defTex.Apply();
				}
				cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", defTex);
			}
		}
	}

	/// <summary>
	/// Copies one object's material onto every body, so the bodies then reference the same material
	/// as go's renderer.
	/// </summary>
	public void setMaterial(GameObject go)
	{
		Material mat = go.GetComponent<MeshRenderer>().material;
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Body");
		for(int i=0;i<cars.Length;i++)
		{
			cars[i].GetComponent<MeshRenderer>().material = mat;
		}
	}	
	
	/// <summary>
	/// Paints only go, from the given string and not from prefs. car only gates the decal: a decal
	/// is applied only when car is 1, and for other cars with a decal present the existing _Decal
	/// is left as it is.
	/// </summary>
	public static void setMeshColor(GameObject go, string cs, int car)
	{

		Debug.Log("setMeshColor(" + go.name + ", " + cs + ", " + car);
		Vector3 color = new Vector3(float.Parse(cs.Split(',')[0], CultureInfo.InvariantCulture),float.Parse(cs.Split(',')[1], CultureInfo.InvariantCulture),float.Parse(cs.Split(',')[2], CultureInfo.InvariantCulture));
		
		float alpha = .2f;
		string decal = string.Empty;
		
		if(cs.Split(',').Length>3){
			alpha = float.Parse(cs.Split(',')[3], CultureInfo.InvariantCulture);
			
			if(cs.Split(',').Length>4){
				decal = cs.Split(',')[4];
			}
		}
		
		carColor = color;
		
		GameObject[] cars = {go};
		for(int i=0;i<cars.Length;i++)
		{
			Mesh m = cars[i].GetComponent<MeshFilter>().mesh;
			Color[] colors = new Color[m.vertexCount];
			int j=0;
			while(j<m.vertexCount)
			{
				colors[j] = new Color(color.x,color.y,color.z,alpha);
				j++;
			}
			m.colors = colors;
			cars[i].GetComponent<MeshFilter>().mesh = m;
			
			if(string.IsNullOrEmpty(decal)==false){
				if(car==1){
					cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", (Texture2D)Resources.Load(decal) );
				}

			}else{
				// Set default texture which basically means don't show decals.
				if (defTex == null) {
					defTex = new Texture2D(16, 16, TextureFormat.ARGB32, false);
					for (int px = 0; px < 16; px++) {
						for (int py = 0; py < 16; py++) {
							defTex.SetPixel(px, py, Color.clear);
						}
					}
					defTex.Apply();
				}
				cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", defTex);
			}
		}

		

	}

	/// <summary>
	/// Same as setMeshColor, except the decal is applied for any car and spaces are removed from
	/// its name first, so "1,1,1,1, stripe" loads stripe.
	/// </summary>
	public static void setMeshColorOnline(GameObject go, string cs, int car)
	{
		
		Debug.Log("setMeshColor(" + go.name + ", " + cs + ", " + car);
		Vector3 color = new Vector3(float.Parse(cs.Split(',')[0], CultureInfo.InvariantCulture),float.Parse(cs.Split(',')[1], CultureInfo.InvariantCulture),float.Parse(cs.Split(',')[2], CultureInfo.InvariantCulture));
		
		float alpha = .2f;
		string decal = string.Empty;
		
		if(cs.Split(',').Length>3){
			alpha = float.Parse(cs.Split(',')[3], CultureInfo.InvariantCulture);
			
			if(cs.Split(',').Length>4){
				decal = cs.Split(',')[4].Replace(" ",string.Empty);
			}
		}
		
		carColor = color;
		
		GameObject[] cars = {go};
		for(int i=0;i<cars.Length;i++)
		{
			Mesh m = cars[i].GetComponent<MeshFilter>().mesh;
			Color[] colors = new Color[m.vertexCount];
			int j=0;
			while(j<m.vertexCount)
			{
				colors[j] = new Color(color.x,color.y,color.z,alpha);
				j++;
			}
			m.colors = colors;
			cars[i].GetComponent<MeshFilter>().mesh = m;
			if(string.IsNullOrEmpty(decal)==false){
				cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", (Texture2D)Resources.Load(decal) );
			}else{
				// Set default texture which basically means don't show decals.
				if (defTex == null) {
					defTex = new Texture2D(16, 16, TextureFormat.ARGB32, false);
					for (int px = 0; px < 16; px++) {
						for (int py = 0; py < 16; py++) {
							defTex.SetPixel(px, py, Color.clear);
						}
					}
					defTex.Apply();
				}
				cars[i].GetComponent<MeshRenderer>().material.SetTexture("_Decal", defTex);
			}
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
}
