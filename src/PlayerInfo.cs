using UnityEngine;

public class PlayerInfo : MonoBehaviour {

	public UnityEngine.UI.Text nameText;
}
