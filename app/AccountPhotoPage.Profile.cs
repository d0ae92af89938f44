/*
 * Builds the account profile screen and handles its smaller actions: viewing workout photos,
 * choosing a body type, sharing a coupon link and submitting weight. profileShow fetches the
 * profile, orders and workout history through node coroutines, then stacks the cart, workout and
 * order panels vertically in 560-unit steps and sizes the scroll content to fit. It then fills the
 * cart and workout strips with thumbnails, loading one at a time. Each workout thumbnail carries
 * its image link as its GameObject name. showWorkoutPhoto and showWorkoutPhotoF read that name
 * back from the selected object, so renaming those buttons changes which photo opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class AccountPhotoPage : MonoBehaviour{

	/// <summary>
	/// Coroutine; each fetch is awaited before the next starts, so node.cart, node.orders and
	/// node.workoutHistory are read only after all three requests have finished.
	/// </summary>
	public IEnumerator profileShow(){
		profileShowStart = true;
		// Two cursors start at the same offset: sectionHeight lays out the panels before the
		// thumbnails load, and sectionHeight2 repositions the cart and workout panels again
		// afterwards.
		int sectionHeight = -1068;
		int sectionHeight2 = -1068;
		string link = null;
		yield return StartCoroutine( node.getUserProfile());
		yield return StartCoroutine( node.getOrder());
		yield return StartCoroutine( node.getWorkoutHistory());
		// A non-empty list takes the current slot and moves the cursor down 560; with both lists
		// filled the cursor ends at -1068-560-560 = -2188, where the order panel is placed.
		if(node.cart.GetField("cart") != null && node.cart.GetField("cart").Count>0){
			smallCartP.GetComponent<RectTransform>().anchoredPosition = new Vector2(smallCartP.GetComponent<RectTransform>().anchoredPosition.x,sectionHeight);
			sectionHeight -= 560;
		}

		if(node.workoutHistory.GetField("workout") != null && node.workoutHistory.GetField("workout").Count>0){
			smallWorkP.GetComponent<RectTransform>().anchoredPosition = new Vector2(smallWorkP.GetComponent<RectTransform>().anchoredPosition.x,sectionHeight);
			sectionHeight -= 560;
		}
		// Old order rows are destroyed first so repeated calls do not stack duplicates.
		foreach(Transform child in  myOrderP.transform.Find("orders").transform){
			Destroy(child.gameObject);
		}
		if(node.orders != null && node.orders.GetField("order") != null && node.orders.GetField("order").Count>0){
			myOrderP.SetActive(true);
			for(int i =0;i<node.orders.GetField("order").Count;i++){
				GameObject tempOrder = Instantiate(orderProfile, new Vector3 (0, 0,0), Quaternion.identity);
				tempOrder.transform.parent = myOrderP.transform.Find("orders").transform;
				tempOrder.transform.localScale = new Vector3 (1, 1, 1);
				// Rows are spaced 213 units apart: row 0 at y=0, row 2 at y=-426.
				tempOrder.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (0, 0-(213*i), 0);
				string idCode = node.orders.GetField("order")[i].GetField("_id").str;
				// Only the last six characters of the id are shown.
				tempOrder.transform.Find("id").GetComponent<Text>().text = "ID: #"+idCode.Substring(idCode.Length - 6);
				tempOrder.transform.Find("date").GetComponent<Text>().text = node.orders.GetField("order")[i].GetField("created_at").str;
				tempOrder.transform.Find("price").GetComponent<Text>().text = "$"+node.orders.GetField("order")[i].GetField("total_amount").n.ToString ("0.00");
				// Both listeners run on a click, in the order added: the detail view is built
				// before showContent switches to it.
				tempOrder.transform.GetComponent<Button>().onClick.AddListener(delegate() {orderDetailScript.createOrderDetailsF();});
				tempOrder.transform.GetComponent<Button>().onClick.AddListener(delegate() {showContent (connectNode.ID_ORDER_DETAIL);});
				tempOrder.SetActive(true);
			}
			myOrderP.GetComponent<RectTransform>().anchoredPosition = new Vector2(myOrderP.GetComponent<RectTransform>().anchoredPosition.x,sectionHeight);
		}else{
			myOrderP.SetActive(false);
		}

		// Strip width is 372 per cart item, and 0 when the cart field is absent.
		smallCartContent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(372*(node.cart.GetField("cart")?.Count ?? 0), smallCartContent.transform.GetComponent<RectTransform>().sizeDelta.y);
		// The panel is hidden only when the list exists and is empty; a missing field leaves it
		// shown.
		if(node.workoutHistory.GetField("workout") !=null && node.workoutHistory.GetField("workout").Count ==0){
			smallWorkP.SetActive(false);
		}else{
			smallWorkP.SetActive(true);
		}
		if(node.cart.GetField("cart") != null && node.cart.GetField("cart").Count == 0){
			smallCartP.SetActive(false);
		}else{
			smallCartP.SetActive(true);
		}
		meContent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(meContent.transform.GetComponent<RectTransform>().sizeDelta.x,sectionHeight*-1);
		if(node.orders !=null && node.orders.GetField("order") != null){
			// With orders present the height adds 200 plus 213 per row, e.g. a cursor of -2188 and
			// 3 orders gives 2188+200+639 = 3027.
			meContent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(meContent.transform.GetComponent<RectTransform>().sizeDelta.x,sectionHeight*-1+200+213*node.orders.GetField("order").Count);
			if(node.orders.GetField("order").Count == 0){
				orderProfile.SetActive(false);
			}else{
				orderProfile.SetActive(true);
			}
		}else{
			orderProfile.SetActive(false);
		}
		// The flag is cleared before the thumbnails load, so the rest of this coroutine still runs
		// while it reads false.
		profileShowStart = false;
		foreach(Transform child in  smallCartContent.transform){
			Destroy(child.gameObject);
		}
		smallCartContent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(372*(node.cart.GetField("cart")?.Count ?? 0), smallCartContent.transform.GetComponent<RectTransform>().sizeDelta.y);
		if(node.cart.GetField("cart") != null && node.cart.GetField("cart").Count>0){
			for(int i = 0 ;i <node.cart.GetField("cart").Count; i++){
				link = node._Url + node.cart.GetField("cart")[i].GetField("thumbnail").str;
				GameObject tempCart = Instantiate(smallCart, new Vector3 (0, 0,0), Quaternion.identity);
				tempCart.transform.parent = smallCartContent.transform;
				tempCart.transform.Find("cart/smallCartImg").GetComponent<Button>().onClick.AddListener(delegate() {node.getCartF();});
				tempCart.transform.Find("cart/smallCartImg").GetComponent<Button>().onClick.AddListener(delegate() {hideProductDetail();});
				tempCart.transform.localScale = new Vector3 (1, 1, 1);
				// Thumbnails sit 372 apart starting at x=181, so item 2 is at x=925, matching the
				// strip width above.
				tempCart.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (181+(372*i),-202,0);
				// Each image is awaited, so thumbnails appear one by one and the panel
				// repositioning below waits for the last one.
				yield return StartCoroutine(	loadTexture(cloudinaryCMYKSmall, node.cart.GetField("cart")[i].GetField("thumbnail").str, "load",  tempCart.transform.Find("cart/smallCartImg").gameObject , 350));
			}
			smallCartP.transform.localPosition = new Vector3(smallCartP.transform.localPosition.x, sectionHeight2, smallCartP.transform.localPosition.z);
			sectionHeight2-=560;
		}

		foreach(Transform child in  smallWorkContent.transform){
			Destroy(child.gameObject);
		}
		smallWorkContent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(372*(node.workoutHistory.GetField("workout")?.Count ?? 0), smallWorkContent.transform.GetComponent<RectTransform>().sizeDelta.y);
		if(node.workoutHistory.GetField("workout") != null && node.workoutHistory.GetField("workout").Count>0){
			for(int i = 0 ;i <node.workoutHistory.GetField("workout").Count; i++){
				link = node.workoutHistory.GetField("workout")[i].GetField("image").str;
				// Workout entries reuse the cart thumbnail prefab, so they share its
				// "cart/smallCartImg" child path.
				GameObject tempWorkH = Instantiate(smallCart, new Vector3 (0, 0,0), Quaternion.identity);
				tempWorkH.transform.parent = smallWorkContent.transform;
				tempWorkH.transform.localScale = new Vector3 (1, 1, 1);
				tempWorkH.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (181+(372*i),-202,0);
				yield return StartCoroutine(	loadTexture(cloudinaryCMYKSmall + "profileWorkout", link, "load",  tempWorkH.transform.Find("cart/smallCartImg").gameObject , 350));
                tempWorkH.transform.Find("cart/smallCartImg").GetComponent<Button>().onClick.AddListener(delegate () { showWorkoutPhoto(); });

                Debug.Log(link);

                // The button is renamed to its image link with backslashes stripped;
                // showWorkoutPhotoF later uses this name as the image to load.
                tempWorkH.transform.Find("cart/smallCartImg").name =  (link.Replace("\\",string.Empty));


            }
			smallWorkP.GetComponent<RectTransform>().anchoredPosition = new Vector2(smallWorkP.GetComponent<RectTransform>().anchoredPosition.x, sectionHeight2);
			sectionHeight2-=560;
		}
      
    }


    /// <summary>
    /// Expects to be called from a thumbnail click, since the coroutine reads
    /// EventSystem.current.currentSelectedGameObject.
    /// </summary>
    public void showWorkoutPhoto() {
        
        // StartCoroutine runs the coroutine up to its first yield before returning, so the popup
        // is already active and the load started when loadedImageOne is released.
        StartCoroutine("showWorkoutPhotoF");
        if(loadedImageOne !=null)
        Destroy(loadedImageOne);
        loadedImageOne = null;
    }

    public IEnumerator showWorkoutPhotoF() {
        popUpPhoto.SetActive(true);
        // The full image is loaded into the popup's "warn" RawImage at size 1080. That texture is
        // then shared with workoutPhotoR rather than loaded twice.
        yield return StartCoroutine(loadTextureOneTime(EventSystem.current.currentSelectedGameObject.name, popUpPhoto.transform.Find("warn").gameObject, 1080));
        workoutPhotoR.GetComponent<RawImage>().texture =  popUpPhoto.transform.Find("warn").GetComponent<RawImage>().texture;
        workoutPhotoR.SetActive(true);
    }

    /// <summary>
    /// Hides both photo views and releases loadedImageOne, mirroring the cleanup in
    /// showWorkoutPhoto.
    /// </summary>
    public void closeWorkoutPhoto() {
        popUpPhoto.SetActive(false);
        workoutPhotoR.SetActive(false);
        if (loadedImageOne != null)
            Destroy(loadedImageOne);
        loadedImageOne = null;
    }
    
    /// <summary>
    /// Fills the localized title and description, then selects type 0 as the default.
    /// </summary>
    public void bodyTypeF() {
        bodyTypeContent.transform.Find("title").GetComponent<Text>().text = languageChange.bodyTypeTitle;
        bodyTypeContent.transform.Find("descript").GetComponent<Text>().text = languageChange.bodyTypeContent;
        bodyTypeChange(0);
    }

    /// <summary>
    /// num indexes bodyTypeTexture and selects one of four buttons: 0=T1, 1=T2, 2=S1, 3=S2.
    /// </summary>
    public void bodyTypeChange(int num) {
        currentBodyType = num;
        bodyTypeContent.transform.Find("banner").GetComponent<RawImage>().texture = bodyTypeTexture[num];
        // All buttons are reset to white first, so only the chosen one keeps the 0.95 grey tint. A
        // num outside 0–3 matches no case, leaving every button white and the type description
        // unchanged.
        bodyTypeContent.transform.Find("T1Btn").GetComponent<RawImage>().color = new Color(1,1,1,1);
        bodyTypeContent.transform.Find("T2Btn").GetComponent<RawImage>().color = new Color(1,1,1,1);
        bodyTypeContent.transform.Find("S1Btn").GetComponent<RawImage>().color = new Color(1,1,1,1);
        bodyTypeContent.transform.Find("S2Btn").GetComponent<RawImage>().color = new Color(1,1,1,1);
        switch (num) {
            case 0:
                bodyTypeContent.transform.Find("T1Btn").GetComponent<RawImage>().color = new Color(0.95f, 0.95f, 0.95f, 1.0f);
                bodyTypeContent.transform.Find("descriptTyoe").GetComponent<Text>().text = languageChange.t1Content;
                break;
            case 1:
                bodyTypeContent.transform.Find("T2Btn").GetComponent<RawImage>().color = new Color(0.95f, 0.95f, 0.95f, 1.0f);
                bodyTypeContent.transform.Find("descriptTyoe").GetComponent<Text>().text = languageChange.t2Content;
                break;
            case 2:
                bodyTypeContent.transform.Find("S1Btn").GetComponent<RawImage>().color = new Color(0.95f, 0.95f, 0.95f, 1.0f);
                bodyTypeContent.transform.Find("descriptTyoe").GetComponent<Text>().text = languageChange.s1Content;
                break;
            case 3:
                bodyTypeContent.transform.Find("S2Btn").GetComponent<RawImage>().color = new Color(0.95f, 0.95f, 0.95f, 1.0f);
                bodyTypeContent.transform.Find("descriptTyoe").GetComponent<Text>().text = languageChange.s2Content;
                break;
        }
    }

	public void shareMessage (){
		string appUrl = "https://coupon-link.example/coupon";
		// Sharing needs both the user's nickname and a coupon code; without either, nothing
		// happens.
		if(node.infoObj !=null && node.infoObj.GetField("nickname") !=null && node.quiz !=null && node.quiz.GetField("coupon") !=null)
			node.shareLink(node.quiz.GetField("coupon").str, node.infoObj.GetField("nickname").str, languageChange.promoCodeDescript1, languageChange.promoCodeDescript2, appUrl, languageChange.promoCode.GetComponent<Text>().text);
	}

	public void getAppLink(){
		string appUrl = "https://coupon-link.example/coupon";
		// Unlike shareMessage, no nickname is required here; only infoObj and a coupon must exist.
		if(node.infoObj !=null && node.quiz !=null && node.quiz.GetField("coupon") !=null)
			node.getLink(node.quiz.GetField("coupon").str, appUrl, languageChange.promoCode.GetComponent<Text>().text);
	}

	public void downloadApp(){
		string appUrl = "https://app-download.example/DL";
		Application.OpenURL(appUrl);
	}

	/// <summary>
	/// Both fields must be filled to submit. When both are empty, the waist error is checked first
	/// and is the one shown.
	/// </summary>
	public void weightSubmit(){
		if(waistInput.text != string.Empty && weightInput.text != string.Empty){
			weightSubmitOut.SetActive(true);
			weightEffect();
		}else{
			if(waistInput.text == string.Empty)
				popUpHandle(languageChange.waistError);
			else
				popUpHandle(languageChange.weightError);
		}
	}
	/// <summary>
	/// Starts workoutGiveScoreWeight as a coroutine on this component.
	/// </summary>
	public void weightEffect(){
		StartCoroutine(workoutGiveScoreWeight());
	}
	   
}
