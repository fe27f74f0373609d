using System;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part for the garage: builds the scene as its file would hold it, runs frames and presses buttons.
class Program
{
	static GameObject body, noCoins, NoCoinsPanel;
	static Text coins;

	static void Main()
	{
		PlayerPrefs.SetInt("Slevel", 420);
		PlayerPrefs.SetInt("car", 2);

		GameObject shop = new GameObject("CarShop");
		noCoins = new GameObject("noCoins");
		noCoins.SetActive(false);
		shop.AddComponent<CarShop>().noCoins = noCoins;
		NoCoinsPanel = new GameObject("NoCoinsPanel");
		NoCoinsPanel.SetActive(false);
		CarColor carColor = shop.AddComponent<CarColor>();
		carColor.NoCoinsPanel = NoCoinsPanel;

		body = new GameObject("body");
		body.tag = "Body";
		body.AddComponent<MeshFilter>().mesh = new Mesh { vertexCount = 4 };
		body.AddComponent<MeshRenderer>().material = new Material();

		coins = new GameObject("Coins").AddComponent<Text>();
		coins.gameObject.AddComponent<CoinsCounter>();

		performancepanel speed = new GameObject("speed").AddComponent<performancepanel>();
		speed.type = performancepanel.PerformanceItem.speed;
		speed.text = new GameObject("price").AddComponent<Text>();
		speed.buttons = new Button[3];
		for (int i = 0; i < 3; i++) speed.buttons[i] = new GameObject("" + (i + 1)).AddComponent<Button>();

		Run("garage opened with 420 coins, car 2");
		carColor.setcolor("1,0,0");
		Run("painted red");
		speed.buttons[0].onClick.Invoke();
		Run("bought speed level 1");
		carColor.setcolor("0,0,1");
		Run("tried blue");
	}

	static void Run(string step)
	{
		EngineHost.Frames(40, 0.02f);
		Color c = body.GetComponent<MeshFilter>().mesh.colors[0];
		Console.WriteLine(step + ": coins " + coins.text + ", carColor2 " + PlayerPrefs.GetString("carColor2", "-")
			+ ", body (" + c.r + ", " + c.g + ", " + c.b + ", " + c.a + "), speed2 " + PlayerPrefs.GetInt("speed2")
			+ ", no-coins panel " + (NoCoinsPanel.GetActive() || noCoins.GetActive() ? "showing" : "hidden"));
	}
}
