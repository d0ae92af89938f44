/*
 * Drives the app's page switching, login state, language choice, side menu and date picker, and
 * frees cached product images. The Start coroutine sets the first page and starts two endless
 * watchers: one reloads the scene when loading hangs, one tracks pointer movement. It then
 * restores the saved user and language from PlayerPrefs. If a user and refresh token are stored it
 * hands off to node.renewLogin; otherwise it shows the news page. showContent is the central
 * switch: it raises the loading overlay, closes the menu, starts waitLoading and reports a screen
 * name to analytics. Login state lives twice, in loginState here and in node.loginState, and
 * loginIn and loginOutF keep both in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Runtime.InteropServices;

[System.Serializable]
public partial class AccountPhotoPage : MonoBehaviour {
	//current value
	public loadTextureTemp loadTextureTemp;
	/// <summary>
	/// Receives one actionScreenChange call for every showContent call that gets past its early
	/// returns.
	/// </summary>
	public Analytics analytics;
	//parse html
	public HtmlParse htmlParse;
	public NativeShare nativeShare;
	//log out
	private string ACCESS_TOKEN = "access_token";
	private string REFRESH_TOKEN = "refresh_token";
	//Hide and lock password
	public GameObject hidePw;
	public GameObject inputPw;
	//showContent
	public GameObject[] menuC;
	public GameObject[] menuBtnBlock;
	//loading end status
	public bool loadingEnd = true;
	//intro menu logo animation
	public GameObject[] menuLogo;
	//choose menu
	public GameObject menu;
	//notification status
	public bool notiState = true;
	public GameObject notiBtn;
	//page state
	public int pageState;
	//login only
	public InputField loginUser;
	public InputField loginPw;
	//wairesContent click and close
	public GameObject clickObject;
	public float clickObjectSize;
	public GameObject blockClick;
	public bool clickObjectStart;
	//calendar
	public GameObject calendar;
	public GameObject month;
	public GameObject dateBtn;
	public int dateStartW;
	public int dateNum = 30;
	/// <summary>
	/// These initializers read the local date once, when the component instance is created. Nothing
	/// shown here refreshes them.
	/// </summary>
	public int currentYear = System.DateTime.Now.Year;
	public int currentMonth = System.DateTime.Now.Month;
	public int currentDay = System.DateTime.Now.Day;
	public GameObject year;
	public List<string> dateStore = new List<string>();
	public GameObject bookingP2Content;
	public GameObject dateTimeBtn;
	private float smoothTime = 0.4f;
	private float yVelocity = 0.08f;
	public float newPosition;
	public bool clickObjectSizeCheck;
	public GameObject clickContent;
	public float moveNewPosition;
	//New Account pass value
	public bool newAccPass;
	//New Account text value
	public InputField[] newAccType;
	public Text[] createForm;
	public connectNode node;
	// error hide method
	public Text errorT;
	// login in status
	public bool loginState = false;
	//open menu btn
	public GameObject[] menuBar;
	public GameObject[] menuBarLine;
	public GameObject[] menuBarHide;
	//login error msg
	public Text errorMsg;
	//QR code
	public RawImage newImg;
	public RawImage newImg2;
	public Text resultT;
	public ZXingScanner ZXingScanner;
	public string[] checkProduct;
	public GameObject[] orderValue;
	public GameObject orderObject;
	public GameObject paymentDetailContent;
	//mew post
	public GameObject order;
	public GameObject partTwo;
	public GameObject[] partTwo2;
	//create QR code for payment value
	public Texture2D resizedTexQR;
	public Text totalNum;
	public Text paymentError;
	public string currentStaff = string.Empty;
	// webcamera Image
	public RawImage qrWebCamG;
	//show only
	public GameObject videoManager;
	//notification
	public int newNum;
	//video status in list
	public bool videoShow;
	//new banner
	public GameObject newBanner;
	//language control variable
	public languageChange languageChange;
	public Dropdown lang;
	/// <summary>
	/// One of "en", "zh-hk" or "cn", set from the dropdown index in setLanguage and saved under the
	/// "language" pref.
	/// </summary>
	public string languageType = "en";
	//language control all variable---
	public GameObject my_treatmentNew;
	public GameObject treatmentAdd;
	public object selectTreatmentNum;

	//Date setting Value
	public GameObject dateBg;
	/// <summary>
	/// dateDone reads index 2 first, then index 1's zero-based position as a number, then index 0,
	/// joined with dashes.
	/// </summary>
	public Dropdown[] dateValue;
	public InputField dateString;
	public InputField dateEditString;

	//schedule setting
	public GameObject mySchedule;
	public GameObject myScheduleAdd;
	public int selectScheduleNum;
	public GameObject openschedule;
	public GameObject dateTimeHist;
	public int ScheduleNumTotal;
	//order value
	public GameObject orderAdd;
	public GameObject myOrderNew;
	public GameObject orderInAdd;
	public GameObject orderDetail;
	public GameObject orderItem;
	public string orderItemString;
	//Edit Card Value
	public bool newEditPass;
	public InputField[] newEditAccType;
	public Text[] editForm;

	public GameObject newP;
	public GameObject newsAdd;
	public tempChangeNews tempChangeNews;

	//load pay
	public GameObject loadPay;
	public int cardState;
	public GameObject cardObj;
	public GameObject cardShow;
	public GameObject cardShowMenu;
	public GameObject cardBtn;

	//All Dataloader
	//min, out in btn
	public GameObject menuNBtnIn;
	public GameObject menuNBtnOut;
	public GameObject allObject;

	//Buy 3D
	public Text productNum;
	public GameObject product3D;
	public GameObject product3D_Add;
	public GameObject product3DNew;
	//idle
	public bool productMove = true;
	public Text productNumber;
	//image show
	public RawImage productImg1;
	public RawImage productImg2;
	public RawImage productImgTop;
	//image number
	public Texture[] productTexture;

	public GameObject productTarget;
	public int productWidth = 880;
	public int productPhotoNumber;
	public GameObject coverWhite;
	public coverWhiteS coverWhiteS;
	//product detail content
	public bool productContentShow;
	//product text
	public Text productCircleText;
	public GameObject productPhotoAdd;
	public Text productText;
	public GameObject myProductsAdd;

	//workoutt
	public GameObject workoutsVideoAdd;
	public Text workoutScore;
	public Text workoutScoreText;
	public int workoutScoreValue = 3;
	public int workoutDownState;
	public GameObject workouts3D_Add;
	public Text workoutTitle;
	public bool workoutCanUse;
	public GameObject workoutImage1;
	public GameObject workoutImage2;
	//day level		
	public int workoutDay;
	//lv
	public GameObject workoutsDay;
	public GameObject workout_lockBg;
	public GameObject workout_confirmBtn;
	//go home
	public GameObject workout;
	//If last day finish
	public bool workoutBefore;

	//lv3
	public GameObject workoutsLevel;

	public string workoutID;
	public byte[] workoutImage;
	public Texture2D takePhoto,newPhoto;

	//webcam ui
	public GameObject webCamUIClickMove;
	public GameObject webCamUIClickBlock;
	public int shootMoveValue = 0;
	
	public RawImage video1;
	public ts20MediaPlayer ts20MediaPlayer;
	public GameObject lockedBuy;
	public GameObject playVideo;

	/// <summary>
	/// Three fetch prefixes that differ only in the requested width: 700, 480 and 900.
	/// </summary>
	private string cloudinaryCMYK = "http://res.cloudinary.com/YOUR_CLOUD_NAME/image/fetch/cs_no_cmyk/w_700,f_jpg/";
	private string cloudinaryCMYKSmall = "http://res.cloudinary.com/YOUR_CLOUD_NAME/image/fetch/cs_no_cmyk/w_480,f_jpg/";
	private string cloudinaryCMYKWork = "http://res.cloudinary.com/YOUR_CLOUD_NAME/image/fetch/cs_no_cmyk/w_900,f_jpg/";

	public Vector2 currentPosition;
	public Vector2 lastPositon;
	public Vector2 deltaPositon;

	public void OnApplicationPause (bool pauseStatus){
	}

	//handle popup
	public GameObject popUp;
	public Text popUpMsg;
	public GameObject popSelectMsg;
	public Texture good,error_icon;

	//warn
	public RawImage warn;

	//loading back
	public GameObject loadBack;

	//loading
	public GameObject loadingIcon;

	public GameObject cartProduct;
	public GameObject cartAdd;
	public Text cartPrice;
	public GameObject cartOut;
	public bool cartOutFocus = false;
	/// <summary>
	/// clearImg destroys every texture here, then empties this list and cartTextureWeb.
	/// </summary>
	public List<Texture> cartTexture = new List<Texture> ();
	public List<string> cartTextureWeb = new List<string> ();
	/// <summary>
	/// Released in clearImg the same way as cartTexture, together with productTextureWeb.
	/// </summary>
	public List<Texture> productTextureLoad = new List<Texture> ();
	public List<string> productTextureWeb = new List<string> ();
	public Text totalPrice;

	//block click
	public GameObject blockClickIn;
	//home content
	public GameObject homeContent;
	public GameObject banner;
	public GameObject smallCart;
	public GameObject smallCartP;
	public GameObject smallCartContent;
	public GameObject myOrderP;
	public GameObject orderProfile;
	public GameObject meContent;
	public GameObject smallWorkP;
	public GameObject smallWorkContent;

	//video object
	public GameObject webCamUI;
	//virable for access back Camera
	public WebCamTexture webcamTexture;
	public bool webCamState = false;
	public GameObject webCamG;
	public GameObject webCamG2;
	public GameObject loadQR;
	//break out
	public int webCamBreakNum;
	public int devicesNum;
	public WebCamDevice[] devices;
	public GameObject countDown;
	public int countDownNumber = 0;
	public Color32[] dataPhoto;
	public GameObject webCamControl;
	public GameObject webcamIcon;
	public GameObject photoFirstBtn;
	public GameObject workoutLevelConfirmBtn;
	public GameObject workout_Rest;
	//takephoto popup content img
	public GameObject photoImg;
	public Texture[] photoQUAVALOR;
	public Texture[] photoType;
	public Text photoDay;
	public GameObject photoTS20G;
	public GameObject photoTypeG;
	//second photo popup
	public Text photoDay_2;
	public GameObject photoTS20G_2;
	public GameObject photoTypeG_2;

	//photoPopUp
	public GameObject popUpPhoto;
	//workoutPhoto
	public GameObject workoutPhotoR;

	/* promotion code access */
	public InputField promotionCode;


	public GameObject rightBlock,leftBlock;

	public CanvasScaler allCanvas;

	public Camera mainCamera;

	public bool clickField = true;
	public float DefaultclickSizeY = -2;
	public bool addContentSize = false;

	public string productVideo;
	public GameObject videoBtn;

	public Texture loginIcon;

	//static banner
	public bool homeNewsStart = false;
	//home btn
	public GameObject[] menuBtnN;
	//promotion
	public GameObject copyCode;
	//intro
	public GameObject introBanner;
	public GameObject ts20introContent;
	public GameObject introBtn;


	//Too long Loading reload
	public int checkLoadingValue;

	//Quavalor pounds
	public GameObject bubblePounds;
	/// <summary>
	/// Set at the very top of showContent, so it records the request even when the checkout guard
	/// or the re-click check returns early.
	/// </summary>
	public int currentClickPage;
	//upload weight
	public GameObject weightSubmitOut;
	public InputField waistInput;
	public InputField weightInput;
	public GameObject uploadWeight;
	public GameObject weightSubmitPic;

	//show profile
	public bool profileShowStart = false;

	//profile upload photo
	public Texture2D loadedImageOne;

	public GameObject popUpPWMsg;

	//ts20message
	public Text ts20Title;
	public Text ts20xTitle;
	//popup promotion confirm
	public GameObject popUpConfirm;

	//get order detail
	public orderDetail orderDetailScript;
	//product Detail
	public bool showProductDetail;
	public float ratioProductImg2;
	//test
	public Text showT;
	public List<string>checkProductA;
	//payment failure
	public GameObject payDetailpreBtnNew,payDetailpreBtn;
	//load product async
	public Coroutine loadProductTextureA;

	//QUAVALOR my_treatment
	private int currentBodyType = 0;
	public GameObject bodyTypeContent;
	public Texture[] bodyTypeTexture;

	//show pounds bubble
	public void showPoundsBubble ()
	{
		// Only activates the bubble; nothing shown here deactivates it.
		bubblePounds.SetActive (true);
	}

	//menu Change
	public void Awake ()
	{
		// Runs in Awake, so the 60 fps target is requested before any Start method runs.
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the waits below spread startup over
	/// several frames and about 6.5 seconds in total.
	/// </summary>
	public IEnumerator Start ()
	{
		// Set before any showContent call, so the first re-click comparison has a valid page.
		pageState = connectNode.ID_NEWS;

		loadTextureTemp.loadImgList ();

		//iphone and ipad
		if (Screen.width > 1100) {
			QualitySettings.SetQualityLevel (0);
		}

		// Started by name and never ends. It reloads the whole scene if the loading overlay stays
		// up too long.
		StartCoroutine ("checkLoading");

		//if pro and below 
		if (SystemInfo.systemMemorySize < 600) {
			// systemMemorySize is in megabytes, so a 512 MB device drops to level 0. The true
			// argument also applies the expensive changes.
			QualitySettings.SetQualityLevel (0, true);
		}

		// Lays out the logged-out menu. notificationStop stays false until the final 6-second wait
		// ends.
		showIntro ();
		node.notificationStop = false;

		// Scaled time, so a timeScale of 0 would stall startup here.
		yield return new WaitForSeconds (0.5f);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//default language
		languageChange.changeType ("en");

		//set jsonResultString
		resultT.text = string.Empty;

		// The other endless watcher; it keeps deltaPositon current for the rest of the session.
		StartCoroutine ("mouseCheck");

		yield return new WaitForEndOfFrame ();

		//if login success, save email                                   
		if (PlayerPrefs.HasKey ("user") == true)
			loginUser.text = PlayerPrefs.GetString ("user");

		//if login success, login
		if (PlayerPrefs.HasKey ("user") == true && PlayerPrefs.HasKey (REFRESH_TOKEN) == true)
			autoLogin (PlayerPrefs.GetString ("user"));
		else {
			// Waits two frames, then shows news only when node.getAppLink is false; when it is
			// true this branch shows no page.
			yield return new WaitForEndOfFrame ();
			if (!node.getAppLink) {
				yield return new WaitForEndOfFrame ();
				//menu
				showContent (connectNode.ID_NEWS);
			}
			
		}

		//language set
		if (PlayerPrefs.HasKey ("language") == true) {

			// Maps the stored code back to the dropdown: en to 0, zh-hk to 1, cn to 2. Any other
			// stored string is still passed to changeType, but the dropdown is left alone.
			languageChange.changeType (PlayerPrefs.GetString ("language"));

			if (PlayerPrefs.GetString ("language") == "en")
				lang.value = 0;
			else if (PlayerPrefs.GetString ("language") == "zh-hk")
				lang.value = 1;
			else if (PlayerPrefs.GetString ("language") == "cn")
				lang.value = 2;
		} else {
			// On first run the stored default matches the "en" already applied above.
			PlayerPrefs.SetString ("language", "en");
		}

		//Load Camera
		Destroy (webcamTexture);
		webcamTexture = new WebCamTexture ();

		// Realtime wait, so the notification window closes after 6 seconds even if timeScale
		// changes.
		yield return new WaitForSecondsRealtime (6);
		node.notificationStop = true;
	}

	//1) Loading List 
	public IEnumerator checkLoading(){
		// Each pass takes one realtime second plus a frame.
		while (true) {
			//if error or looooooong long loading!
			if (menuC [connectNode.ID_LOADING].active) {
				checkLoadingValue++;
			} else {
				checkLoadingValue = 0;
			}
			// If the overlay is active on 16 checks in a row, the counter reaches 16, passes 15,
			// and the current scene reloads. That is about 16 seconds of continuous loading.
			if(checkLoadingValue > 15) Application.LoadLevel (Application.loadedLevel);
			yield return new WaitForSecondsRealtime(1);
			//re-check
			yield return null;
		}
	}

	//mouse Sidescroll stop
	public IEnumerator mouseCheck(){
		// The body runs about once per frame. deltaPositon is the distance from a snapshot taken
		// when frameCount was last a multiple of 10. For example, a snapshot at (100,0) on frame
		// 10 and a pointer at (160,0) on frame 15 give (60,0).
		while (true) {
			currentPosition = Input.mousePosition;
			deltaPositon = currentPosition - lastPositon;

			if(Time.frameCount % 10 == 0)
				lastPositon = currentPosition;
			
			yield return new WaitForEndOfFrame ();
			//re-check
			yield return null;

		}
	}

	//language btn
	public void setLanguage(){
		//key number
		int setValue = lang.value ;
		// Index 0 maps to en, 1 to zh-hk and 2 to cn; any other index keeps the previous
		// languageType. The choice is saved and applied locally either way.
		if (setValue == 0) {
			//en
			languageType = "en";
		} else if (setValue == 1) {
			//zh-hk
			languageType = "zh-hk";
		} else if (setValue == 2) {
			//cn
			languageType = "cn";
		}
		//set Player
		PlayerPrefs.SetString ("language", languageType);
		//change Text language
		languageChange.changeType (languageType);
		//update token 

		if (!node.loginState)
			return;

		// The server copy is updated only while node reports a login.
		StartCoroutine (node.updateUserLang ());
	}

	/// <summary>
	/// Opens the picker; dateDone closes it.
	/// </summary>
	public void dateChange(){
		dateBg.SetActive (true);
	}

	public void dateDone(){
		// The "##" format drops leading zeros. The month value is at least 1, so the format never
		// yields an empty string. Example: "1990", value 4 and "12" become "1990-5-12".
		dateString.text = dateValue[2].options[dateValue[2].value].text  + "-" 
			+ (dateValue[1].value + 1).ToString("##")  + "-" + dateValue[0].options[dateValue[0].value].text;

		// The edit form gets the same string as the create form.
		dateEditString.text = dateString.text;
		dateBg.SetActive (false);
	}

	//check access_token, if have autoLogin
	public void autoLogin(string user){
		
		// If no access token is stored, this method only fills the email field.
		loginUser.text = user;
		//if access_token exists, and can use, then login

		if (PlayerPrefs.HasKey (ACCESS_TOKEN) == true) {
			Debug.Log("access token found");
			// Runs node.renewLogin on this component, so the coroutine stops if this object is
			// disabled.
			StartCoroutine (node.renewLogin ());
		}
	}

	//error show 1. Fill email and password  2. incorrect username and password
	public void errorShow(string error){
		// Exact, case-sensitive matches of two English messages are replaced by localized text;
		// any other message is shown verbatim.
		if (error == "Please fill in email and password") {
			errorMsg.text = this.languageChange.emailPwNotFill;
		} else if (error == "incorrect username or password") {
			errorMsg.text = this.languageChange.emailPwIncorrect;
		} else {
			errorMsg.text = error;
		}
	}

	//loginError
	public void loadLogin(){
		// Activates the login panel before showContent, which may then start the loading overlay.
		menuC [ connectNode.ID_LOGIN ].SetActive (true);
		showContent (connectNode.ID_LOGIN);
	}

	/// <summary>
	/// Waits for node.getWorkoutHistory to finish before reading node.workoutHistory. The quiz
	/// request runs only when a "workout" field exists with at least one entry.
	/// </summary>
	public IEnumerator checkHistory(){
		yield return StartCoroutine (node.getWorkoutHistory());
		//workoutsDay on
		if(node.workoutHistory.GetField("workout") != null && node.workoutHistory.GetField("workout").Count > 0)
			StartCoroutine (node.getQuiz ("57cbb8715e48771cdc512ea3"));

	}
	//login In
	public IEnumerator loginIn ()
	{
		//button view
		menuBtnN[0].transform.localPosition = new Vector3(menuBtnN[0].transform.localPosition.x,150,0);

		// Logged-in column positions: index 0 at 150, index 1 at -50, intro and index 2 at 50,
		// profile at -150, index 3 at -250, and indexes 4 and 5 both at -370.
		menuBtnN[1].transform.localPosition = new Vector3 (menuBtnN[1].transform.localPosition.x, -50, 0);
		introBtn.transform.localPosition = new Vector3 (introBtn.transform.localPosition.x, 50, 0);
		menuBtnN[2].transform.localPosition = new Vector3 (menuBtnN[2].transform.localPosition.x, 50, 0);
		//show profile btn
		menuBtnN[6].transform.localPosition = new Vector3(menuBtnN[6].transform.localPosition.x,-150,0);
		menuBtnN[6].SetActive(true);

		menuBtnN[3].transform.localPosition = new Vector3(menuBtnN[3].transform.localPosition.x,-250,0);
		menuBtnN[4].transform.localPosition = new Vector3(menuBtnN[4].transform.localPosition.x,-370,0);
		menuBtnN[5].transform.localPosition = new Vector3(menuBtnN[5].transform.localPosition.x,-370,0);

		// Swaps the menu's in and out buttons and raises both login flags before any page is
		// shown.
		menuNBtnIn.SetActive (false);
		menuNBtnOut.SetActive (true);
		loginState = true;
		node.loginState = true;

		//menu
		if (!node.getAppLink) {
			//if app contact "getAppLink" -> case false.
			yield return new WaitForEndOfFrame ();
			// Shows news after one frame unless an app link is pending, the same check Start
			// makes.
			showContent (connectNode.ID_NEWS);
		}

		//save login
		PlayerPrefs.SetString ("user", loginUser.text);

		//if haveRef -> poptUp new poptUp , save for promotion 147
		if (PlayerPrefs.HasKey (connectNode.TEMP_PROMOCODE)) {
			// A promo code stored before login raises the confirm popup right after login.
			popUpConfirm.SetActive (true);
		}



	}

	/// <summary>
	/// Uses the same y values as havePromCode for index 1, intro and index 2; showIntro restores
	/// the logged-out spacing.
	/// </summary>
	public void hideIntro(){
		
		menuBtnN[1].transform.localPosition = new Vector3 (menuBtnN[1].transform.localPosition.x, 50, 0 );
		introBtn.transform.localPosition = new Vector3 (introBtn.transform.localPosition.x, -50, 0);
		menuBtnN[2].transform.localPosition = new Vector3 (menuBtnN[2].transform.localPosition.x, -50, 0 );
	}

	public void showIntro(){
		menuBtnN[1].transform.localPosition = new Vector3 (menuBtnN[1].transform.localPosition.x, -79f, 0 );
		introBtn.transform.localPosition = new Vector3 (introBtn.transform.localPosition.x, 34f, 0 );
		menuBtnN[2].transform.localPosition = new Vector3 (menuBtnN[2].transform.localPosition.x, 34f, 0 );
	}

	//btn change
	public void havePromCode(string code){

		//button view
		menuBtnN[0].transform.localPosition = new Vector3(menuBtnN[0].transform.localPosition.x,150,0);

		// Same layout as loginIn, except intro and index 2 move to -50 and index 7 takes -250.
		// Indexes 3 to 5 shift 100 lower to make room.
		menuBtnN[1].transform.localPosition = new Vector3 (menuBtnN[1].transform.localPosition.x, 50, 0);
		//changed first 
		introBtn.transform.localPosition = new Vector3 (introBtn.transform.localPosition.x, -50, 0);
		//changed second
		menuBtnN[2].transform.localPosition = new Vector3 (menuBtnN[2].transform.localPosition.x, -50, 0);

		//show profile btn
		menuBtnN[6].transform.localPosition = new Vector3(menuBtnN[6].transform.localPosition.x,-150,0);
		menuBtnN[6].SetActive(true);

		// Index 7 is activated only in this method.
		menuBtnN[7].transform.localPosition = new Vector3(menuBtnN[7].transform.localPosition.x,-250,0);
		menuBtnN[7].SetActive(true);

		//show quavalor btn
		menuBtnN[3].transform.localPosition = new Vector3(menuBtnN[3].transform.localPosition.x,-350,0);
		menuBtnN[4].transform.localPosition = new Vector3(menuBtnN[4].transform.localPosition.x,-470,0);
		menuBtnN[5].transform.localPosition = new Vector3(menuBtnN[5].transform.localPosition.x,-470,0);

		//code copy
		copyCode.GetComponent<InputField>().text = code;
		// Puts the code into the copy field before showing the pounds button.
		node.poundsBtn.SetActive (true);
	}

	//clear Login Method
	public void loginOut ()
	{

		//BRANCH code only
		node.BranchLogout();

		// Started by name after the synchronous logout call above.
		StartCoroutine ("loginOutF");
	}

	/// <summary>
	/// Waits for the device-token removal to finish before the prefs are deleted. The "language"
	/// pref is kept.
	/// </summary>
	public IEnumerator loginOutF(){
		if (PlayerPrefs.HasKey (connectNode.FCM_TOKEN)) {
			yield return StartCoroutine (node.removeDeviceToken (PlayerPrefs.GetString (connectNode.FCM_TOKEN)));
		} 
		//remove all pref
		PlayerPrefs.DeleteKey ("user");
		PlayerPrefs.DeleteKey (ACCESS_TOKEN);
		PlayerPrefs.DeleteKey (REFRESH_TOKEN);
		PlayerPrefs.DeleteKey (connectNode.TEMP_PAYMENT);
		PlayerPrefs.DeleteKey (connectNode.LAST_TOKEN_TIME);

		// The flags are reset even though the reload below rebuilds this scene's objects. Flags
		// that live on a surviving node would otherwise carry over.
		node.loginSucess = false;
		loginState = false;
		node.loginState = false;
		node.stopAll = false;
		Application.LoadLevel (Application.loadedLevel);
	}

	//login error
	public void loginError(){
		// Unlike loadLogin, this only reactivates the panel and makes no page switch.
		menuC [ connectNode.ID_LOGIN ].SetActive (true);
	}

	//load img to img temp, save memory
	public void clearImg(){
		// Each texture is destroyed before its list is cleared, so none is left without a
		// reference. Garbage collection alone does not free texture memory.
		var j = 0;
		for (j= 0; j< cartTexture.Count; j++) {
			Destroy(cartTexture[j]);
			cartTexture[j] = null;
		}

		cartTexture.Clear ();
		cartTextureWeb.Clear ();

		for (j= 0; j< productTextureLoad.Count; j++) {
			Destroy(productTextureLoad[j]);
			productTextureLoad[j] = null;
		}

		productTextureLoad.Clear ();
		productTextureWeb.Clear ();

		// Collects managed memory, then starts unloading assets that are no longer referenced. The
		// unload is not awaited here.
		System.GC.Collect ();
		Resources.UnloadUnusedAssets ();
	}

	//show menu
	public void showContent (int menuBtn)
	{
		//gameObject current value set
		currentClickPage = menuBtn;

		//if click content again, menu hide
		if (menuBtn == pageState && blockClickIn.active == true) {
			// A click on the already current page while the menu blocker is up only closes the
			// menu; the page does not reload.
			hideMenu ();
			return;
		} else {
			//Stop rendering stuffs for performance

			//profileShow stop
			StopCoroutine("profileShow");
			//stop load image
			StopCoroutine("loadTexture");
			//stop webcam ui
			webCamUIClickMove.SetActive(false);
			// Hides the webcam overlays on every page switch, so no camera UI stays over the new
			// page.
			webCamUIClickBlock.SetActive(false);

			// Checkout is blocked with a popup when the cart is empty. It returns silently when
			// the cart has no "cart" field at all.
			if (menuBtn == connectNode.ID_CHECKOUT) {
				if (node.cart.GetField ("cart") != null) {
					Debug.Log (node.cart.GetField ("cart").Count);
					if (node.cart.GetField ("cart").Count < 1) {
						popUpHandle (this.languageChange.addProductFirst);
						return;
					}
				} else {
					return;
				}
			}

			// Enabled before any page work starts.
			blockClick.SetActive (true);
			productContentShow = false;

			//loading when click
			if (menuBtn != connectNode.ID_MY_CART && menuBtn != connectNode.ID_TS_POUNDS && menuBtn != connectNode.ID_SETTING && menuBtn != connectNode.ID_CHECKOUT) {

				// The cart, pounds, settings and checkout pages skip the overlay. For all others
				// the animation restarts at normalized time 0, which also starts checkLoading's
				// count.
				menuC [ connectNode.ID_LOADING ].SetActive (true);
				menuC [ connectNode.ID_LOADING ].GetComponent<Animator> ().Play ("loading", 0, 0);

			}

			//btn see
			if (allObject.GetComponent<menuAnimate>().runCloseT == true) {
				allObject.GetComponent<menuAnimate>().runCloseT = false;
				allObject.transform.GetComponent<Animator> ().Play ("menu", 0, 0);
				blockClickIn.SetActive (false);
			}

			// waitLoading runs only until its first yield here; the analytics code below runs
			// without waiting for the rest.
			StartCoroutine (waitLoading (menuBtn));


			string analyticsMenu = string.Empty;
			// Case labels need the connectNode ids to be constants. Ids not listed report
			// "NOT_DEFINED", and ID_VERIFY, whose case sets nothing, does too.
			string screenName = "NOT_DEFINED";
			switch (menuBtn) {
			case connectNode.ID_LOADING:
				screenName = "ID_LOADING";
				break;
			case connectNode.ID_NEWS:
				screenName = "ID_NEWS";
				break;
			case connectNode.ID_PRODUCT:
				screenName = "ID_PRODUCT";
				break;
			case connectNode.ID_PORTAL:
				screenName = "ID_PORTAL";
				break;
			case connectNode.ID_MINUS_PAY:
				screenName = "ID_MINUS_PAY";
				break;
			case connectNode.ID_ME:
				screenName = "ID_ME";
				break;
			case connectNode.ID_SETTING:
				screenName = "ID_SETTING";
				break;
			case connectNode.ID_LOGIN:
				screenName = "ID_LOGIN";
				break;
			case connectNode.ID_MY_POUNDS:
				screenName = "ID_MY_POUNDS";
				break;
			case connectNode.ID_EDIT_PROFILE:
				screenName = "ID_EDIT_PROFILE";
				break;
			case connectNode.ID_TERMS:
				screenName = "ID_TERMS";
				break;
			case connectNode.ID_PRIVACY:
				screenName = "ID_PRIVACY";
				break;
			case connectNode.ID_BOOKING:
				screenName = "ID_BOOKING";
				break;
			case connectNode.ID_SCHEDULE:
				screenName = "ID_SCHEDULE";
				break;
			case connectNode.ID_FORGET_PASSWORD:
				screenName = "ID_FORGET_PASSWORD";
				break;
			case connectNode.ID_NEW_AC:
				screenName = "ID_NEW_AC";
				break;
			case connectNode.ID_VERIFY:
				break;
			case connectNode.ID_REGISTER_SUCCESS:
				screenName = "ID_REGISTER_SUCCESS";
				break;
			case connectNode.ID_NEW_POST:
				screenName = "ID_NEW_POST";
				break;
			case connectNode.ID_BOOKING_P2:
				screenName = "ID_BOOKING_P2";
				break;
			case connectNode.ID_BOOKING_SUCCESS:
				screenName = "ID_BOOKING_SUCCESS";
				break;
			case connectNode.ID_PAYMENT_DETAIL:
				screenName = "ID_PAYMENT_DETAIL";
				break;

			case connectNode.ID_MY_SEHCDULE:
				screenName = "ID_MY_SEHCDULE";
				break;
			case connectNode.ID_PAYMENT_SUCCESS:
				screenName = "ID_PAYMENT_SUCCESS";
				break;
			case connectNode.ID_ORDER_DETAIL:
				screenName = "ID_ORDER_DETAIL";
				break;
			case connectNode.ID_EDIT_SUCCESS:
				screenName = "ID_EDIT_SUCCESS";
				break;
			case connectNode.ID_WORKOUT:
				screenName = "ID_WORKOUT";
				break;
			case connectNode.ID_MY_CART:
				screenName = "ID_MY_CART";
				break;
			case connectNode.ID_CHECKOUT:
				screenName = "ID_CHECKOUT";
				break;
			case connectNode.ID_BODY_TYPE:
				screenName = "ID_BODY_TYPE";
				break;
			default:
				screenName = "NOT_DEFINED";
				break;
			}

			node.behaviorUser = node.behaviorUser + analyticsMenu;
			//for Analytics
			analytics.actionScreenChange(screenName);
		}
	}

	//show and hide Menu
	public void showMenu(){
		// Enabling blockClickIn is what lets showContent treat a repeated click as a request to
		// close the menu.
		allObject.transform.GetComponent<Animator> ().Play ("menuLeftIn", 0, 0);
		blockClickIn.SetActive (true);
	}

	//menu backup
	public void hideMenu(){
		// Clears runCloseT so the next showContent does not replay the "menu" clip.
		allObject.GetComponent<menuAnimate>().runCloseT = false;
		allObject.transform.GetComponent<Animator> ().Play ("menuUp", 0, 0);
		blockClickIn.SetActive (false);
	}

	//productDetail btn
	public void hideProductDetail(){
		// Acts only while the panel's click flag is set: it clears the flag, turns the animator
		// back on and plays product3DUp0 from halfway.
		if (product3D.transform.Find ("productGroup/click").GetComponent<ProductPanel> ().click == true) {
			product3D.transform.Find ("productGroup/click").GetComponent<ProductPanel> ().click = false;
			productContentShow = false;
			product3D.transform.GetComponent<Animator> ().enabled = true;
			product3D.transform.GetComponent<Animator> ().Play ("product3DUp0", 0, 0.5f);
			// Refreshes the description from the current product's short_description, passed
			// through htmlParse. The old text stays if the field is missing.
			if(node.products[node.productCurrentNumber].GetField("short_description")!=null)
				product3D.transform.Find ("productGroup/Scroll View/Viewport/content/contentText").GetComponent<Text> ().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("short_description").str);
		}
	}

}
