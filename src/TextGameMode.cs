using UnityEngine;

// Marks the Text that announces infections.
public class TextGameMode : MonoBehaviour {
}
