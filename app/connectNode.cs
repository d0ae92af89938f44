using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The app's network and data class, on "Main Camera" beside AccountPhotoPage. Each request is a
/// WWW it yields on; the answer goes into the field its callers read next, and the flow goes on in
/// AccountPhotoPage where it needs to.
/// </summary>
[Serializable]
public class connectNode : MonoBehaviour
{
	//page ids: indexes of AccountPhotoPage.menuC and menuLogo
	public const int ID_LOADING = 0;
	public const int ID_NEWS = 1;
	public const int ID_PRODUCT = 2;
	public const int ID_PORTAL = 3;
	public const int ID_MINUS_PAY = 4;
	public const int ID_ME = 5;
	public const int ID_SETTING = 6;
	public const int ID_LOGIN = 7;
	public const int ID_MY_POUNDS = 8;
	public const int ID_EDIT_PROFILE = 9;
	public const int ID_TERMS = 10;
	public const int ID_PRIVACY = 11;
	public const int ID_BOOKING = 12;
	public const int ID_SCHEDULE = 13;
	public const int ID_FORGET_PASSWORD = 14;
	public const int ID_NEW_AC = 15;
	public const int ID_REGISTER_SUCCESS = 16;
	public const int ID_NEW_POST = 17;
	public const int ID_BOOKING_P2 = 18;
	public const int ID_BOOKING_SUCCESS = 19;
	public const int ID_ERROR_PAGE = 20;
	public const int ID_PAYMENT_DETAIL = 21;
	public const int ID_MY_SEHCDULE = 22;
	public const int ID_PAYMENT_SUCCESS = 23;
	public const int ID_ORDER_DETAIL = 24;
	public const int ID_EDIT_SUCCESS = 25;
	public const int ID_WORKOUT = 26;
	public const int ID_MY_CART = 27;
	public const int ID_CHECKOUT = 28;
	public const int ID_BODY_TYPE = 29;
	public const int ID_VERIFY = 30;
	public const int ID_TS_POUNDS = 31;

	//PlayerPrefs keys
	public const string FCM_TOKEN = "FCM_TOKEN";
	public const string LAST_TOKEN_TIME = "LAST_TOKEN_TIME";
	public const string TEMP_PAYMENT = "TEMP_PAYMENT";
	public const string TEMP_PROMOCODE = "TEMP_PROMOCODE";

	//"success", or the server's message when an account could not be created
	public static string createResult = string.Empty;

	//server
	public string _Url = "http://localhost:3000";
	//the link the user's own code carries
	public string AppLink = "https://coupon-link.example/coupon";
	public AccountPhotoPage game;

	//ui
	public Text forgotError;
	public InputField forgotEmail;
	public InputField oldPasswordType;
	public Dropdown deliveryMethod;
	public InputField promotionCode;
	public GameObject poundsBtn;
	public GameObject poundsPay;
	public GameObject myCartContent;
	public float myCartContentPreY;

	//data from the server
	public JSONObject home;
	public JSONObject newsObj = new JSONObject();
	public JSONObject products;
	public JSONObject productDetail;
	public JSONObject cart = new JSONObject("{\"cart\":[]}");
	public JSONObject orders;
	public JSONObject orderDetail;
	public JSONObject orderObj;
	public JSONObject infoObj;
	public JSONObject quiz;
	public JSONObject workouts;
	public JSONObject workoutHistory = new JSONObject("{\"workout\":[]}");
	public JSONObject treatmentObj;

	//state
	public int currentPage;
	public int productCurrentNumber;
	public int workoutType;
	public string currentStaff = string.Empty;
	public string campaignId = string.Empty;
	public string behaviorUser = string.Empty;
	public bool getAppLink;
	public bool loginState;
	public bool loginSucess;
	public bool stopAll;
	public bool notificationStop;
	public bool loadProfile;
	public bool uploadFormAlbumT;
	public bool productDetailLoading;

	//send a request; a form makes it a POST. Logged-in requests carry the access token.
	WWW send(string path, WWWForm form = null)
	{
		Dictionary<string, string> headers = form != null ? form.headers : new Dictionary<string, string>();
		if (PlayerPrefs.HasKey("access_token"))
			headers["Authorization"] = "Bearer " + PlayerPrefs.GetString("access_token");
		return new WWW(_Url + path, form != null ? form.data : null, headers);
	}

	//false when no server answered: the no-internet popup shows
	bool reached(WWW www)
	{
		if (www.responseHeaders.Count == 0 && !string.IsNullOrEmpty(www.error)) {
			game.popUpHandle("No Internet Connection");
			return false;
		}
		return true;
	}

	//the message of an error answer
	static string message(WWW www)
	{
		JSONObject answer = new JSONObject(www.text);
		return answer.GetField("message") != null ? answer.GetField("message").str : www.error;
	}

	//the answer as JSON, or null when the request failed: the no-internet popup or the server's
	//message shows
	JSONObject answer(WWW www)
	{
		if (!reached(www))
			return null;
		if (!string.IsNullOrEmpty(www.error)) {
			game.popUpHandle(message(www));
			return null;
		}
		return new JSONObject(www.text);
	}

	//News: the promotions and the news list, then the page is built
	public IEnumerator getHome()
	{
		WWW homeRequest = send("/api/home");
		yield return homeRequest;
		JSONObject homeAnswer = answer(homeRequest);
		if (homeAnswer == null)
			yield break;
		WWW newsRequest = send("/api/news");
		yield return newsRequest;
		JSONObject newsAnswer = answer(newsRequest);
		if (newsAnswer == null)
			yield break;
		home = homeAnswer;
		newsObj = newsAnswer;
		//homeNews finds each promotion's product in this list
		yield return StartCoroutine(getProductList(false));
		game.StartCoroutine(game.createNewsUI());
		game.homeNews();
	}

	//LOG IN button of the login page
	public void loginF()
	{
		StartCoroutine(login());
	}

	public IEnumerator login()
	{
		WWWForm form = new WWWForm();
		form.AddField("email", game.loginUser.text);
		form.AddField("password", game.loginPw.text);
		WWW www = send("/api/login", form);
		yield return www;
		if (!reached(www))
			yield break;
		if (!string.IsNullOrEmpty(www.error)) {
			game.errorShow(message(www));
			yield break;
		}
		yield return StartCoroutine(loggedIn(new JSONObject(www.text)));
	}

	//renews the saved session at start; when the server refuses, the app stays logged out on News
	public IEnumerator renewLogin()
	{
		WWWForm form = new WWWForm();
		form.AddField("refresh_token", PlayerPrefs.GetString("refresh_token"));
		WWW www = send("/api/token", form);
		yield return www;
		if (!reached(www))
			yield break;
		if (!string.IsNullOrEmpty(www.error)) {
			game.showContent(ID_NEWS);
			yield break;
		}
		yield return StartCoroutine(loggedIn(new JSONObject(www.text)));
	}

	//after a login or a renewal: the session is kept, the logged-in layout shows, then the
	//user's profile loads with its own parts
	IEnumerator loggedIn(JSONObject tokens)
	{
		PlayerPrefs.SetString("access_token", tokens.GetField("access_token").str);
		PlayerPrefs.SetString("refresh_token", tokens.GetField("refresh_token").str);
		PlayerPrefs.SetString(LAST_TOKEN_TIME, DateTime.UtcNow.ToString("o"));
		loginSucess = true;
		game.StartCoroutine(game.loginIn());
		loadProfile = true;
		yield return StartCoroutine(getUserProfile());
		//the workout history, then the quiz that carries the user's coupon
		game.StartCoroutine(game.checkHistory());
	}

	//SEND button of the forgot password page
	public void forgotPasswordF()
	{
		StartCoroutine(forgotPassword());
	}

	public IEnumerator forgotPassword()
	{
		forgotError.text = string.Empty;
		WWWForm form = new WWWForm();
		form.AddField("email", forgotEmail.text);
		WWW www = send("/api/forgot", form);
		yield return www;
		if (!reached(www))
			yield break;
		if (!string.IsNullOrEmpty(www.error)) {
			forgotError.text = message(www);
			yield break;
		}
		game.popUpHandle("forgetSuccess");
	}

	//the products; with show, the products page then shows the current one on the card it opens with
	public IEnumerator getProductList(bool show)
	{
		productDetailLoading = true;
		WWW www = send("/api/products");
		yield return www;
		productDetailLoading = false;
		JSONObject list = answer(www);
		if (list == null)
			yield break;
		products = list;
		if (productCurrentNumber >= products.Count)
			productCurrentNumber = 0;
		productDetail = products[productCurrentNumber];
		if (!show)
			yield break;
		game.productNextInfo();
		game.productConfirm(game.product3D);
		game.StartCoroutine("productShow", "start");
	}

	public void getProductF()
	{
		StartCoroutine(getProductList(false));
	}

	//the new account form: game.newAccType[i] is the field named at i ("" is checked on the page only)
	static readonly string[] newAccFields = { "email", "", "password", "", "first_name", "last_name", "", "area_code", "phone", "area", "address" };
	//the edit profile form, the same way with game.newEditAccType
	static readonly string[] editAccFields = { "", "new_password", "", "first_name", "last_name", "area_code", "phone", "area", "address" };

	static void addFields(WWWForm form, string[] names, InputField[] fields)
	{
		for (int i = 0; i < names.Length; i++)
			if (names[i] != string.Empty)
				form.AddField(names[i], fields[i].text);
	}

	//creates the account; createResult is "success" or the server's message
	public IEnumerator createAccToServer()
	{
		WWWForm form = new WWWForm();
		addFields(form, newAccFields, game.newAccType);
		form.AddField("birthday", game.dateString.text);
		WWW www = send("/api/users", form);
		yield return www;
		if (www.responseHeaders.Count == 0)
			createResult = "No Internet Connection";
		else
			createResult = string.IsNullOrEmpty(www.error) ? "success" : message(www);
	}

	//saves the edited profile, checked against the old password from the popup. A refused edit
	//stays on the edit page with the server's message: the loading screen ends, and the switch to
	//the success page that waits on this goes no further
	public IEnumerator editAccToServer()
	{
		WWWForm form = new WWWForm();
		addFields(form, editAccFields, game.newEditAccType);
		form.AddField("birthday", game.dateEditString.text);
		form.AddField("old_password", oldPasswordType.text);
		WWW www = send("/api/user/profile", form);
		yield return www;
		if (answer(www) != null)
			yield break;
		game.StartCoroutine(game.firstLoad());
		while (true)
			yield return null;
	}

	//the user's profile; with loadProfile, the profile's own parts too: the avatar, and the user's
	//code with its menu entry
	public IEnumerator getUserProfile()
	{
		WWW www = send("/api/user/profile");
		yield return www;
		JSONObject profile = answer(www);
		if (profile == null)
			yield break;
		infoObj = profile;
		//the profile page shows the cart next
		yield return StartCoroutine(getCart(false));
		if (!loadProfile)
			yield break;
		game.StartCoroutine(game.loadProfilePic());
		if (infoObj.GetField("coupon") != null && infoObj.GetField("coupon").str != string.Empty)
			game.havePromCode(infoObj.GetField("coupon").str);
	}

	//the user's orders, or null when there are none to show
	public IEnumerator getOrder()
	{
		WWW www = send("/api/orders");
		yield return www;
		orders = answer(www);
	}

	//one order's items; null when they could not be had
	public IEnumerator getOrderDetail(string orderId)
	{
		orderDetail = null;
		WWW www = send("/api/orders/" + orderId);
		yield return www;
		orderDetail = answer(www);
	}

	//the programme of workoutType for this user, or null when it could not be had
	public IEnumerator getWorkouts()
	{
		WWW www = send("/api/workouts?type=" + workoutType);
		yield return www;
		workouts = string.IsNullOrEmpty(www.error) ? new JSONObject(www.text) : null;
		if (workouts != null && workouts.GetField("campaign_id") != null)
			campaignId = workouts.GetField("campaign_id").str;
	}

	//the check-in photos; the last list stays when the request fails
	public IEnumerator getWorkoutHistory()
	{
		WWW www = send("/api/workout-history");
		yield return www;
		JSONObject history = answer(www);
		if (history != null)
			workoutHistory = history;
	}

	//a workout's score question and answers, and the user's coupon
	public IEnumerator getQuiz(string workoutId)
	{
		WWW www = send("/api/quiz/" + workoutId);
		yield return www;
		JSONObject answers = answer(www);
		if (answers != null)
			quiz = answers;
	}

	//a check-in: the score with the photo, or the waist and weight
	public IEnumerator submitAnswer(string score, string workoutId, byte[] image, string waist, string weight)
	{
		WWWForm form = new WWWForm();
		form.AddField("workout_id", workoutId);
		if (score != null)
			form.AddField("score", score);
		if (image != null)
			form.AddBinaryData("image", image, "workout.jpg", "image/jpeg");
		form.AddField("waist", waist ?? string.Empty);
		form.AddField("weight", weight ?? string.Empty);
		WWW www = send("/api/answers", form);
		yield return www;
		answer(www);
	}

	//the user's treatments, then their page is built
	public IEnumerator treatmentGetServer()
	{
		WWW www = send("/api/treatments");
		yield return www;
		JSONObject treatments = answer(www);
		if (treatments == null)
			yield break;
		treatmentObj = treatments;
		game.StartCoroutine(game.addUITreatment());
	}

	//the chosen language, for the server's messages to this user
	public IEnumerator updateUserLang()
	{
		WWWForm form = new WWWForm();
		form.AddField("language", PlayerPrefs.GetString("language"));
		WWW www = send("/api/user/language", form);
		yield return www;
		reached(www);
	}

	//this device stops getting the user's notifications
	public IEnumerator removeDeviceToken(string token)
	{
		WWWForm form = new WWWForm();
		form.AddField("token", token);
		WWW www = send("/api/device-token/remove", form);
		yield return www;
	}

	//checkout: the delivery methods, under the given caption
	public IEnumerator getDeliveryDetail(string label)
	{
		WWW www = send("/api/delivery");
		yield return www;
		JSONObject detail = answer(www);
		if (detail == null)
			yield break;
		List<Dropdown.OptionData> methods = new List<Dropdown.OptionData> { new Dropdown.OptionData(label) };
		for (int i = 0; i < detail.GetField("methods").Count; i++)
			methods.Add(new Dropdown.OptionData(detail.GetField("methods")[i].GetField("name").str));
		deliveryMethod.options = methods;
	}

	//redeems the code in promotionCode; the balance that checkout reads takes the new pounds
	public IEnumerator promoCodeAdd()
	{
		WWWForm form = new WWWForm();
		form.AddField("code", promotionCode.text);
		WWW www = send("/api/promo", form);
		yield return www;
		if (!reached(www))
			yield break;
		//a refused code has its own popup; a refused session keeps the server's message
		if (!string.IsNullOrEmpty(www.error)) {
			game.popUpHandle(www.error.StartsWith("401") ? message(www) : "promotionCodeFail");
			yield break;
		}
		infoObj.GetField("pounds_available").n = new JSONObject(www.text).GetField("pounds_available").n;
		game.popUpHandle("promotionCodeSuccess");
	}

	//fresh links (pictures and videos) of the programme; kept only when the server answers
	public IEnumerator getUrl()
	{
		WWW www = send("/api/workouts?type=" + workoutType);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
			workouts = new JSONObject(www.text);
	}

	public void BranchLogout()
	{
		Branch.logout();
	}

	//the pages a link can open, by name
	static readonly Dictionary<string, int> pageNames = new Dictionary<string, int> {
		{ "news", ID_NEWS }, { "product", ID_PRODUCT }, { "portal", ID_PORTAL }, { "scan", ID_MINUS_PAY },
		{ "me", ID_ME }, { "setting", ID_SETTING }, { "login", ID_LOGIN }, { "my_pounds", ID_MY_POUNDS },
		{ "edit_profile", ID_EDIT_PROFILE }, { "terms", ID_TERMS }, { "privacy", ID_PRIVACY },
		{ "schedule", ID_SCHEDULE }, { "forget_password", ID_FORGET_PASSWORD }, { "new_account", ID_NEW_AC },
		{ "workout", ID_WORKOUT }, { "cart", ID_MY_CART }, { "body_type", ID_BODY_TYPE }, { "ts_pounds", ID_TS_POUNDS }
	};

	//opens the page a link names, as its menu button does; a product link's content is the
	//product's _id
	public void navigateToPage(string page, string content)
	{
		if (!pageNames.ContainsKey(page)) {
			Debug.Log("No page " + page);
			return;
		}
		int id = pageNames[page];
		if (id == ID_PRODUCT && content != null && products != null)
			for (int i = 0; i < products.Count; i++)
				if (products[i].GetField("_id").str == content)
					productCurrentNumber = i;
		if (id == ID_MY_CART) {
			getCartF();
			return;
		}
		game.showContent(id);
		if (id == ID_ME)
			game.profileShowF();
		if (id == ID_WORKOUT)
			game.workoutShowF();
		if (id == ID_BODY_TYPE)
			game.bodyTypeF();
	}

	//confirm button of a product card, or row 1 to 4 of its body type picker
	public void addToCartF(string bodyTypeRow)
	{
		StartCoroutine(addToCart(bodyTypeRow));
	}

	public IEnumerator addToCart(string bodyTypeRow)
	{
		WWWForm form = new WWWForm();
		form.AddField("product_id", productDetail.GetField("_id").str);
		form.AddField("quantity", int.Parse(game.productNum.text));
		if (bodyTypeRow != string.Empty)
			form.AddField("body_type_id", productDetail.GetField("body_type_array")[int.Parse(bodyTypeRow) - 1].GetField("_id").str);
		WWW www = send("/api/cart", form);
		yield return www;
		JSONObject newCart = answer(www);
		if (newCart == null)
			yield break;
		cart = newCart;
		game.popUpHandle("addToCart");
	}

	//the cart page
	public void getCartF()
	{
		StartCoroutine(getCart(true));
	}

	//the cart; with show, the cart page is built and opened
	public IEnumerator getCart(bool show)
	{
		WWW www = send("/api/cart");
		yield return www;
		JSONObject newCart = answer(www);
		if (newCart == null)
			yield break;
		cart = newCart;
		if (!show)
			yield break;
		game.myCart();
		game.showContent(ID_MY_CART);
	}

	//a cart line's new quantity, 0 to remove it; then the cart shows again
	public IEnumerator changeCart(string lineId, float quantity)
	{
		WWWForm form = new WWWForm();
		form.AddField("quantity", (int)quantity);
		WWW www = send("/api/cart/" + lineId, form);
		yield return www;
		JSONObject newCart = answer(www);
		if (newCart == null)
			yield break;
		cart = newCart;
		game.myCart();
	}

	//the video player plays the url
	public void changeVideo(string url)
	{
		game.ts20MediaPlayer.scrMedia.Load(url);
		game.ts20MediaPlayer.scrMedia.Play();
	}

	public void closeVideo()
	{
		game.ts20MediaPlayer.videoUnLoad();
	}

	//a link that opens the app with the user's code
	static string couponLink(string coupon, string appUrl, string promoText)
	{
		return Branch.link(appUrl, promoText, new Dictionary<string, string> { { "promoCode", coupon } });
	}

	//the share sheet gets the user's code between the two texts, then the link
	public void shareLink(string coupon, string nickname, string descript1, string descript2, string appUrl, string promoText)
	{
		new NativeShare().SetSubject(promoText).SetText(nickname + descript1 + coupon + descript2 + couponLink(coupon, appUrl, promoText)).Share();
	}

	//the link goes to the clipboard
	public void getLink(string coupon, string appUrl, string promoText)
	{
		UniClipboard.SetText(couponLink(coupon, appUrl, promoText));
		game.popUpHandle("copySuccess");
	}
}
