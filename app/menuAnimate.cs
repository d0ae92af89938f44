/*
 * Switches a menu between two Animator states: each menuAnimation call flips runCloseT and replays
 * menuLeftIn from its first frame when the flag becomes true, or menuUp when it becomes false, so
 * the first call plays menuLeftIn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class menuAnimate : MonoBehaviour
{
    
    public  bool runCloseT = false;
    
    public virtual void Start ()
    {
    }
    
    public virtual void menuAnimation ()
    {
        if (runCloseT)
        {
            runCloseT = false;
            transform.GetComponent<Animator>().Play("menuUp", 0, 0f);
        }
        else
        {
            runCloseT = true;
            transform.GetComponent<Animator>().Play("menuLeftIn", 0, 0f);
        }
    }
    
    public virtual void Update ()
    {
    }
    
    public virtual void animationStop ()
    {
    }
}
