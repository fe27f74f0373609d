/*
 * Button handlers that each load one named scene: main menu, time attack, or free roam through a
 * loading scene.
 */
using UnityEngine;

public class Back : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void back()
    {
        Application.LoadLevel("MainMenu");
    }

    public void timeattack()
    {
        Application.LoadLevel("EmptyScene");
    }

    public void freeroam()
    {
        Application.LoadLevel("Loading");
    }
}
