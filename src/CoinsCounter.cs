using UnityEngine;

public class CoinsCounter : MonoBehaviour
{
    UnityEngine.UI.Text text;
    float delay;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<UnityEngine.UI.Text>();
    }
	
    // Update is called once per frame
    void Update()
    {
        delay += Time.deltaTime;

        if (delay > 0.5f)
        {
            // Unset keys read as 0, so 40 earned + 100 bought - 30 spent shows 110.
            text.text = string.Empty + (PlayerPrefs.GetInt("Slevel", 0) + PlayerPrefs.GetInt("PurchasedCoins", 0) - PlayerPrefs.GetInt("coinsSpend", 0));
            delay = 0.0f;
        }
    }
}
