/*
 * Makes a clickable scene object that turns red while the mouse is over it and white after, and
 * that on click either quits or loads build index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuControl : MonoBehaviour
{
    public bool isQuit;

    public virtual void OnMouseEnter() => this.GetComponent<Renderer>().material.color = Color.red;

    public virtual void OnMouseExit() => this.GetComponent<Renderer>().material.color = Color.white;

    public virtual void OnMouseDown()
    {
        if (this.isQuit)
            Application.Quit();
        else
            Application.LoadLevel(1);
    }
}
