/*
 * Empty component whose Start and Update callbacks do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class NewBehaviourScript : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
