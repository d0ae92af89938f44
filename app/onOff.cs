/*
 * Toggles IsNotiOn, which starts true, and mirrors it into the Animator's notiState flag. Turning
 * on shows billingCover and clears the first three billingInfo fields, so the array needs at least
 * three entries. Turning off hides the cover.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class onOff : MonoBehaviour
{
    
    public  bool IsNotiOn;
    
    public  GameObject billingCover;
    
    public  InputField[] billingInfo;
    
    public onOff()
    {
        IsNotiOn = true;
    }
    
    public virtual void switchT()
    {
        (this.IsNotiOn) = (!this.IsNotiOn);
        transform.GetComponent<Animator>().SetBool("notiState", IsNotiOn);
        if (IsNotiOn)
        {
            billingCover.SetActive(true);
            billingInfo[0].text = string.Empty;
            billingInfo[1].text = string.Empty;
            billingInfo[2].text = string.Empty;
        }
        else
            billingCover.SetActive(false);
    }
}
