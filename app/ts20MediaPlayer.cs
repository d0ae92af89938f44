/*
 * Runs a video player screen: a play/pause toggle, a control bar that hides after idle seconds, an
 * elapsed/total time label, and a switch between portrait and landscape layouts. Start hooks the
 * player's end event and starts countTouch; Update refills counterNum on touch while countTouch
 * drains it once per second and hides blackBar at zero. videoCountF starts the per-frame
 * videoCount loop, which refreshes the time label and applies a layout only when phoneRotate shows
 * the orientation changed; videoStopCountF ends it. videoReset and the portrait branch both apply
 * the portrait layout and send the main camera to display 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ts20MediaPlayer : MonoBehaviour {

	public MediaPlayerCtrl scrMedia;

	public Texture playBtnT;
	public Texture pauseBtnT;
	public RawImage playBtn;

	public GameObject blackBar;

	public GameObject closeBtn;
	/// <summary>
	/// Seconds left before blackBar hides; Update sets it to 5 on touch and countTouch counts it
	/// down.
	/// </summary>
	public int counterNum;

	public Text videoTime;
	public GameObject video1;
	public bool vidoeCountStart;

	public GameObject workout;
	public bool workoutBefore;

	public GameObject workouts3D_Add;

	public GameObject rightBlock;
	public GameObject leftBlock;
	public CanvasScaler allCanvas;


	/// <summary>
	/// Last applied layout: 0 landscape left, 1 landscape right, 2 portrait; the initial 3 matches
	/// none, so the first videoCount pass applies whichever layout fits.
	/// </summary>
	public int phoneRotate = 3;


	/// <summary>
	/// mainCamera follows the selected display; camera1 is sent to display 1 only when display 0 is
	/// selected and a second display exists.
	/// </summary>
	public Camera mainCamera;
	public Camera camera1;


	// Use this for initialization
	void Start () {
		scrMedia.OnEnd += OnEnd;
		// Started by name and never stopped, so the idle countdown runs for the component's
		// lifetime.
		StartCoroutine("countTouch");
	}
	
	// Update is called once per frame
	void Update () {

		// While the primary button is held, every other frame tops the bar back up to 5 visible
		// seconds.
		if (  Input.GetMouseButton(0) && Time.frameCount % 2 == 0) 
		{
				counterNum = 5;
				// Update only runs while the component is enabled, so this holds exactly when the
				// bar is inactive.
				if(blackBar.gameObject.activeSelf != this.enabled)
				{
				 blackBar.SetActive (true);
				}
		}

	}
	
	public void playVideoPause()
	{
		// The button's current icon is the play/pause state: showing the play icon means paused,
		// so this press plays and swaps to the pause icon.
		if(playBtn.texture == playBtnT)
		{
			playBtn.texture = pauseBtnT;
			scrMedia.Play();
			// Starting playback again clears the finished flag set by OnEnd.
			m_bFinish = false;
		}
		else
		{
			playBtn.texture = playBtnT;
			scrMedia.Pause();
		}
	}
	
	IEnumerator countTouch() {
		
		while(true) {
			// Realtime wait, so the countdown keeps going when Time.timeScale is 0.
			yield return new WaitForSecondsRealtime(1);
				if(counterNum > 0)
				{
					counterNum--;
				}else
				{
					// At zero the bar is hidden again each second until a touch refills
					// counterNum.
					blackBar.SetActive(false);
				}

		}
		
		
	}

	

	public void videoUnLoad()
	{
		scrMedia.UnLoad();
	}

	/// <summary>
	/// Set when the player raises OnEnd, cleared when playVideoPause starts playback.
	/// </summary>
	public bool m_bFinish = false;

	public void videoReset()
	{
		// Marking portrait here keeps a running videoCount from reapplying portrait until another
		// orientation is taken.
		phoneRotate = 2;
		allCanvas.referenceResolution = new Vector2(1080, 1920);
		Screen.orientation = ScreenOrientation.Portrait;

		video1.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
		video1.GetComponent<RectTransform>().sizeDelta = new Vector2(1082, 595);
		video1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
		blackBar.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
		blackBar.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
		blackBar.GetComponent<RectTransform>().localPosition = new Vector3(0, -323, 0);
		closeBtn.GetComponent<RectTransform>().localPosition = new Vector3(483.55f, 1222, 0);

		rightBlock.SetActive(true);
		leftBlock.SetActive(true);

		// Native-resolution switch to display 0 is skipped when the screen width already matches
		// it; with two or more displays camera1 also goes to display 1.
		if(Display.displays.Length == 1 && Screen.width != Display.displays[0].systemWidth)
		{
			PlayerPrefs.SetInt("UnitySelectMonitor", 0);
			Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);

			mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
		}

		if(Display.displays.Length > 1 && Screen.width != Display.displays[0].systemWidth)
		{
			PlayerPrefs.SetInt("UnitySelectMonitor", 0);
			Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);

			mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
			camera1.SetTargetBuffers(Display.displays[1].colorBuffer, Display.displays[1].depthBuffer);
		}
	}

	public void videoCountF(string rotate){

		// Stopping by name first keeps a single videoCount loop alive; the string form is needed
		// on both calls, since a name only stops coroutines started by name.
		StopCoroutine("videoCount");
		StartCoroutine("videoCount", rotate);

	}

	public void videoStopCountF(){
		
		StopCoroutine("videoCount");
		// Clears the label so no stale time remains after the loop ends.
		videoTime.text = string.Empty;
		
	}

	/// <summary>
	/// "left" or "right" force that landscape layout whatever the device reports; any other value
	/// follows the device orientation.
	/// </summary>
	public IEnumerator videoCount(string rotate) {

		while(true) {

			// Minutes are the value /1000/60 and seconds its /1000 remainder mod 60, padded to two
			// digits; with whole numbers, 125000 gives "2:05".
			if(scrMedia.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
				videoTime.text = (scrMedia.GetSeekPosition()/1000/60).ToString() + ":" +(scrMedia.GetSeekPosition()/1000%60).ToString("00") + 
				                  " / " + (scrMedia.GetDuration()/1000/60).ToString() + ":" +(scrMedia.GetDuration()/1000%60).ToString("00");
			

			// The phoneRotate check applies this layout once per change instead of every frame.
			if((Input.deviceOrientation == DeviceOrientation.LandscapeLeft || rotate == "left") && phoneRotate != 0)
			{
					phoneRotate = 0;
					Screen.orientation = ScreenOrientation.LandscapeLeft;
					allCanvas.referenceResolution = new Vector2(1920, 1080);

					video1.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
					video1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
					blackBar.GetComponent<RectTransform>().localScale = new Vector3(1.6f, 1.6f, 1.6f);
					blackBar.GetComponent<RectTransform>().localPosition = new Vector3(0, -475, 0);
					closeBtn.GetComponent<RectTransform>().localPosition = new Vector3(540, 569, 0);

					rightBlock.SetActive(false);
					leftBlock.SetActive(false);

					// In landscape, a second display takes the main camera unless the screen is
					// already at its native width; only the first block that applies runs.
					if(Display.displays.Length > 1 && Screen.width != Display.displays[1].systemWidth)
					{
						PlayerPrefs.SetInt("UnitySelectMonitor", 1);
						Screen.SetResolution(Display.displays[1].systemWidth, Display.displays[1].systemHeight, true);
					
						mainCamera.SetTargetBuffers(Display.displays[1].colorBuffer, Display.displays[1].depthBuffer);
					}

					else if(Display.displays.Length == 1 && Screen.width != Display.displays[0].systemWidth)
					{
						PlayerPrefs.SetInt("UnitySelectMonitor", 0);
						Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);
						
						mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
					}

					else if(Display.displays.Length > 1 && Screen.width != Display.displays[0].systemWidth)
					{
						PlayerPrefs.SetInt("UnitySelectMonitor", 0);
						Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);
						
						mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
						camera1.SetTargetBuffers(Display.displays[1].colorBuffer, Display.displays[1].depthBuffer);
					}

			}
			else if((Input.deviceOrientation == DeviceOrientation.LandscapeRight || rotate == "right") && phoneRotate != 1)
			{
					phoneRotate = 1;
					allCanvas.referenceResolution = new Vector2(1920, 1080);
					Screen.orientation = ScreenOrientation.LandscapeRight;

					video1.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
					video1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
					blackBar.GetComponent<RectTransform>().localScale = new Vector3(1.6f, 1.6f, 1.6f);
					blackBar.GetComponent<RectTransform>().localPosition = new Vector3(0, -475, 0);
					closeBtn.GetComponent<RectTransform>().localPosition = new Vector3(540, 569, 0);

					rightBlock.SetActive(false);
					leftBlock.SetActive(false);

					// Same display choice as the left branch; only the first block that applies
					// runs.
					if(Display.displays.Length > 1 && Screen.width != Display.displays[1].systemWidth)
					{
						PlayerPrefs.SetInt("UnitySelectMonitor", 1);
						Screen.SetResolution(Display.displays[1].systemWidth, Display.displays[1].systemHeight, true);
						
						mainCamera.SetTargetBuffers(Display.displays[1].colorBuffer, Display.displays[1].depthBuffer);
					}
					
					else if(Display.displays.Length == 1 && Screen.width != Display.displays[0].systemWidth)
					{
						PlayerPrefs.SetInt("UnitySelectMonitor", 0);
						Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);
						
						mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
					}

					else if(Display.displays.Length > 1 && Screen.width != Display.displays[0].systemWidth)
					{
						PlayerPrefs.SetInt("UnitySelectMonitor", 0);
						Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);
						
						mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
						camera1.SetTargetBuffers(Display.displays[1].colorBuffer, Display.displays[1].depthBuffer);
					}

			}
			else if(Input.deviceOrientation == DeviceOrientation.Portrait && rotate != "left" && rotate != "right" && phoneRotate != 2)
			{
				phoneRotate = 2;
				allCanvas.referenceResolution = new Vector2(1080, 1920);
				Screen.orientation = ScreenOrientation.Portrait;

				video1.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
				video1.GetComponent<RectTransform>().sizeDelta = new Vector2(1082, 595);
				video1.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
				blackBar.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
				blackBar.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				blackBar.GetComponent<RectTransform>().localPosition = new Vector3(0, -323, 0);
				closeBtn.GetComponent<RectTransform>().localPosition = new Vector3(483.55f, 1200, 0);
			 
				rightBlock.SetActive(true);
				leftBlock.SetActive(true);

				
				// The display-count checks here and below exclude each other, so at most one of
				// the two blocks runs.
				if(Display.displays.Length > 1 && Screen.width != Display.displays[0].systemWidth)
				{
					PlayerPrefs.SetInt("UnitySelectMonitor", 0);
					Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);
					
					mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
					camera1.SetTargetBuffers(Display.displays[1].colorBuffer, Display.displays[1].depthBuffer);
				}
				
				if(Display.displays.Length == 1 && Screen.width != Display.displays[0].systemWidth)
				{
					PlayerPrefs.SetInt("UnitySelectMonitor", 0);
					Screen.SetResolution(Display.displays[0].systemWidth, Display.displays[0].systemHeight, true);
					
					mainCamera.SetTargetBuffers(Display.displays[0].colorBuffer, Display.displays[0].depthBuffer);
				}
			}

			// A plain yield value resumes the loop next frame, so label and orientation are
			// checked every frame.
			yield return false;
		}
	}


	void OnEnd()
	{
		// Raised through scrMedia.OnEnd, subscribed in Start.
		m_bFinish = true;
	}
}
