/*
 * Controls one upgrade track for the selected car. The level is stored in PlayerPrefs under the
 * item name plus the car number, and each button's name is parsed as the level it stands for.
 * Update reloads the level whenever the selected car changes, and redraws the cost text and
 * buttons whenever the level changes. Clicking a button above the current level buys that level if
 * the coin balance covers the cost. Clicking one at or below the current level drops the level to
 * one under that button.
 */
using UnityEngine;

public class performancepanel : MonoBehaviour {

	public enum PerformanceItem{speed, accel, brake, heavier, lighter, health}

	public UnityEngine.UI.Text text;
	public UnityEngine.UI.Button[] buttons;
	public PerformanceItem type;
	public int value;

	/// <summary>
	/// Both start at -1, so the first Update normally reloads the level and draws the buttons.
	/// </summary>
	int oldcar=-1;
	int oldvalue=-1;


	void Start () {
	}

	void updateValue()
	{
		value=PlayerPrefs.GetInt(type.ToString()+PlayerPrefs.GetInt("car",1),0);
		for(int i=0;i<buttons.Length;i++)
		{
			UnityEngine.UI.Button btn=buttons[i];
			// Clearing the listeners first stops handlers from stacking each time the selected car
			// changes.
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(() => {addPerformance(btn,type,value,text,i);} );
		}
	}

	void addPerformance(UnityEngine.UI.Button btn,PerformanceItem tp,int val,UnityEngine.UI.Text txt,int num)
	{

		// Cost depends on the current level val: level 0 costs 50, level 1 costs
		// 50+2*(10*2*1.5)=110, and level 2 costs 50+3*(10*3*3)=320.
		int cost=(int)Mathf.RoundToInt(50+(val+1)*(10*((val+1)*(val*1.5f))));
		
		// Button names must parse as integers, or int.Parse throws.
		if(int.Parse(btn.name)>value)
		{
			// The balance is Slevel plus PurchasedCoins minus coinsSpend, and it must be strictly
			// greater than the cost. The unlockall flag skips both this check and the charge.
			if(unlockall.unlockallS||cost<(PlayerPrefs.GetInt("Slevel",0)+PlayerPrefs.GetInt("PurchasedCoins",0))-PlayerPrefs.GetInt("coinsSpend",0))
			{
				if(!unlockall.unlockallS)
					PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0)+cost);
				PlayerPrefs.SetInt(tp.ToString()+PlayerPrefs.GetInt("car",1),int.Parse(btn.name));
				value=PlayerPrefs.GetInt(tp.ToString()+PlayerPrefs.GetInt("car",1),0);
			}
			else
				GameObject.Find("CarShop").GetComponent<CarShop>().noCoins.SetActive(true);
		}
		else
		{
			
			// Lowering the level leaves coinsSpend unchanged, so no coins come back.
			PlayerPrefs.SetInt(tp.ToString()+PlayerPrefs.GetInt("car",1),int.Parse(btn.name)-1);
			value=PlayerPrefs.GetInt(tp.ToString()+PlayerPrefs.GetInt("car",1),0);
		}


	}

	
	
	void Update () {
		if(oldcar!=PlayerPrefs.GetInt("car",1))
		{
			oldcar=PlayerPrefs.GetInt("car",1);
			updateValue();
		}
		
		if(value!=oldvalue)
		{
			oldvalue=value;
			text.text=""+Mathf.RoundToInt(50+(value+1)*(10*((value+1)*(value*1.5f))));
			// The button whose index equals the level is grey and clickable, and the button one
			// below it is white and clickable. Buttons further below are disabled, and buttons
			// above are disabled with a transparent disabled colour, so they disappear.
			for(int i=0;i<buttons.Length;i++)
			{
				if(value==i)
				{
					buttons[i].interactable=true;
					
					UnityEngine.UI.ColorBlock colors=new UnityEngine.UI.ColorBlock();
					colors.normalColor=new Color(0.5f,0.5f,0.5f,1);
					colors.colorMultiplier=1;
					colors.highlightedColor=new Color(1,1,1,1);
					colors.disabledColor=new Color(1,1,1,1);
					colors.pressedColor=new Color(1,1,1,0.8f);
					
					buttons[i].colors=colors;
					
				}
				else if(value==i+1)
				{
					buttons[i].interactable=true;
					UnityEngine.UI.ColorBlock colors=new UnityEngine.UI.ColorBlock();
					colors.normalColor=new Color(1f,1f,1f,1);
					colors.colorMultiplier=1;
					colors.highlightedColor=new Color(0.8f,0.8f,0.8f,1);
					colors.disabledColor=new Color(1,1,1,1);
					colors.pressedColor=new Color(1,1,1,0.8f);
					buttons[i].colors=colors;
				}
				else if(value>i+1)
				{
					buttons[i].interactable=false;
					UnityEngine.UI.ColorBlock colors=new UnityEngine.UI.ColorBlock();
					colors.normalColor=new Color(1,1,1,1);
					colors.colorMultiplier=1;
					colors.highlightedColor=new Color(1,1,1,1);
					colors.disabledColor=new Color(1,1,1,1);
					colors.pressedColor=new Color(1,1,1,0.8f);
					buttons[i].colors=colors;
				}
				else
				{
					buttons[i].interactable=false;
					UnityEngine.UI.ColorBlock colors=new UnityEngine.UI.ColorBlock();
					colors.normalColor=new Color(1,1,1,1);
					colors.disabledColor=new Color(0,0,0,0);
					colors.colorMultiplier=1;
					colors.highlightedColor=new Color(1,1,1,1);
					colors.pressedColor=new Color(1,1,1,0.8f);
					buttons[i].colors=colors;
				}
				
			}
			
		}
		
	}
}
