/*
 * Captures a photo from the device camera or an album image, checks the account create and edit
 * forms, and acts on the text of scanned QR codes. webCamStart creates the WebCamTexture, turns
 * and sizes the preview, and waits for real frames. The webCamShootCount countdown then calls
 * webcamShoot, which copies the frame into takePhoto and stores it as JPEG bytes in workoutImage;
 * photoFormAlbum fills the same fields from an album texture. checkQR polls resultT until a
 * scanner result appears and passes it to goToQR, which reads query-style values through
 * findOutText. qrFormAlbum hands a downscaled album image to ZXingScanner, and qrLoadCount reports
 * a failure if no result has arrived after five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class AccountPhotoPage : MonoBehaviour
{
	/// <summary>
	/// Orders strings of the form "Y:n M:n D:n" by year, then month, then day, and returns the
	/// numeric difference of the first part that differs. For example, "Y:3 M:4 D:1" against "Y:3
	/// M:2 D:9" has equal years and returns 4 - 2 = 2, so a sorts after b. Each string needs at
	/// least three space-separated parts with integer values, or Split indexing or Int32.Parse
	/// throws.
	/// </summary>
	public virtual int sortDay(String a, String b)
	{
		String[] aL = a.Split(' ');
		String[] bL = b.Split(' ');
		a = aL[0].Replace("Y:", String.Empty);
		b = bL[0].Replace("Y:", String.Empty);
		int aa = Int32.Parse(a);
		int bb = Int32.Parse(b);
		if (a != b)
		{
			return aa - bb;
		}
		a = aL[1].Replace("M:", String.Empty);
		b = bL[1].Replace("M:", String.Empty);
		aa = Int32.Parse(a);
		bb = Int32.Parse(b);
		if (a != b)
		{
			return aa - bb;
		}
		a = aL[2].Replace("D:", String.Empty);
		b = bL[2].Replace("D:", String.Empty);
		aa = Int32.Parse(a);
		bb = Int32.Parse(b);
		return aa - bb;
	}
	public virtual  void photoFormAlbum(Texture2D img)
	{
		// Marks the current photo as coming from the album; webCamStart clears this flag again.
		this.node.uploadFormAlbumT = true;
		StopCoroutine("webCamShootCount");
		this.webCamControl.SetActive(false);
		Destroy(this.takePhoto);
		// Copies the pixels into a new RGB24 texture owned by this page, so the encoded JPEG has
		// no alpha. The previous takePhoto is destroyed just before this.
		this.takePhoto = new Texture2D(img.width,img.height,TextureFormat.RGB24,false);
		this.takePhoto.SetPixels(img.GetPixels());
		this.takePhoto.Apply();
		this.webCamUI.GetComponent<RawImage>().texture = this.takePhoto;
		// Fits the preview to 1080 on its shorter side, using integer division. A 1920x1080 image
		// gets a size of 1920x1080, and a 1080x1920 image gets 1080 wide by 1920 high.
		if (this.webCamUI.GetComponent<RawImage>().texture.width > this.webCamUI.GetComponent<RawImage>().texture.height)
		{
			Vector2 size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
			size.y = 1080;
			this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
			int scaledWidth = ((1080 * this.webCamUI.GetComponent<RawImage>().texture.width) / this.webCamUI.GetComponent<RawImage>().texture.height);
			size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
			size.x = scaledWidth;
			this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
		}
		else
		{
			Vector2 size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
			size.x = 1080;
			this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
			int scaledHeight = ((1080 * this.webCamUI.GetComponent<RawImage>().texture.height) / this.webCamUI.GetComponent<RawImage>().texture.width);
			size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
			size.y = scaledHeight;
			this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
		}
		// Resets webCamUI's horizontal scale to 1 and its z rotation to 0, so the album image is
		// shown upright and not flipped.
		Vector3 scale = this.webCamUI.transform.localScale;
		scale.x = 1;
		this.webCamUI.transform.localScale = scale;
		Vector3 angles = this.webCamUI.transform.localEulerAngles;
		angles.z = 0;
		this.webCamUI.transform.localEulerAngles = angles;
		this.workoutImage = this.takePhoto.EncodeToJPG();
		this.webcamTexture.Stop();
		this.webcamIcon.SetActive(false);
		this.photoFirstBtn.SetActive(false);
		this.workoutLevelConfirmBtn.SetActive(true);
		this.webCamUIClickMove.SetActive(true);
	}
	public virtual IEnumerator webCamStart()
	{
		// Requests 1280x720 at 25 fps. The preview texture is assigned before Play, and the device
		// count is checked only after one frame.
		this.node.uploadFormAlbumT = false;
		this.webCamState = true;
		this.webCamBreakNum = 0;
		this.shootMoveValue = 0;
		this.webCamUIClickMove.SetActive(false);
		this.webCamUIClickBlock.SetActive(false);
		UnityEngine.Object.Destroy(this.webcamTexture);
		this.webcamTexture = new WebCamTexture(1280,720,25);
		this.webCamUI.GetComponent<RawImage>().texture = this.webcamTexture;
		yield return new WaitForEndOfFrame();
		if (WebCamTexture.devices.Length != 0)
		{
			this.webcamTexture.Play();
		}
		else
		{
			this.showContent(connectNode.ID_ERROR_PAGE);
			this.errorT.text = "Please enable to access camera!";
			yield break;
		}
		yield return new WaitForEndOfFrame();
		// A reported rotation of 90 turns the preview objects to 270 on z, and any other angle
		// turns them to 90.
		if (this.webcamTexture.videoRotationAngle == 90)
		{
			Vector3 angles = this.webCamG.transform.eulerAngles;
			angles.z = 270;
			this.webCamG.transform.eulerAngles = angles;
			angles = this.webCamG2.transform.eulerAngles;
			angles.z = 270;
			this.webCamG2.transform.eulerAngles = angles;
			angles = this.webCamControl.transform.Find("webcam").transform.eulerAngles;
			angles.z = 270;
			this.webCamControl.transform.Find("webcam").transform.eulerAngles = angles;
		}
		else
		{
			Vector3 angles = this.webCamG.transform.eulerAngles;
			angles.z = 90;
			this.webCamG.transform.eulerAngles = angles;
			angles = this.webCamG2.transform.eulerAngles;
			angles.z = 90;
			this.webCamG2.transform.eulerAngles = angles;
			angles = this.webCamControl.transform.Find("webcam").transform.eulerAngles;
			angles.z = 90;
			this.webCamControl.transform.Find("webcam").transform.eulerAngles = angles;
		}
		// Sets a negative width, which mirrors the preview horizontally, from the texture size
		// known at this point.
		float mirroredWidth = (((this.webCamUI.GetComponent<RectTransform>().sizeDelta.y * 1f) * ((this.webcamTexture.width * 1f) / (this.webcamTexture.height * 1f))) * -1);
		Vector2 size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
		size.x = mirroredWidth;
		this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
		// WebCamTexture reports a small placeholder size until frames arrive, so this waits for a
		// width above 16, for at most 2000 frames.
		while ((webcamTexture.width <= 16) && (webCamBreakNum < 2000))
		{
			yield return new WaitForEndOfFrame();
			webCamBreakNum++;
		}
		// Recomputes the width from the real aspect ratio and makes it positive again. With
		// sizeDelta.y at 1080 and a 1280x720 feed, the width becomes 1920 and the height is set to
		// 1080.
		float width = ((this.webCamUI.GetComponent<RectTransform>().sizeDelta.y * 1f) * ((this.webcamTexture.width * 1f) / (this.webcamTexture.height * 1f)));
		size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
		size.x = width;
		this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
		size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
		size.y = 1080;
		this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
	}
	public virtual  void webCamStop()
	{
		this.webCamState = false;
		this.webcamTexture.Stop();
	}
	/// <summary>
	/// Restarts the camera feed and shows it in the "webcam" child of webCamControl. Any visible
	/// countdown is hidden.
	/// </summary>
	public virtual  void webcamStartControl()
	{
		this.countDown.SetActive(false);
		this.webcamTexture.Stop();
		this.webcamTexture.Play();
		this.webCamControl.SetActive(true);
		this.webCamControl.transform.Find("webcam").GetComponent<RawImage>().texture = this.webcamTexture;
	}
	/// <summary>
	/// Moves to the next camera and wraps to index 0 after the last one. The texture is stopped
	/// before deviceName changes. The rotation coroutine starts even when no device is found.
	/// </summary>
	public virtual  void webcamChangeDevice()
	{
		this.webcamTexture.Stop();
		this.devices = WebCamTexture.devices;
		if (this.devices.Length > 0)
		{
			this.devicesNum++;
			if (this.devicesNum >= this.devices.Length)
			{
				this.devicesNum = 0;
			}
			this.webcamTexture.deviceName = this.devices[this.devicesNum].name;
			this.webcamTexture.Play();
		}
		this.StartCoroutine("webcamChangeDeviceRotation");
	}
	/// <summary>
	/// Repeats webCamStart's orientation step for the new device. Unlike webCamStart, it leaves the
	/// preview width at its negative, mirrored value.
	/// </summary>
	public virtual IEnumerator webcamChangeDeviceRotation()
	{
		yield return new WaitForEndOfFrame();
		if (this.webcamTexture.videoRotationAngle == 90)
		{
			Vector3 angles = this.webCamG.transform.eulerAngles;
			angles.z = 270;
			this.webCamG.transform.eulerAngles = angles;
			angles = this.webCamG2.transform.eulerAngles;
			angles.z = 270;
			this.webCamG2.transform.eulerAngles = angles;
			angles = this.webCamControl.transform.Find("webcam").transform.eulerAngles;
			angles.z = 270;
			this.webCamControl.transform.Find("webcam").transform.eulerAngles = angles;
		}
		else
		{
			Vector3 angles = this.webCamG.transform.eulerAngles;
			angles.z = 90;
			this.webCamG.transform.eulerAngles = angles;
			angles = this.webCamG2.transform.eulerAngles;
			angles.z = 90;
			this.webCamG2.transform.eulerAngles = angles;
			angles = this.webCamControl.transform.Find("webcam").transform.eulerAngles;
			angles.z = 90;
			this.webCamControl.transform.Find("webcam").transform.eulerAngles = angles;
		}
		float mirroredWidth = (((this.webCamUI.GetComponent<RectTransform>().sizeDelta.y * 1f) * ((this.webcamTexture.width * 1f) / (this.webcamTexture.height * 1f))) * -1);
		Vector2 size = this.webCamUI.GetComponent<RectTransform>().sizeDelta;
		size.x = mirroredWidth;
		this.webCamUI.GetComponent<RectTransform>().sizeDelta = size;
	}
	public virtual  void webcamClose()
	{
		this.webCamControl.SetActive(false);
	}
	/// <summary>
	/// Maps the body type codes T1, T2, S1 and S2 to indices 0 to 3 of photoQUAVALOR and photoType,
	/// and sets both the primary and the _2 copies. The day is shown with two digits, so 7 becomes
	/// "07". Any other code changes nothing, including the day text.
	/// </summary>
	public virtual  void photoChangeUI(int day, string bodyType)
	{
		if (bodyType == "T1")
		{
			this.photoTS20G.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[0];
			this.photoTypeG.transform.GetComponent<RawImage>().texture = this.photoType[0];
			this.photoTS20G_2.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[0];
			this.photoTypeG_2.transform.GetComponent<RawImage>().texture = this.photoType[0];
			this.photoDay.text = day.ToString("00");
			this.photoDay_2.text = day.ToString("00");
		}
		else if (bodyType == "T2")
		{
			this.photoTS20G.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[1];
			this.photoTypeG.transform.GetComponent<RawImage>().texture = this.photoType[1];
			this.photoTS20G_2.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[1];
			this.photoTypeG_2.transform.GetComponent<RawImage>().texture = this.photoType[1];
			this.photoDay.text = day.ToString("00");
			this.photoDay_2.text = day.ToString("00");
		}
		else if (bodyType == "S1")
		{
			this.photoTS20G.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[2];
			this.photoTypeG.transform.GetComponent<RawImage>().texture = this.photoType[2];
			this.photoTS20G_2.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[2];
			this.photoTypeG_2.transform.GetComponent<RawImage>().texture = this.photoType[2];
			this.photoDay.text = day.ToString("00");
			this.photoDay_2.text = day.ToString("00");
		}
		else if (bodyType == "S2")
		{
			this.photoTS20G.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[3];
			this.photoTypeG.transform.GetComponent<RawImage>().texture = this.photoType[3];
			this.photoTS20G_2.transform.GetComponent<RawImage>().texture = this.photoQUAVALOR[3];
			this.photoTypeG_2.transform.GetComponent<RawImage>().texture = this.photoType[3];
			this.photoDay.text = day.ToString("00");
			this.photoDay_2.text = day.ToString("00");
		}
	}
	/// <summary>
	/// Has the same capture path as photoFormAlbum, but with the live frame. It keeps the existing
	/// preview size and leaves uploadFormAlbumT as it is.
	/// </summary>
	public virtual  void webcamShoot()
	{
		StopCoroutine("webCamShootCount");
		this.webCamControl.SetActive(false);
		Destroy(this.takePhoto);
		this.takePhoto = new Texture2D(this.webcamTexture.width,this.webcamTexture.height,TextureFormat.RGB24,false);
		this.takePhoto.SetPixels(this.webcamTexture.GetPixels());
		this.takePhoto.Apply();
		this.workoutImage = this.takePhoto.EncodeToJPG();
		this.webcamTexture.Stop();
		this.webcamIcon.SetActive(false);
		this.photoFirstBtn.SetActive(false);
		this.workoutLevelConfirmBtn.SetActive(true);
		this.webCamUIClickMove.SetActive(true);
	}
	/// <summary>
	/// Stops any running countdown first, so only one countdown runs at a time. Stopping by name
	/// works here because the countdown is also started by name.
	/// </summary>
	public virtual void webCamShootCountF(int num)
	{
		StopCoroutine("webCamShootCount");
		StartCoroutine("webCamShootCount",num);
	}
	/// <summary>
	/// Counts down in real time, so timeScale has no effect. With num = 3 it shows "2", then "1",
	/// then hides the label, waits one more second and shoots. A num of 1 or less shoots after one
	/// second without showing any digits.
	/// </summary>
	public virtual IEnumerator webCamShootCount(int num)
	{
		for (;;)
		{
			num--;
			if (num > 0)
			{
				// Turning the label off and on again re-enables it for each number.
				this.countDown.SetActive(false);
				this.countDown.SetActive(true);
				this.countDown.GetComponent<Text>().text = num.ToString();
			}
			else
			{
				this.countDown.SetActive(false);
				yield return new WaitForSecondsRealtime(1f);
				this.webcamShoot();
				yield break;
			}
			yield return new WaitForSecondsRealtime(1f);
		}
	}
	/// <summary>
	/// Checks one create-account field per index. 0 is the email, which must contain "@" and "."; 2
	/// is a password of 8 to 31 characters; 3 is the confirmation, which must equal field 2; 4 is a
	/// non-empty name; 5 checks newAccType[8] for a phone number. Index 1 has no check. Each
	/// failure clears newAccPass, shows a popup and requests that checkCreateAccAll stop.
	/// </summary>
	public virtual  void checkCreateAcc(int checkNum)
	{
		if (checkNum == 0)
		{
			if (this.newAccType[0].text.Contains("@") && this.newAccType[0].text.Contains("."))
			{
				this.createForm[0].color = new Color(0.2f,0.2f,0.2f,1f);
			}
			else
			{
				this.createForm[0].color = new Color(1f,0.1f,0.1f,1f);
				this.newAccPass = false;
				this.popUpHandle("Incorrect Email Format");
				StopCoroutine("checkCreateAccAll");
			}
		}
		if (checkNum == 2)
		{
			// A password check colours createForm entries 2 and 3, and the confirmation colours
			// entry 4, so createForm indices are not those of newAccType.
			if (this.newAccType[2].text.Length >= 8 && this.newAccType[2].text.Length < 32)
			{
				this.createForm[2].color = new Color(0.2f,0.2f,0.2f,1f);
				this.createForm[3].color = new Color(0.2f,0.2f,0.2f,1f);
			}
			else
			{
				this.createForm[2].color = new Color(1f,0.1f,0.1f,1f);
				this.createForm[3].color = new Color(1f,0.1f,0.1f,1f);
				this.newAccPass = false;
				this.popUpHandle("Incorrect Password Format");
				StopCoroutine("checkCreateAccAll");
			}
		}
		if (checkNum == 3)
		{
			if (this.newAccType[3].text == this.newAccType[2].text)
			{
				this.createForm[4].color = new Color(0.2f,0.2f,0.2f,1f);
			}
			else
			{
				this.createForm[4].color = new Color(1f,0.1f,0.1f,1f);
				this.newAccPass = false;
				this.popUpHandle("Incorrect Confirm Password");
				StopCoroutine("checkCreateAccAll");
			}
		}
		if (checkNum == 4 && this.newAccType[4].text.Length == 0)
		{
			this.newAccPass = false;
			this.popUpHandle("Please fill in your name");
			StopCoroutine("checkCreateAccAll");
		}
		if (checkNum == 5 && this.newAccType[8].text.Length == 0)
		{
			this.newAccPass = false;
			this.popUpHandle("Please fill in your phone number");
			StopCoroutine("checkCreateAccAll");
		}
	}
	/// <summary>
	/// Resets the text of the selected input field to the normal dark grey. If nothing is selected,
	/// the null access throws inside the try and is ignored.
	/// </summary>
	public virtual  void startEdit()
	{
		try
		{
			if (EventSystem.current.currentSelectedGameObject.GetComponent<InputField>())
			{
				EventSystem.current.currentSelectedGameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,1f);
			}
		}
		catch (Exception)
		{
		}
	}
	public virtual  void checkEditAcc()
	{
		// An empty new password is allowed, which leaves the password unchanged. The checks run in
		// order, only the first failure is shown, and a failure clears newEditPass.
		if (this.newEditAccType[1].text != String.Empty && this.newEditAccType[1].text.Length < 8)
		{
			// An error shows the text in red and the placeholder in red at alpha 0.27. Success
			// restores dark grey at the same alphas.
			newEditAccType[1].transform.Find("Text").GetComponent<Text>().color = new Color(1f,0.1f,0.1f,1f);
			newEditAccType[1].transform.Find("Placeholder").GetComponent<Text>().color = new Color(1f,0.1f,0.1f,0.27f);
			this.popUpHandle(this.languageChange.pwIncorrectFormat);
			this.newEditPass = false;
		}
		else
		{
			newEditAccType[1].transform.Find("Text").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,1f);
			newEditAccType[1].transform.Find("Placeholder").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,0.27f);
			if (this.newEditAccType[2].text != this.newEditAccType[1].text)
			{
				newEditAccType[2].transform.Find("Text").GetComponent<Text>().color = new Color(1f,0.1f,0.1f,1f);
				newEditAccType[2].transform.Find("Placeholder").GetComponent<Text>().color = new Color(1f,0.1f,0.1f,0.27f);
				this.popUpHandle(this.languageChange.confirmIncorrect);
				this.newEditPass = false;
			}
			else
			{
				newEditAccType[2].transform.Find("Text").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,1f);
				newEditAccType[2].transform.Find("Placeholder").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,0.27f);
				if (this.newEditAccType[3].text == string.Empty)
				{
					newEditAccType[3].transform.Find("Text").GetComponent<Text>().color = new Color(1f,0.1f,0.1f,1f);
					newEditAccType[3].transform.Find("Placeholder").GetComponent<Text>().color = new Color(1f,0.1f,0.1f,0.27f);
					this.popUpHandle(this.languageChange.fillUserName);
					this.newEditPass = false;
				}
				else
				{
					newEditAccType[3].transform.Find("Text").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,1f);
					newEditAccType[3].transform.Find("Placeholder").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,0.27f);
					// Only when all checks pass is the password message popup shown.
					this.popUpPWMsgShow();
				}
			}
		}
	}
	/// <summary>
	/// Undoes the red error colours of edit field checkNum and leaves its contents as they are.
	/// </summary>
	public virtual  void checkEditAccChange(int checkNum)
	{
		newEditAccType[checkNum].transform.Find("Text").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,1f);
		newEditAccType[checkNum].transform.Find("Placeholder").GetComponent<Text>().color = new Color(0.2f,0.2f,0.2f,0.27f);
	}
	public virtual  void checkCreateAccAllF()
	{
		StartCoroutine("checkCreateAccAll");
	}
	/// <summary>
	/// Sets newAccPass to true, requests checkCreateAcc by name for indices 0 to 5, and then opens
	/// the register-success page only if no check cleared the flag.
	/// </summary>
	public virtual IEnumerator checkCreateAccAll()
	{
		this.newAccPass = true;
		for (int i = 0; i < 6; i++)
		{
			yield return StartCoroutine("checkCreateAcc",i);
		}
		if (newAccPass)
		{
			this.showContent(connectNode.ID_REGISTER_SUCCESS);
		}
	}
	public virtual  void checkEditAccAllF()
	{
		StartCoroutine(checkEditAccAll());
	}
	/// <summary>
	/// Sets newEditPass to true before the edit checks run, so only a failed check in checkEditAcc
	/// can stop the edit-success page from opening.
	/// </summary>
	public virtual IEnumerator checkEditAccAll()
	{
		this.newEditPass = true;
		yield return StartCoroutine("checkEditAcc");
		if (newEditPass)
		{
			this.showContent(connectNode.ID_EDIT_SUCCESS);
		}
	}
	/// <summary>
	/// Every half second it clears the current staff value, here and on node. Once resultT holds
	/// text, it strips double quotes, shows the QR loading object, hides loadBack and hands the
	/// text to goToQR. The loop then ends, so a later scan needs the coroutine started again.
	/// </summary>
	public virtual IEnumerator checkQR()
	{
		for (;;)
		{
			yield return new WaitForSeconds(0.5f);
			currentStaff = string.Empty;
			this.node.currentStaff = currentStaff;
			if (this.resultT.text != String.Empty)
			{
				this.paymentError.text = string.Empty;
				String resultS = this.resultT.text.Replace("\"", string.Empty);
				print(resultS);
				this.loadQR.SetActive(true);
				this.loadBack.SetActive(false);
				this.goToQR(resultS);
				break;
			}
			else
			{
				this.loadQR.SetActive(false);
			}
			yield return null;
		}
	}
	/// <summary>
	/// Any text containing promoCode fills node.promotionCode and starts node.promoCodeAdd. For
	/// example, "x?page=shop&amp;content=5" navigates with "shop" and "5". Text without "page="
	/// opens the cart and is opened in a browser only if it has no promo code and is an absolute
	/// http or https link. Clearing resultT at the end keeps a restarted checkQR from handling the
	/// same result twice.
	/// </summary>
	public virtual  void goToQR(string url)
	{
		if (url.Contains("promoCode"))
		{
			Debug.Log(">>>>Find" + this.findOutText(url,"promoCode"));
			this.node.promotionCode.text = this.findOutText(url,"promoCode");
			StartCoroutine(this.node.promoCodeAdd());
		}
		if (url.Contains("page="))
		{
			if (url.Contains("content="))
			{
				this.node.navigateToPage(findOutText(url,"page"),findOutText(url,"content"));
			}
			else
			{
				this.node.navigateToPage(findOutText(url,"page"),null);
			}
		}
		else
		{
			this.showContent(connectNode.ID_MY_CART);
			if (!url.Contains("promoCode") && this.isWebLink(url))
			{
				Application.OpenURL(url);
			}
		}
		this.resultT.text = string.Empty;
		this.loadQR.SetActive(false);
	}
	/// <summary>
	/// Accepts only absolute URIs, after trimming, whose scheme is http or https.
	/// </summary>
	private bool isWebLink(string url)
	{
		Uri uri;
		return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}
	/// <summary>
	/// Returns the text after "target=" up to the next "&amp;". For example,
	/// "a?promoCode=ABC&amp;x=1" splits into "a?" and "ABC&amp;x=1", which gives "ABC". The text
	/// must contain "target=" with something after it; otherwise index 1 does not exist and the
	/// call throws.
	/// </summary>
	public virtual  string findOutText(string text, string target)
	{
		string[] tempArray = text.Split(new string[] { target + "=" }, StringSplitOptions.RemoveEmptyEntries);
		string result;
		if (tempArray[1].Contains("&"))
		{
			string[] tempArray2 = tempArray[1].Split('&');
			result = tempArray2[0];
		}
		else
		{
			result = tempArray[1];
		}
		return result;
	}
	/// <summary>
	/// Scales album images so that the longer side is at most 800 before QR decoding. For example,
	/// 1600x1200 becomes 800x600. Smaller images skip the resize and are decoded as they are.
	/// </summary>
	public virtual  void qrFormAlbum(Texture2D img)
	{
		// Destroys the texture scaled for the previous scan before a new one may be created.
		if (resizedTexQR != null)
		{
			UnityEngine.Object.Destroy(resizedTexQR);
		}
		this.resizedTexQR = null;
		this.loadBack.SetActive(true);
		if (img.width > img.height)
		{
			if (img.width > 800)
				VacuumShaders.TextureExtensions.TextureResizePro.ResizePro(img,800,(int)Mathf.Ceil((800f * img.height) / img.width),out this.resizedTexQR,false);
		}
		else
		{
			if (img.height > 800)
				VacuumShaders.TextureExtensions.TextureResizePro.ResizePro(img,(int)Mathf.Ceil((800f * img.width) / img.height),800,out this.resizedTexQR,false);
		}
		// Scans the downscaled copy when one was made and the original image otherwise. Setting
		// qrScran asks the scanner to process it, and the five-second timeout starts.
		this.ZXingScanner.qrScanTexture = this.resizedTexQR != null ? this.resizedTexQR : img;
		this.ZXingScanner.qrScran = true;
		StartCoroutine(qrLoadCount());
	}
	/// <summary>
	/// After five seconds, if the page is still ID_MINUS_PAY and loadBack is still active, a "QR
	/// code not found" popup appears. A result found in checkQR hides loadBack first, so no popup
	/// appears.
	/// </summary>
	public virtual IEnumerator qrLoadCount()
	{
		yield return new WaitForSeconds(5);
		if (pageState == connectNode.ID_MINUS_PAY && this.loadBack.active)
		{
			this.popUpHandle(this.languageChange.qrCodeNotFind);
			this.loadBack.SetActive(false);
		}
	}
	/// <summary>
	/// Starts node's treatmentGetServer coroutine on this component, so it runs only while this
	/// component is active.
	/// </summary>
	public virtual  void getTreatment()
	{
		StartCoroutine(node.treatmentGetServer());
	}
}
