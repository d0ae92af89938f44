/*
 * Pages a row of 1080-wide children horizontally. When not pressed, it eases x toward targetPos,
 * and it snaps to a neighbouring page after a drag past half a page or a release whose
 * game.deltaPositon.x goes beyond 10. While dragging, it pushes the panel back in z.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class newSlide : MonoBehaviour
{
    
    public  int slideWidth = 0;
    
    public  int currentPosition = 0;
    
    public  int pastPosition = 0;
    
    public  float speed = 0;
    
    public  Transform target;
    
    public  int targetPos = 0;
    
    public  AccountPhotoPage game;
    
    public newSlide()
    {
        slideWidth = 1080;
        speed = 0.2f;
    }
    
    public virtual void Update ()
    {
        if (transform.localPosition.x != targetPos && !Input.GetMouseButton(0))
        {
            currentPosition = (int)transform.localPosition.x;
            var x = Mathf.Lerp(transform.localPosition.x, targetPos, speed);
            var position = transform.localPosition;
            position.x = x;
            transform.localPosition = position;
            pastPosition = currentPosition;
            // targetPos is kept between 0 and the last page's offset; with 3 children that range
            // is -2160 to 0.
            if (targetPos > 0)
                targetPos = 0;
            if (targetPos < -1080 * (transform.childCount - 1))
                targetPos = -1080 * (transform.childCount - 1);
        }
        else
        {
            // While held or settled, being more than 540 past the target moves it one page: with
            // target 0 and x = -600, target becomes -1080.
            if (!(transform.localPosition.x <= -1080 * (transform.childCount - 1)))
                if (!(transform.localPosition.x >= targetPos - 540))
                    targetPos -= 1080;
            if (!(transform.localPosition.x >= 0))
                if (!(transform.localPosition.x <= targetPos + 540))
                    targetPos += 1080;
        }
        // Depth eases back to 0 once released, and toward 400 while held with a nonzero horizontal
        // delta.
        if (transform.localPosition.z != 0 && !Input.GetMouseButton(0))
        {
            var z = Mathf.Lerp(transform.localPosition.z, 0f, speed);
            var position = transform.localPosition;
            position.z = z;
            transform.localPosition = position;
        }
        else if (this.game.deltaPositon.x != 0)
        {
            var w = Mathf.Lerp(transform.localPosition.z, 400f, speed);
            var position = transform.localPosition;
            position.z = w;
            transform.localPosition = position;
        }
        // On release, a delta below -10 advances a page and one above 10 goes back, unless the
        // panel is already at that end.
        if (Input.GetMouseButtonUp(0))
        {
            if (!(transform.localPosition.x <= -1080 * (transform.childCount - 1)))
                if (!(this.game.deltaPositon.x >= -10))
                    targetPos -= 1080;
            if (!(transform.localPosition.x >= 0))
                if (!(this.game.deltaPositon.x <= 10))
                    targetPos += 1080;
        }
    }
}
