/*
 * Handles the swipe gestures of the product, body type and workout video screens, and sends
 * workout answers with a cropped photo. Gesture handlers read the shared drag offset deltaPositon,
 * scaled to a 1080-unit-wide screen. productSlide either opens product details, switches product
 * through productNextF, or pages photos through productPhotoNext. productNext rotates
 * node.productCurrentNumber, swaps in a new card and rewires its buttons through productConfirm.
 * videoSlide advances workouts and steps the quiz answer through increaseScore. ShootTextureMove
 * clamps the camera preview into shootMoveValue, which workoutGiveScore turns into a square crop
 * of takePhoto before node.submitAnswer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using System.Text.RegularExpressions;


public partial class AccountPhotoPage : MonoBehaviour {

    //產品recommendation--------------
    public virtual void productNext(string action) {
        // productMove is cleared for the whole swap and set back to true only at the end, so the
        // early return below for missing products leaves it false.
        productMove = false;

        // With no product list it reports the error, stops every coroutine on this behaviour and
        // restarts only mouseCheck.
        if (node.products == null)
        {
            errorHandle("Fail to get products");
            StopAllCoroutines();
            StartCoroutine("mouseCheck");
            return;
        }

        // The current card is the last child of product3D_Add, because each new card below is
        // parented there after the old one.
        product3D = product3D_Add.transform.GetChild(product3D_Add.transform.childCount - 1).gameObject;

        // "right" steps the index back and any other action steps it forward, both wrapping; with
        // 3 products, right from 0 gives 2 and left from 2 gives 0.
        if (action == "right")
        {

            product3D.transform.GetComponent<Animator>().Play("product3DRightOut", 0, 0); //產品定位消失
            if (node.productCurrentNumber > 0)
            {
                node.productCurrentNumber--;
            }
            else
            {
                node.productCurrentNumber = node.products.Count - 1;
            }

        }
        else
        {

            product3D.transform.GetComponent<Animator>().Play("product3DLeftOut", 0, 0); //產品定位消失
            if (node.productCurrentNumber < node.products.Count - 1)
            {
                node.productCurrentNumber++;
            }
            else
            {
                node.productCurrentNumber = 0;
            }


        }


        // Renaming the outgoing card leaves the new card as the only object named product3D.
        product3D.name = "product3D_old";
        product3D.transform.GetComponent<Animator>().enabled = true;

        // Setting transform.parent keeps the world transform, so the local scale is reset to 1 and
        // the card is placed at local depth 453 afterwards.
        GameObject addObj = Instantiate(product3DNew, new Vector3(0, 0, 0), Quaternion.identity);
        addObj.transform.parent = product3D_Add.transform;
        addObj.transform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        addObj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 453);
        addObj.name = "product3D";

        // Each new card gets its own up button listener, opening the product detail with
        // showProductDetailF(false).
        addObj.transform.Find("productGroup/upBtn").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => showProductDetailF(false));

        if (action == "right")
        {
            addObj.GetComponent<Animator>().Play("product3DRightIn", 0, 0); //產品定位出現
        }
        else
        {
            addObj.GetComponent<Animator>().Play("product3DLeftIn", 0, 0); //產品定位出現
        }


        // productNum and product3D are repointed to the new card before productNextInfo is called.
        productNum = addObj.transform.Find("productGroup/productNum").gameObject.transform.GetComponent<Text>();
        product3D = addObj;
        productNextInfo();

        // productDetail has to be set before productConfirm, which reads its body_type_array to
        // decide how CONFIRM behaves.
        node.productDetail = node.products[node.productCurrentNumber];

        productConfirm(addObj);

            // The coroutine is started by name, so it is also reachable by StopCoroutine with the
            // same string.
            StartCoroutine("productShow","nextProduct");

            productMove = true;

        

    }

    // CONFIRM on a card adds node.productDetail: through the body type picker when it has body
    // types, at once when it has none. The card the products page opens with gets it too.
    public virtual void productConfirm(GameObject card) {
        // Clearing first keeps listeners from piling up when the same card is confirmed again;
        // when body_type_array is absent the button is left with no handler at all.
        card.transform.Find("productGroup/confirmBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        if (node.productDetail.GetField("body_type_array") != null)
        {
            if (node.productDetail.GetField("body_type_array").Count > 0)
            {
                card.transform.Find("productGroup/confirmBtn").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => popSelectShow());

                // Each body type fills the id and label texts of the popup row named by its index
                // under Template/Viewport/Content.
                for (int i = 0; i < node.productDetail.GetField("body_type_array").Count; i++)
                {
                    popSelectMsg.transform.Find("Template/Viewport/Content/" + i + "/id").gameObject.transform.GetComponent<Text>().text = node.productDetail.GetField("body_type_array")[i].GetField("_id").str;
                    Debug.Log( node.productDetail.GetField("body_type_array")[i].GetField("_id").str);
                    popSelectMsg.transform.Find("Template/Viewport/Content/" + i + "/Item Label").gameObject.transform.GetComponent<Text>().text = node.productDetail.GetField("body_type_array")[i].GetField("name").str;

                }

                // Rows 0 to 3 always get a listener, each passing its 1-based position to the
                // cart, whatever the number of body types. The shared rows' listeners are replaced
                // on every card.
                for (int row = 0; row < 4; row++) popSelectMsg.transform.Find("Template/Viewport/Content/" + row).GetComponent<Button>().onClick.RemoveAllListeners();
                popSelectMsg.transform.Find("Template/Viewport/Content/" + 0 + "").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => node.addToCartF("1"));
                popSelectMsg.transform.Find("Template/Viewport/Content/" + 1 + "").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => node.addToCartF("2"));
                popSelectMsg.transform.Find("Template/Viewport/Content/" + 2 + "").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => node.addToCartF("3"));
                popSelectMsg.transform.Find("Template/Viewport/Content/" + 3 + "").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => node.addToCartF("4"));
            }
            else
            {
                // Any exception while wiring the direct add is swallowed, which leaves the button
                // without a handler.
                try
                {             

                    card.transform.Find("productGroup/confirmBtn").gameObject.transform.GetComponent<Button>().onClick.AddListener(() => node.addToCartF(""));

                }
                catch (System.Exception)
                {
                  
                }
            }
        }
    }

    /// <summary>
    /// A product whose detail list has exactly one entry has no photos to page through, so the
    /// swipe goes straight to productNextF.
    /// </summary>
    public virtual IEnumerator productPhotoNext(string action) {

        Debug.Log(">>>>>productPhotoNext");

         //決定是否使用product photo
        if(node.productDetail!=null && node.productDetail.GetField("detail") != null && node.productDetail.GetField("detail").Count==1) {

             productNextF(action);
             yield break;
        }

        if (action=="left") {
            // Left shows productTexture[0] in productImg2 and productTexture[1] in productImg1;
            // right, below, uses slots 2 and 0.
            productPhotoAdd.GetComponent<Animator>().Play("productAnim0", 0, 0); //產品定位出現


            productImg2.texture = productTexture[0];
            productImg1.texture = productTexture[1];


            if(productTexture[0] != null)
            {
                
                // The longer side is fitted to productWidth with the aspect ratio kept; a 600x800
                // texture with productWidth 900 becomes 675x900.
                if (productTexture[0].width <= productTexture[0].height)
                {
                    productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(productTexture[0].width * 1.0f / productTexture[0].height * 1.0f * productWidth, productWidth);
                }
                else
                {
                    productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, productTexture[0].height * 1.0f / productTexture[0].width * 1.0f * productWidth);
                }

            }


            if (productTexture[1] != null)
            {
                if (productTexture[1].width <= productTexture[1].height)
                {
                    productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(productTexture[1].width * 1.0f / productTexture[1].height * 1.0f * productWidth, productWidth);
                }
                else
                {
                    productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, productTexture[1].height * 1.0f / productTexture[1].width * 1.0f * productWidth);
                }
            }



            // The photo index rises to Count - 1; a left swipe on the last photo switches product
            // through productNextF instead and skips the dots.
            if (productPhotoNumber < (node.productDetail.GetField("detail").Count - 1))
            {
                productPhotoNumber++;
            }
            else
            {
                productNextF(action);
                yield break;
            }

            // A short pause comes before productShow("next") runs.
            yield return new WaitForSeconds(0.05f);

            StartCoroutine("productShow", "next");
            

        } else {
            // Same steps as the left branch, but the index moves down and a right swipe on photo 0
            // switches product.
            productPhotoAdd.GetComponent<Animator>().Play("productAnim", 0, 0); //產品定位出現


            productImg2.texture = productTexture[2];
            productImg1.texture = productTexture[0];

            if (productTexture[2] != null)
            {
                if (productTexture[2].width <= productTexture[2].height)
                {
                    productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(productTexture[2].width * 1.0f / productTexture[2].height * 1.0f * productWidth, productWidth);
                }
                else
                {
                    productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, productTexture[2].height * 1.0f / productTexture[2].width * 1.0f * productWidth);
                }
            }


            if (productTexture[0] != null)
            {
                if (productTexture[0].width <= productTexture[0].height)
                {
                    productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(productTexture[0].width * 1.0f / productTexture[0].height * 1.0f * productWidth, productWidth);
                }
                else
                {
                    productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, productTexture[0].height * 1.0f / productTexture[0].width * 1.0f * productWidth);
                }
            }



            // At index 0 there is no earlier photo, so productNextF takes the swipe and the dot
            // row is not rebuilt.
            if (productPhotoNumber > 0)
            {
                productPhotoNumber--;
            }
            else
            {
                productNextF(action);
                yield break;
            }

            yield return new WaitForSeconds(0.05f);

            StartCoroutine("productShow", "next");


        }

        // The dot row marks the current photo filled and the rest hollow; 4 photos at index 1 give
        // ○●○○.
        productCircleText.text = "";
        if (node.productDetail.GetField("detail")) { 
            for (int i = 0; i < node.productDetail.GetField("detail").Count; i++)
            {
                if (i == productPhotoNumber)
                {
                    if (node.productDetail.GetField("detail").Count > 0)
                        productCircleText.text = productCircleText.text + "●";
                }
                else
                {
                    productCircleText.text = productCircleText.text + "○";
                }
            }
        } else
            productCircleText.text = "";
    }

    

    public virtual void productSlide() {


        // Gestures are ignored unless the product menu is active.
        if (menuC[connectNode.ID_PRODUCT].active)
        {


            // A vertical swipe is either a Mouse Y axis beyond ±2 or a drag beyond ±1.5
            // screen-scaled units; on a 1440-wide screen that is ±2 pixels.
            if (Input.GetAxis("Mouse Y") > 2 || Input.GetAxis("Mouse Y") < -2 || deltaPositon.y > 1.5f * Screen.width/1080.0f || deltaPositon.y < -1.5f * Screen.width / 1080.0f)
            {

                // It counts only when the sideways drift stays within ±12 scaled units; then the
                // product panel click runs and details open.
                if (deltaPositon.x < 12 * Screen.width / 1080.0f && deltaPositon.x > -12 * Screen.width / 1080.0f)
                {

                    // If productGroup/click is missing, GetComponent on the null result throws;
                    // the catch lets the gesture fall through to the sideways checks.
                    try
                    {
                        GameObject product3D = GameObject.Find("product3D");                        
                        GameObject.Find("productGroup/click").GetComponent<ProductPanel>().clickProduct();
                        showProductDetailF(false);
                        print("up");
                        return;
                    }
                    catch (System.Exception)
                    {
                        
                    }
                }
            }

            Debug.Log("sliding:" + Input.GetAxis("Mouse X")+ deltaPositon.x);

            //Mobile
            if (deltaPositon.x > 5 * Screen.width / 1080.0f) {

                  // Sideways swipes count only with nothing selected or with the click or
                  // videoBtnDect object selected, and only while the product content panel is
                  // closed.
                  if (EventSystem.current.currentSelectedGameObject == null || EventSystem.current.currentSelectedGameObject.name == "click" || EventSystem.current.currentSelectedGameObject.name == "videoBtnDect") {
                      if (!productContentShow)
                      {

                          // Touches in the bottom 33.5% of the screen switch product; higher
                          // touches page through the photos of the same product.
                          if (Input.mousePosition.y < Screen.height * 0.335f)
                          {//近頁底
                              productNextF("right");
                          }
                          else
                          {
                              StartCoroutine(productPhotoNext("right"));
                          }
                      }
                }
            
            }
            
            // Mirror of the right swipe with a -5 scaled-unit threshold.
            if (deltaPositon.x < -5 * Screen.width / 1080.0f) {//往左

         
                  if (EventSystem.current.currentSelectedGameObject == null || EventSystem.current.currentSelectedGameObject.name == "click" || EventSystem.current.currentSelectedGameObject.name == "videoBtnDect") {
                      if (!productContentShow)
                      {         
                          if (Input.mousePosition.y < Screen.height * 0.335f) {//近頁底

                              productNextF("left");
                          }
                          else
                          {
                              StartCoroutine(productPhotoNext("left"));
                          }
                      }
                }

            
            }

            // productText shows the raw mouse axis values of this frame.
            productText.text = "X:" + (Input.GetAxis("Mouse X") * 1.0f) + " Y:" + (Input.GetAxis("Mouse Y") * 1.0f);

        }
        
    }



    public virtual void bodyTypeSlide() {        

            // A left swipe raises currentBodyType and a right swipe lowers it, wrapping over 0 to
            // 3; left from 3 gives 0 and right from 0 gives 3.
            if (deltaPositon.x < -5 * Screen.width / 1080.0f)
            {//往左 
                currentBodyType++;
                if (currentBodyType > 3)
                    currentBodyType = 0;
                bodyTypeChange(currentBodyType);

            }

            if (deltaPositon.x > 5 * Screen.width / 1080.0f)
            {

                currentBodyType--;
                if (currentBodyType < 0)
                    currentBodyType = 3;
                bodyTypeChange(currentBodyType);

            }

      

    }


    /// <summary>
    /// Plays only the outgoing animation of the video panel: workOutVideoOut0 for "left" and
    /// workOutVideoOut for anything else.
    /// </summary>
    public virtual void videoPhotoNext(string action) {
        
    
        if(action=="left")
           workoutsVideoAdd.GetComponent<Animator>().Play("workOutVideoOut0", 0, 0); 
       else
           workoutsVideoAdd.GetComponent<Animator>().Play("workOutVideoOut", 0, 0); 

       
    }



    public virtual void videoSlide() {        


        // node.getUrl is started on every call, whether or not the drag passes a threshold.
        StartCoroutine(node.getUrl());


        Debug.Log("sliding:" + Input.GetAxis("Mouse X"));

        // The video screen uses a lower threshold of ±2.5 scaled units, and a wider set of
        // selected objects that still let a swipe through.
        if (deltaPositon.x > 2.5f * Screen.width / 1080.0f)
        {
            if (EventSystem.current.currentSelectedGameObject == null || EventSystem.current.currentSelectedGameObject.name == "click" || EventSystem.current.currentSelectedGameObject.name == "cover" || EventSystem.current.currentSelectedGameObject.name == "workoutVideo1" || EventSystem.current.currentSelectedGameObject.name == "workoutVideo2") {

                // While workouts can be used, a swipe advances only when workoutDownState is 0;
                // otherwise the swipe plays the video.
                if (workoutCanUse)
                {
                    if (workoutDownState == 0) { //未做完
                        videoPhotoNext("right");
                        StartCoroutine(workoutNext("right"));
                    }
                }
                else
                {
                    playVideoF();
                }


                // While the score text is visible, the same swipe also steps the answer: right
                // goes forward and left goes back.
                if (workoutScore.gameObject.active)
                    increaseScore("+");
                
            }
        }

        if (deltaPositon.x < -2.5f * Screen.width / 1080.0f)
        {//往左 
            if (EventSystem.current.currentSelectedGameObject == null || EventSystem.current.currentSelectedGameObject.name == "click" || EventSystem.current.currentSelectedGameObject.name == "cover" || EventSystem.current.currentSelectedGameObject.name == "workoutVideo1" || EventSystem.current.currentSelectedGameObject.name == "workoutVideo2") {

                if (workoutCanUse)
                {
                    if (workoutDownState == 0)
                    { //未做完

                        videoPhotoNext("left");
                        StartCoroutine(workoutNext("left"));

                       
                    }
                }
                else
                {
                    playVideoF();
                }
            
                if (workoutScore.gameObject.active)
                    increaseScore("-");
            
            }
        }

        // workoutID is refreshed from the workout at index workoutDay after every swipe.
        if (node.workouts != null)
        {
            if (node.workouts.GetField("workout") != null)
            {
                workoutID = node.workouts.GetField("workout")[workoutDay].GetField("_id").str;
                Debug.Log("workoutID: " + workoutID + "workoutDay:" + workoutDay);
            }

        }

            

        
    }
    public virtual void statusBarChange(bool state) {

    }


    public virtual void increaseScore(string change)
    {

        // Any missing level of quiz data shows the no-internet popup and leaves the score
        // unchanged.
        if(node.quiz == null || node.quiz.GetField("quiz")==null || node.quiz.GetField("quiz").GetField("answer") == null)
            popUpHandle(languageChange.noInternet);
        else if (change == "+")
        {
            // Stepping up wraps from the last answer back to 0; with 5 answers, + at 4 gives 0.
            if (workoutScoreValue < node.quiz.GetField("quiz").GetField("answer").Count - 1)
            {
                workoutScoreValue++;
                // Regex.Unescape turns backslash escapes stored in the answer text into real
                // characters before display.
                workoutScore.text = Regex.Unescape(node.quiz.GetField("quiz").GetField("answer")[workoutScoreValue].str);
            }
            else
            {
                workoutScoreValue = 0;
                workoutScore.text = Regex.Unescape(node.quiz.GetField("quiz").GetField("answer")[workoutScoreValue].str);
            }
        }
        else
        {
            // Stepping down wraps from 0 back to the last answer.
            if (workoutScoreValue > 0)
            {
                workoutScoreValue--;
                workoutScore.text = Regex.Unescape(node.quiz.GetField("quiz").GetField("answer")[workoutScoreValue].str);
            }
            else
            {
                workoutScoreValue = node.quiz.GetField("quiz").GetField("answer").Count - 1;
                workoutScore.text = Regex.Unescape(node.quiz.GetField("quiz").GetField("answer")[workoutScoreValue].str);
            }

        }
    }



    /// <summary>
    /// Moves the camera preview by the vertical drag and clamps it, so the preview cannot slide
    /// past the edge of the crop.
    /// </summary>
    public virtual void ShootTextureMove()
    {
        //做移動效果

        

        webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, webCamUI.transform.localPosition.y+ deltaPositon.y, webCamUI.transform.localPosition.z);


        // For camera shots the bound is half the difference between the long and short sides of
        // takePhoto; a 1920x1080 photo allows ±420.
        if (node.uploadFormAlbumT == false) //正常和自拍
        {
            if (takePhoto.width > takePhoto.height)
            {

                if (webCamUI.transform.localPosition.y >= (takePhoto.width - takePhoto.height) / 2)
                {
                    webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, (takePhoto.width - takePhoto.height) / 2, webCamUI.transform.localPosition.z);
                }
                if (webCamUI.transform.localPosition.y <= (takePhoto.width - takePhoto.height) / 2 * -1)
                {
                    webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, (takePhoto.width - takePhoto.height) / 2 * -1, webCamUI.transform.localPosition.z);
                }
            }
            else
            {
                if (webCamUI.transform.localPosition.y >= (takePhoto.height - takePhoto.width) / 2)
                {
                    webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, (takePhoto.height - takePhoto.width) / 2, webCamUI.transform.localPosition.z);
                }
                if (webCamUI.transform.localPosition.y <= (takePhoto.height - takePhoto.width) / 2 * -1)
                {
                    webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, (takePhoto.height - takePhoto.width) / 2 * -1, webCamUI.transform.localPosition.z);
                }
            }
        }
        else
        {
            // For album photos in portrait the bound comes from the preview's own size; landscape
            // album photos are held at 0.
            if (takePhoto.height > takePhoto.width)//若為相簿的話
            {

                if (webCamUI.transform.localPosition.y >= ((webCamUI.GetComponent<RectTransform>().sizeDelta.y - webCamUI.GetComponent<RectTransform>().sizeDelta.x) / 2))
                {
                    webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, ((webCamUI.GetComponent<RectTransform>().sizeDelta.y - webCamUI.GetComponent<RectTransform>().sizeDelta.x) / 2), webCamUI.transform.localPosition.z);
                }
                if (webCamUI.transform.localPosition.y <= ((webCamUI.GetComponent<RectTransform>().sizeDelta.y - webCamUI.GetComponent<RectTransform>().sizeDelta.x) / 2 * -1))
                {
                    webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, ((webCamUI.GetComponent<RectTransform>().sizeDelta.y - webCamUI.GetComponent<RectTransform>().sizeDelta.x) / 2 * -1), webCamUI.transform.localPosition.z);
                }
            }
            else
            {
                webCamUI.transform.localPosition = new Vector3(webCamUI.transform.localPosition.x, 0, webCamUI.transform.localPosition.z);
            }
        }

        // The offset is stored negated and truncated to an int for the crop in workoutGiveScore.
        shootMoveValue = ((int)(webCamUI.transform.localPosition.y * -1));
        if (node.uploadFormAlbumT)
            shootMoveValue = ((int)(webCamUI.transform.localPosition.y * -1));

    }


    /// <summary>
    /// Starts workoutGiveScore as a coroutine so it can be wired to a plain callback.
    /// </summary>
    public virtual void workoutGiveScoreF()
    {
        StartCoroutine(workoutGiveScore());
    }
    /// <summary>
    /// workoutID is refreshed before anything else, so the answer goes to the workout at
    /// workoutDay.
    /// </summary>
    public virtual IEnumerator workoutGiveScore()
    {
        if (node.workouts != null)
        {
            if (node.workouts.GetField("workout") != null)
            {
                workoutID = node.workouts.GetField("workout")[this.workoutDay].GetField("_id").str;
                Debug.Log("workoutID: " + workoutID + "workoutDay:" + this.workoutDay);
            }

        }


        // photoImg copies the preview's texture, position, rotation, scale and size, so the still
        // shows the same framing the user set.
        photoImg.GetComponent<RawImage>().texture = webCamUI.GetComponent<RawImage>().texture;

        photoImg.gameObject.transform.localPosition = webCamUI.gameObject.transform.localPosition;
        photoImg.gameObject.transform.localEulerAngles = webCamUI.gameObject.transform.localEulerAngles;
        photoImg.gameObject.transform.localScale = webCamUI.gameObject.transform.localScale;
        photoImg.gameObject.GetComponent<RectTransform>().sizeDelta = webCamUI.gameObject.GetComponent<RectTransform>().sizeDelta;
        Debug.Log((takePhoto.width - takePhoto.height) / 2);

        // The crop is a square with the side of the short edge, taken around the center and
        // shifted by the stored offset.
        if (takePhoto.width > takePhoto.height)
        {

            newPhoto = new Texture2D(takePhoto.height, takePhoto.height, TextureFormat.RGB24, false);
            // The offset is rescaled from 1080 units to pixels and overwrites shootMoveValue; for
            // 1920x1080 and offset 100, the crop starts at x = 420 + 100 = 520.
            shootMoveValue = (shootMoveValue * takePhoto.height) / 1080;
            newPhoto.SetPixels(takePhoto.GetPixels((int)((takePhoto.width - takePhoto.height) / 2 + Mathf.Ceil(shootMoveValue * 1.0f)), 0, takePhoto.height, takePhoto.height));
            Debug.Log(">>>>>>>>>>>>>>GiveScore" + ((takePhoto.width - takePhoto.height) / 2));
        }
        else
        {

            // For portrait photos the shift is along y; for 1080x1920 and offset -200, the crop
            // starts at y = 420 - 200 = 220.
            newPhoto = new Texture2D(takePhoto.width, takePhoto.width, TextureFormat.RGB24, false);
            shootMoveValue = (shootMoveValue * takePhoto.width) / 1080;
            newPhoto.SetPixels(takePhoto.GetPixels(0, (int)((takePhoto.height - takePhoto.width) / 2 + Mathf.Ceil(shootMoveValue * 1.0f)), takePhoto.width, takePhoto.width));
            Debug.Log(">>>>>>>>>>>>>>GiveScore" + ((takePhoto.width - takePhoto.height) / 2));
        }


        // Apply commits the copied pixels to the texture before it is encoded to JPG bytes.
        newPhoto.Apply();

        workoutImage = newPhoto.EncodeToJPG();


        // After a one-second pause the answer index, the workout id and the photo bytes are sent,
        // with empty waist and weight.
        yield return new WaitForSeconds(1);


         yield return StartCoroutine(node.submitAnswer(workoutScoreValue.ToString(), workoutID, workoutImage, "", ""));


        // The workout is marked done and finishWorkout is started only after the submission
        // coroutine has finished.
        workoutDownChange(1);
        StartCoroutine("finishWorkout");


    }


    /// <summary>
    /// Marks the workout done, then hides the preview move handle and shows the blocking overlay.
    /// </summary>
    public virtual void workouGiveSuccess()
    {

        workoutDownChange(1);
        webCamUIClickMove.SetActive(false);
        webCamUIClickBlock.SetActive(true);
    }

    /// <summary>
    /// Weight variant of the submission: it sends no score and no photo, only the waist and weight
    /// text fields, for the same workoutID lookup.
    /// </summary>
    public virtual IEnumerator workoutGiveScoreWeight()
    {
        if (node.workouts != null)
        {
            if (node.workouts.GetField("workout") != null)
            {
                workoutID = node.workouts.GetField("workout")[this.workoutDay].GetField("_id").str;
                Debug.Log("workoutID: " + workoutID + "workoutDay:" + this.workoutDay);
            }

        }


        yield return StartCoroutine(node.submitAnswer(null, workoutID, null, this.waistInput.text, this.weightInput.text));


        // As in workoutGiveScore, completion and finishWorkout follow the submission coroutine.
        workoutDownChange(1);
        StartCoroutine("finishWorkout");


    }


}
