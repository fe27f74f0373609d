/*
 * Makes this GUIText shadow its parent GUIText each frame, copying its text and size and deriving
 * its alpha from the parent's.
 */
using UnityEngine;

public class ShadowUpdateScript : MonoBehaviour
{
    private Color colorUpdate;

    private Color shadowColor;

    private float inverseParentAlpha = 1f;

    void Start()
    {
        colorUpdate = this.GetComponent<GUIText>().color;
        shadowColor = this.GetComponent<GUIText>().color;
    }

    void Update()
    {
        this.GetComponent<GUIText>().text = this.transform.parent.GetComponent<GUIText>().text;
        this.GetComponent<GUIText>().fontSize = this.transform.parent.GetComponent<GUIText>().fontSize;
        inverseParentAlpha = 1f / this.transform.parent.GetComponent<GUIText>().color.a;
        // Dividing by the inverse multiplies by parent alpha again: parent 0.5 and a starting
        // alpha of 0.8 give 0.5 × 0.8 / 2 = 0.2.
        colorUpdate.a = this.transform.parent.GetComponent<GUIText>().color.a * shadowColor.a / inverseParentAlpha;
        this.GetComponent<GUIText>().color = colorUpdate;
    }
}
