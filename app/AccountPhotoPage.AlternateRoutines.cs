/*
 * Coroutines that move a page-based UI between screens, where menuC holds each page's content and
 * menuLogo its header, both indexed by connectNode IDs. changeShowMenu is the main path: it clears
 * click state, does the work for the target page (server fetches through node, QR webcam,
 * calendar, account create or edit), shows only the target page, and hides the loading overlay
 * when loadingEnd is set. pageState still holds the page being left until the end of a switch, so
 * checks on it compare the old page with the new one. webcamTexture and webCamState are shared by
 * the QR page and webCamCenter, so each destroys and replaces the same texture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public partial class AccountPhotoPage : MonoBehaviour {

	/// <summary>
	/// Runs the screen switch for menuBtn, which indexes menuC and menuLogo, so it must be below
	/// both lengths. Without loadingEnd, the switch ends one frame after it is applied and the
	/// loading screen stays.
	/// </summary>
	public IEnumerator changeShowMenu(int menuBtn){
		// The loop body runs once; every path through it ends in yield break.
		while(true){
			//show and close menuC
			node.currentPage=menuBtn;
			// Resets drag and click tracking so a press made on the previous page does not carry
			// over to the new one.
			clickObject=null;
			clickObjectSizeCheck=false;
			loadPay.SetActive(false);
			DefaultclickSizeY=-2;
			newPosition=0;
			clickContent=null;

			// Leaving the payment detail page drops every order row and resets the total, so the
			// next visit starts empty.
			if(pageState==connectNode.ID_PAYMENT_DETAIL){
				foreach(Transform o in order.transform){
					Destroy(o.gameObject);
				}
				totalNum.text="$"+"0";
			}

			// pageState is still the page being left, so this detects payment detail opened from a
			// news post and picks which back button to show.
			if(pageState==connectNode.ID_NEW_POST && menuBtn==connectNode.ID_PAYMENT_DETAIL){
				payDetailpreBtn.SetActive(false);
				payDetailpreBtnNew.SetActive(true);
			}
			else{
				payDetailpreBtn.SetActive(true);
				payDetailpreBtnNew.SetActive(false);
			}

			// checkQR was started by name at the QR step below, so stopping it by name here ends
			// any scan left over from an earlier visit.
			StopCoroutine("checkQR");
			if(menuBtn==connectNode.ID_ERROR_PAGE){
				menuC[connectNode.ID_LOADING].SetActive(false);
				blockClick.SetActive(false);
			}

			if(menuBtn==connectNode.ID_PAYMENT_DETAIL){
				yield return new WaitForSecondsRealtime(1f);
			}
			// The card button is only ever hidden here; it is left as it was only on news, product
			// or setting while logged in.
			if(!((menuBtn==connectNode.ID_NEWS || menuBtn==connectNode.ID_PRODUCT || menuBtn==connectNode.ID_SETTING) && loginState==true))
				cardBtn.SetActive(false);

			// After getHome finishes there is a 1s wait when returning from a news post and 1.5s
			// otherwise.
			if(menuBtn==connectNode.ID_NEWS){
				yield return StartCoroutine(node.getHome());
				yield return new WaitForSecondsRealtime(0.5f);
				if(pageState==connectNode.ID_NEW_POST) {yield return new WaitForSecondsRealtime(0.5f);} else {yield return new WaitForSecondsRealtime(1f);}
			}

			if(menuBtn==connectNode.ID_PORTAL || menuBtn==connectNode.ID_MINUS_PAY || menuBtn == connectNode.ID_MY_SEHCDULE) {yield return new WaitForSecondsRealtime(1f);}

			if(menuBtn==connectNode.ID_PRODUCT){
				yield return new WaitForSecondsRealtime(0.1f);
				yield return StartCoroutine(node.getProductList(true));
				yield return new WaitForSecondsRealtime(1.5f);
			}

			// Builds a fresh 800x450, 25 fps texture on each visit and destroys the old one;
			// playback waits until the page is shown and a camera is found.
			if(menuBtn==connectNode.ID_MINUS_PAY){
				ZXingScanner.qrScran=false;
				resultT.text=string.Empty;
				Destroy(webcamTexture);
				webcamTexture=new WebCamTexture(800,450,25);
				qrWebCamG.texture=webcamTexture;
				StartCoroutine("checkQR");
			}

			// After 0.5s it checks profileShowStart once per frame, and the switch goes on only
			// when that flag is false.
			if(menuBtn==connectNode.ID_ME) {
				getOrder();
				yield return new WaitForSecondsRealtime(0.5f);
				while(profileShowStart){
					yield return new WaitForEndOfFrame();
				}
			}
			if(menuBtn==connectNode.ID_LOGIN){
				node.forgotError.text=string.Empty;
				// Fills in the name that reload_login_state saved under the "user" key.
				if(PlayerPrefs.HasKey("user"))	loginUser.text=PlayerPrefs.GetString("user");
			}

			// If the server does not return "success", the error page is shown directly, with the
			// server text as the message. The routine then ends before the shared page switch, so
			// ID_REGISTER_SUCCESS is never shown.
			if(menuBtn==connectNode.ID_REGISTER_SUCCESS){
				yield return StartCoroutine(node.createAccToServer());
				print("Result:"+connectNode.createResult);
				if(connectNode.createResult!="success"){
					menuC[connectNode.ID_NEW_AC].SetActive(false);
					menuLogo[connectNode.ID_NEW_AC].SetActive(false);
					pageState=connectNode.ID_ERROR_PAGE;
					menuC[connectNode.ID_ERROR_PAGE].SetActive(true);
					menuLogo[connectNode.ID_ERROR_PAGE].SetActive(true);
					errorT.text=connectNode.createResult;
					if(loadingEnd==true && menuBtn!=connectNode.ID_MY_CART && menuBtn!=connectNode.ID_TS_POUNDS && menuBtn!=connectNode.ID_SETTING && menuBtn!=connectNode.ID_CHECKOUT){
						menuC[connectNode.ID_LOADING].GetComponent<Animator> ().Play ("loadEnd",0,0);
		 				yield return new WaitForSecondsRealtime (1f);
		 				menuC[connectNode.ID_LOADING].SetActive (false);
		 				blockClick.SetActive(false);
		 			}else yield return null;
					yield break;
				}
			}

			//news
			if(menuBtn==connectNode.ID_NEW_POST){
				try{
				// The news index comes from the selected button's name, e.g. "new3" becomes 3 and
				// is passed as index 2. A missing selection or a bad name opens the error page,
				// but the switch still continues.
				newNum=int.Parse(EventSystem.current.currentSelectedGameObject.transform.gameObject.name.Replace("new",string.Empty));
				StartCoroutine(tempChangeNews.clickButton(newNum-1));
				}catch(Exception){
					showContent(connectNode.ID_ERROR_PAGE);
					errorT.text="Error to get news from server";
				}

			}

			//edit if success
			if(menuBtn==connectNode.ID_EDIT_SUCCESS){
				yield return StartCoroutine(node.editAccToServer());
			}

			if(menuBtn==connectNode.ID_MY_CART && pageState != connectNode.ID_MY_CART){
				yield return new WaitForSeconds(0.5f);
			}

			if (menuBtn == connectNode.ID_WORKOUT){
				yield return new WaitForSecondsRealtime (1.5f);
			}

			// Index 0 is skipped, so that page is never hidden or shown by this loop, and exactly
			// one other page ends up active.
			for(int i=1;i<menuC.Length;i++){
				if(i!=menuBtn){
					menuC[i].SetActive(false);
					menuLogo[i].SetActive(false);
				}else{
					menuC[i].SetActive(true);
					menuLogo[i].SetActive(true);
				}
			}
			// Also covers menuBtn 0, which the loop above does not reach.
			menuLogo[menuBtn].SetActive(true);

			// The news add block sits lower (-1205 instead of -620) when a video is shown on the
			// news page.
			if(menuBtn==connectNode.ID_NEWS && videoShow==true){
				newsAdd.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(newsAdd.GetComponent<RectTransform>().anchoredPosition3D.x,-1205,newsAdd.GetComponent<RectTransform>().anchoredPosition3D.z);
			}else{
				newsAdd.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(newsAdd.GetComponent<RectTransform>().anchoredPosition3D.x,-620,newsAdd.GetComponent<RectTransform>().anchoredPosition3D.z);
			}

			if(menuBtn==connectNode.ID_WORKOUT){
				// Turning the object off and on resets it before its animator is started at 0.76
				// of "workoutNext".
				workouts3D_Add.SetActive(false);
				workouts3D_Add.SetActive(true);
				workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext",0,0.76f);
				workouts3D_Add.transform.GetComponent<Animator>().enabled=true;
			}

			//webcam
			if(menuBtn==connectNode.ID_MINUS_PAY){
				// With no camera the error page is shown and the routine ends. pageState is not
				// updated and the loading overlay is not faded here.
				if(WebCamTexture.devices.Length!=0){
					webCamState=true;
					webcamTexture.Play();
				}else{
					showContent(connectNode.ID_ERROR_PAGE);
					errorT.text="Please enable to access camera!";
					yield break;
				}
			}else{
				// Any other page stops the shared texture, once, guarded by webCamState.
				if(webCamState==true){
					webCamState=false;
					webcamTexture.Stop();
				}
			}

			if(menuBtn==connectNode.ID_SETTING){
				notiBtn.transform.GetComponent<Animator>().SetBool("notiState",notiState);
			}

			if(menuBtn==connectNode.ID_BOOKING){
				try{
					// The treatment number is read from a "treatmentNum" sibling of the pressed
					// button. If that lookup fails, the previous selectTreatmentNum is kept.
					selectTreatmentNum=EventSystem.current.currentSelectedGameObject.transform.parent.Find("treatmentNum").GetComponent<Text>().text;
				}catch(Exception){
				}
				// The calendar is rebuilt from today's date on each visit, and old day objects and
				// dateStore are cleared first.
				currentYear=DateTime.Now.Year;
				currentMonth=DateTime.Now.Month;
				currentDay=DateTime.Now.Day;
				dateStore.Clear();
				foreach(Transform o in calendar.transform){
					Destroy(o.gameObject);
				}
				createCalendar();
			}


			if(menuBtn==connectNode.ID_BOOKING_P2) dayTimeAdd();

			if(menuBtn==connectNode.ID_WORKOUT && workoutDownState!=0) workoutDownChange(10);

			// Scrolls the page back to the top on entry; the schedule list keeps its scroll position.
			if(menuC[menuBtn].transform.Find("Scroll View") && menuBtn!=connectNode.ID_MY_SEHCDULE){
				menuC[menuBtn].transform.Find("Scroll View").Find("Viewport").Find("Content").transform.localPosition=new Vector3(menuC[menuBtn].transform.Find("Scroll View").Find("Viewport").Find("Content").transform.localPosition.x,0,menuC[menuBtn].transform.Find("Scroll View").Find("Viewport").Find("Content").transform.localPosition.z);
			}

			// With loadingEnd, "loadEnd" plays and the overlay hides after 0.8s plus 0.2s. The
			// product detail check runs while pageState still names the old page.
			if(loadingEnd==true){
				menuC[connectNode.ID_LOADING].GetComponent<Animator> ().Play ("loadEnd",0,0);

				yield return new WaitForSecondsRealtime (0.8f);
				if (showProductDetail && pageState == connectNode.ID_NEWS) {
					Debug.Log (">>>>show product detail");
					showProductDetailF (showProductDetail);
				}

				yield return new WaitForSecondsRealtime (0.2f);

				menuC [connectNode.ID_LOADING].SetActive (false);
				blockClick.SetActive(false);

				// Clearing getAppLink lets a later reload_login_state go to news again.
				pageState = menuBtn;
				node.getAppLink = false;
				yield break;

			} else{
				pageState = menuBtn;
				node.getAppLink = false;
				yield return null;
				yield break;
			}
		}
	}

	/// <summary>
	/// Moves the menu buttons into the logged-in layout and sets login flags here and on node. It
	/// opens news one frame later unless an app link is pending, then stores the user name and
	/// shows the promo popup if a temporary promo code key exists.
	/// </summary>
	public IEnumerator reload_login_state(){
		menuBtnN[0].transform.localPosition=new Vector3(menuBtnN[0].transform.localPosition.x,150,menuBtnN[0].transform.localPosition.z);
		menuBtnN[1].transform.localPosition=new Vector3(menuBtnN[1].transform.localPosition.x,-50,menuBtnN[1].transform.localPosition.z);
		introBtn.transform.localPosition=new Vector3(introBtn.transform.localPosition.x,50,introBtn.transform.localPosition.z);
		menuBtnN[2].transform.localPosition=new Vector3(menuBtnN[2].transform.localPosition.x,50,menuBtnN[2].transform.localPosition.z);

		menuBtnN[6].transform.localPosition=new Vector3(menuBtnN[6].transform.localPosition.x,-150f,menuBtnN[6].transform.localPosition.z);
		menuBtnN[6].SetActive(true);

		menuBtnN[3].transform.localPosition=new Vector3(menuBtnN[3].transform.localPosition.x,-250,menuBtnN[3].transform.localPosition.z);
		menuBtnN[4].transform.localPosition=new Vector3(menuBtnN[4].transform.localPosition.x,-370,menuBtnN[4].transform.localPosition.z);
		menuBtnN[5].transform.localPosition=new Vector3(menuBtnN[5].transform.localPosition.x,-370,menuBtnN[5].transform.localPosition.z);

		menuNBtnIn.SetActive(false);
		menuNBtnOut.SetActive(true);
		loginState=true;
		node.loginState=true;
		if(!node.getAppLink){
			yield return new WaitForEndOfFrame();
			showContent(connectNode.ID_NEWS);
		}

		PlayerPrefs.SetString("user",loginUser.text);
		if(PlayerPrefs.HasKey(connectNode.TEMP_PROMOCODE))popUpConfirm.SetActive(true);
	}

	/// <summary>
	/// Runs checkCreateAcc for steps 0 to 5 in order, each waiting for the last. Any step may clear
	/// newAccPass, and only if none does does it go to the register-success page, whose switch
	/// sends the account to the server.
	/// </summary>
	public IEnumerator createProgress(){
		newAccPass=true;
		for(int i=0;i<6;i++){
			yield return StartCoroutine("checkCreateAcc",i);
		}
		if(newAccPass==true)showContent(connectNode.ID_REGISTER_SUCCESS);
	}

	/// <summary>
	/// Same pattern with one checkEditAcc pass before the edit-success page.
	/// </summary>
	public IEnumerator editProgress(){
		newEditPass=true;
		yield return StartCoroutine("checkEditAcc");
		if(newEditPass==true)showContent(connectNode.ID_EDIT_SUCCESS); 
	}

	/// <summary>
	/// Opens the photo camera at 1280x720. A frame is waited before and after Play so the texture
	/// can report rotation and size.
	/// </summary>
	public IEnumerator webCamCenter(){
		node.uploadFormAlbumT=false;
		webCamState=true;
		webCamBreakNum = 0;
		shootMoveValue = 0;
		webCamUIClickMove.SetActive(false);
		webCamUIClickBlock.SetActive(false);
		Destroy(webcamTexture);
		webcamTexture=new WebCamTexture(1280,720,25);
		webCamUI.GetComponent<RawImage>().texture = webcamTexture;
		yield return new WaitForEndOfFrame();
		
		if(WebCamTexture.devices.Length!=0){
			webcamTexture.Play();
		}
		else{
			showContent(connectNode.ID_ERROR_PAGE);
			errorT.text="Please enable to access camera!";
			yield break;
		}

		yield return new WaitForEndOfFrame();

		// A 90° video angle rotates the three views to z=270, and any other angle rotates them to
		// z=90.
		if(webcamTexture.videoRotationAngle==90){
			webCamG.transform.eulerAngles = new Vector3 (webCamG.transform.eulerAngles.x, webCamG.transform.eulerAngles.y,270);
			webCamG2.transform.eulerAngles = new Vector3 (webCamG2.transform.eulerAngles.x, webCamG2.transform.eulerAngles.y,270);
			webCamControl.transform.Find("webcam").transform.eulerAngles = new Vector3 (webCamControl.transform.Find("webcam").transform.eulerAngles.x, webCamControl.transform.Find("webcam").transform.eulerAngles.y,270);
		} else{
			webCamG.transform.eulerAngles = new Vector3 (webCamG.transform.eulerAngles.x, webCamG.transform.eulerAngles.y, 90);
			webCamG2.transform.eulerAngles = new Vector3 (webCamG2.transform.eulerAngles.x, webCamG2.transform.eulerAngles.y, 90);
			webCamControl.transform.Find("webcam").transform.eulerAngles = new Vector3 (webCamControl.transform.Find("webcam").transform.eulerAngles.x, webCamControl.transform.Find("webcam").transform.eulerAngles.y, 90);
		}

		// The first sizing uses the size reported before frames arrive. The loop then waits up to
		// 2000 frames while width is 16 or less. Width is then set from the current height times
		// the aspect ratio, e.g. height 1080 at 1280x720 gives 1920, and height is fixed to 1080
		// after that.
		webCamUI.GetComponent<RectTransform>().sizeDelta=new Vector2(webCamUI.GetComponent<RectTransform>().sizeDelta.y*1f*((webcamTexture.width*1f)/(webcamTexture.height*1f))*(-1),webCamUI.GetComponent<RectTransform>().sizeDelta.y);
		while(webcamTexture.width<=16 && webCamBreakNum<2000) {
			yield return new WaitForEndOfFrame();
			webCamBreakNum++;
		}
		webCamUI.GetComponent<RectTransform>().sizeDelta=new Vector2(webCamUI.GetComponent<RectTransform>().sizeDelta.y*1f*((webcamTexture.width*1f)/(webcamTexture.height*1f)),webCamUI.GetComponent<RectTransform>().sizeDelta.y);
		webCamUI.GetComponent<RectTransform>().sizeDelta=new Vector2(webCamUI.GetComponent<RectTransform>().sizeDelta.x,1080);

	}

	/// <summary>
	/// Decrements first, so num=4 shows 3, 2 and 1 a second apart, then hides the counter, waits 1s
	/// and shoots. With num=1 it shoots after one second with no digits shown.
	/// </summary>
	public IEnumerator countDownF(int num){
		while(true){
			num--;
			if(num>0){
				// Reactivating the counter each tick restarts it for every new digit.
				countDown.SetActive(false);
				countDown.SetActive(true);
				countDown.GetComponent<Text>().text=num.ToString();
			}else{
				countDown.SetActive(false);
				yield return new WaitForSecondsRealtime(1f);
				webcamShoot();
				yield break;
			}
			yield return new WaitForSecondsRealtime(1f);
		}
	}
}
