/*
 * Drives the workout page of a partial MonoBehaviour: a day carousel, the flow from workout to
 * photo and weight steps, quiz text and video playback. All of it reads the workouts JSON held on
 * `node`. workoutShow loads that data and picks the starting day. workoutNext then moves the
 * shared `workoutDay` index and fills the same title, description, day-number, rest and
 * confirm-button UI. loadOther runs after both of them, half a second later, to load the
 * neighbouring days' thumbnails. workoutDownChange keeps `workoutDownState` in step with the
 * positions it plays on the workouts3D_Add animator: 0, 0.28, 0.53 and 0.78 of
 * "workoutNext"/"workoutNext0".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class AccountPhotoPage : MonoBehaviour {

/// <summary>
/// Switches the workout step flow by code. Codes 0–3 move forward, 10–12 move back and 13 opens the
/// weight step. Each branch sets `workoutDownState` and plays the child animator from a fixed
/// normalized time. For example, code 1 sets state 2 and resumes "workoutNext" at 0.53, and code 11
/// sets state 1 and plays "workoutNext0" from 0.53. Any other code does nothing.
/// </summary>
public virtual void workoutDownChange(int next){
	if(next == 0){//tsのdashBoardに戻る
		weightSubmitOut.SetActive(false);
		weightSubmitPic.SetActive(false);
		workoutDownState = 1;
		// Plays from time 0 on layer 0, so the step animation always starts from the beginning
		// whatever frame it was on.
		workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext",0,0);
		workouts3D_Add.transform.parent.transform.GetComponent<Animator>().Play("workOutAddout",0,0);
		// Starts the camera and requests the quiz for the current `workoutDay` in parallel.
		// Neither call is awaited, so the rest of this branch runs at once.
		StartCoroutine(webCamStart());
		workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
		webcamIcon.SetActive(true);
		photoFirstBtn.SetActive(true);
		workoutLevelConfirmBtn.SetActive(false);
		StartCoroutine("quizGet");
	
			// Snaps the camera UI back to local y = 0 and keeps its x and z.
			Vector3 moveY = webCamUI.transform.localPosition;
		moveY.y = 0;
		webCamUI.transform.localPosition = moveY;

		// Passes a 1-based day, so `workoutDay` 0 becomes day 1. It is skipped when the profile or
		// its "body_type" field is missing.
		if(node.infoObj!=null && node.infoObj.GetField("body_type")!=null)
		photoChangeUI(workoutDay+1,node.infoObj.GetField("body_type").str);

	}else if(next == 1){//ts20時間調整確定画面
		workoutDownState = 2;
		workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext",0,0.53f);
		workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	}else if(next == 2){//ts20写真投下画面
		workoutDownState = 3;
		workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext",0,0.53f);
		workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	}else if(next == 3){//ts20時間確定、写真投下
	// Code 3 returns to state 0 and closes the parent panel. It stops the camera and destroys both
	// photo objects, so a new photo must be taken the next time.
	workoutDownState = 0;
		workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext",0,0.78f);
		workouts3D_Add.transform.parent.transform.GetComponent<Animator>().Play("workOutAddout0",0,0);
		webCamStop();
		workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
		Destroy(newPhoto);
		Destroy(takePhoto);
	}else if(next == 10){//ts20戻る
	   workoutDownState = 0;
	   workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext0",0,0.78f);
	   workouts3D_Add.transform.parent.transform.GetComponent<Animator>().Play("workOutAddout0",0,0);
	   webCamStop();
	   workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	   // Code 10 does the same as code 3 but plays the reverse clip and also hides the camera
	   // click-move and click-block overlays.
	   webCamUIClickMove.SetActive(false);
	   webCamUIClickBlock.SetActive(false);
	   Destroy(newPhoto);
	   Destroy(takePhoto);
	}else if(next == 11){//ts20x時間に戻る
	   workoutDownState = 1;
	   workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext0",0,0.53f);
	   workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	   webCamUIClickMove.SetActive(false);
	   Destroy(newPhoto);
	   Destroy(takePhoto);
	}else if(next == 12){//ts20x写真に戻る
	   workoutDownState = 2;
	   workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext0",0,0.28f);
	   workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	   Destroy(newPhoto);
	   Destroy(takePhoto);
	}else if(next == 13){//new weight function

	// Resets the fill to full before showing the weight panels. Unlike code 0, it starts no camera
	// and leaves the photo buttons alone.
	weightSubmitOut.GetComponent<Image>().fillAmount = 1;
	weightSubmitOut.SetActive(true);
	weightSubmitPic.SetActive(true);
	workoutDownState = 1;
	workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext",0,0);
	workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	StartCoroutine("quizGet");
	}

}


/// <summary>
/// Reloads the workouts first and the profile second, each awaited in order. It then redraws the
/// page through workoutNext. "complete" matches neither "left" nor "right", so the day does not
/// move and only the labels and buttons refresh from the new data.
/// </summary>
public virtual IEnumerator finishWorkout(){
	node.loadProfile = false;
	yield return StartCoroutine(node.getWorkouts());
	yield return StartCoroutine(node.getUserProfile());
	StartCoroutine(workoutNext("complete"));
}




/// <summary>
/// Fetches the quiz for the current day's `_id`. It uses the last answer as the score text and that
/// answer's index as `workoutScoreValue`. With 4 answers, for example, the text comes from
/// answer[3] and the value is 3. It exits early when no workouts are loaded. Each UI write is
/// guarded on its own, so a missing answer list still lets the question title update.
/// </summary>
public virtual IEnumerator quizGet(){

	if(node.workouts==null)yield break;//バグ回避

	if(node.workouts.GetField("workout")!=null && node.workouts.GetField("workout")[workoutDay].GetField("_id")!=null)
		 yield return StartCoroutine(node.getQuiz(node.workouts.GetField("workout")[workoutDay].GetField("_id").str));
	if(node.quiz!=null && node.quiz.GetField("quiz")!=null && node.quiz.GetField("quiz").GetField("answer")!=null){
		workoutScore.text = System.Text.RegularExpressions.Regex.Unescape(node.quiz.GetField("quiz").GetField("answer")[node.quiz.GetField("quiz").GetField("answer").Count-1].str);
		workoutScoreValue = node.quiz.GetField("quiz").GetField("answer").Count-1;
	}
	if(node.quiz!=null && node.quiz.GetField("quiz")!=null && node.quiz.GetField("quiz").GetField("question")!=null)workoutsLevel.transform.Find("workoutsLevel/title").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.quiz.GetField("quiz").GetField("question").str);
}




/// <summary>
/// Only "ts20" and "ts20x" change `node.workoutType`. The chosen title turns dark grey (0.4) and
/// the other light grey (0.9). Any other string leaves the type as it is and only refreshes
/// `workoutTitle` from the current type.
/// </summary>
public virtual void workoutTypeChange(string next){
	if(next == "ts20"){
		node.workoutType = 0;
		ts20Title.color = new Color(0.4f, 0.4f, 0.43f, 1);
		ts20xTitle.color = new Color(0.9f, 0.9f, 0.9f, 1);
	}else if(next == "ts20x"){
		node.workoutType = 1;
		ts20xTitle.color = new Color(0.4f, 0.4f, 0.43f, 1);
		ts20Title.color = new Color(0.9f, 0.9f, 0.9f, 1);
	}
	
	if(node.workoutType == 0)workoutTitle.text = "TS20";
	if(node.workoutType == 1)workoutTitle.text = "TS20X";
}


/// <summary>
/// Resets both intro buttons to white, then tints the chosen one slightly grey and sets the type
/// and title. A `num` other than 0 or 1 leaves both buttons white and the type unchanged.
/// </summary>
public virtual void introChange (int num) {

	ts20introContent.transform.Find("Ts20Btn").GetComponent<RawImage>().color = new Color(1, 1, 1, 1);
	ts20introContent.transform.Find("Ts20xBtn").GetComponent<RawImage>().color = new Color(1, 1, 1, 1);

	
	switch (num) {
		case 0:
			ts20introContent.transform.Find("Ts20Btn").GetComponent<RawImage>().color = new Color(0.95f,0.95f,0.95f,1);
			node.workoutType = 0;
			workoutTitle.text = "TS20";

			break;
		case 1:
			ts20introContent.transform.Find("Ts20xBtn").GetComponent<RawImage>().color = new Color(0.95f,0.95f,0.95f,1);
			node.workoutType = 1;
			workoutTitle.text = "TS20X";
			break;
	
	}
}


public virtual void workoutShowF(){
	// Skipped entirely while `node.stopAll` is set.
	if(!node.stopAll)StartCoroutine(workoutShow());
}
/// <summary>
/// Shows the loading cover while the workouts are fetched. It then starts the trailer info load
/// without waiting for it. If the data is missing it shows the no-internet popup and stops, so it
/// never reaches loadOther.
/// </summary>
public virtual IEnumerator workoutShow(){
	loadBack.SetActive(true);
	uploadWeight.SetActive(false);
	workoutsLevel.SetActive(false);
	yield return StartCoroutine(node.getWorkouts());
	loadBack.SetActive(false);
	StartCoroutine(changeTrailerInfo());

	// `workoutDay` is reset before the animator reset so that the checks below index the first
	// entry.
	workoutDay=0;
	// The step animation returns to state 0 only when this page is the one currently clicked.
	if(pageState==currentClickPage){
		workoutDownState = 0;
		workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext0",0,0.78f);
		workouts3D_Add.transform.parent.transform.GetComponent<Animator>().Play("workOutAddout0",0,0);
		workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
	}

	if(node.workouts==null){popUpHandle(languageChange.noInternet);yield break;}
	if(node.workouts.GetField("workout")==null || node.workouts.GetField("workout")[workoutDay].GetField("_id")==null){popUpHandle(languageChange.noInternet);yield break;}
	// When the plan is enabled it opens on the newest day. If the final entry is flagged "last" it
	// opens on the one before. For example, 6 entries with entry 5 flagged give day 4, and
	// unflagged they give day 5.
	if(node.workouts.GetField("workout")!=null && node.workouts.GetField("enable")!=null && node.workouts.GetField("enable").b){
		if(node.workouts.GetField("workout")[node.workouts.GetField("workout").Count-1].GetField("last")!=null && node.workouts.GetField("workout")[node.workouts.GetField("workout").Count-1].GetField("last").b){
			workoutDay = node.workouts.GetField("workout").Count-2;
		}else	workoutDay = node.workouts.GetField("workout").Count-1;
		
	}	
	// Clears both slots so no old thumbnail shows. Both slots then load the selected day's image.
	workoutImage1.transform.GetComponent<RawImage>().texture = null;
	workoutImage2.transform.GetComponent<RawImage>().texture = null;
	// If "enable" is absent, `workoutCanUse` keeps whatever value it had before.
	if(node.workouts.GetField("enable")!=null)workoutCanUse = node.workouts.GetField("enable").b;
	if(node.workouts.GetField("workout")!=null){
		StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[workoutDay].GetField("thumbnail").str,"load",workoutImage1,880));
		StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[workoutDay].GetField("thumbnail").str,"load",workoutImage2,880));
	}
	workoutsDay.transform.Find("workoutsGroup/title").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("workout")[workoutDay].GetField("title").str);
	workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("workout")[workoutDay].GetField("description").str);
	// Day numbers are padded to two digits, so 3 shows as "03".
	workoutsDay.transform.Find("workoutsGroup/dayNum").GetComponent<Text>().text = node.workouts.GetField("workout")[workoutDay].GetField("day").n.ToString("00");
	// A locked plan shows the lock cover and hides the confirm button. Otherwise the button shows
	// either finished (grey) or to-do (teal) from the day's "completed" flag, and nothing changes
	// if that flag is absent.
	if(!workoutCanUse){
		workout_lockBg.SetActive(true);
		workout_confirmBtn.SetActive(false);
	}else{
		workout_lockBg.SetActive(false);
		workout_confirmBtn.SetActive(true);	

		Debug.Log("AAAAAAAAAAAA:"+node.workouts.GetField("workout")[workoutDay].GetField("completed")?.b + "workoutDay:   " + workoutDay);
		

		if(node.workouts.GetField("workout")[workoutDay].GetField("completed")!=null){
			if(node.workouts.GetField("workout")[workoutDay].GetField("completed").b){	
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = languageChange.finishedWorkout;
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.59f,0.59f,0.59f,1);
				workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(0,0,0,0.32f);
				
				// The weight upload button appears only on completed days at index 4, 9 or 14.
				if(workoutDay == 4 || workoutDay == 9 || workoutDay == 14)uploadWeight.SetActive(true);

			}else{
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = languageChange.doneWorkout;
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.309f,0.73f,0.7f,1);
				workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(1,1,1,1);
			}
		}
	}

	// Stores the id of the displayed day.
	workoutID = node.workouts.GetField("workout")[workoutDay].GetField("_id").str;

	Debug.Log("workoutID: " + workoutID+ "workoutDay:" + workoutDay);


	//休息日
	if(node.workouts.GetField("workout")[workoutDay].GetField("last")!=null && node.workouts.GetField("workout")[workoutDay].GetField("last").b){
		// An entry flagged "last" shows the rest panel. When "next_date" is present, that date
		// replaces the description.
		workout_Rest.SetActive(true);
		if(workoutDay-1>=0)Debug.Log( node.workouts.GetField("workout")[workoutDay-1].GetField("complete"));
		workout_Rest.transform.Find("Text").GetComponent<Text>().text = languageChange.restFirst;
		if(node.workouts.GetField("workout")[workoutDay].GetField("next_date")!=null)workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = languageChange.nextTrain+node.workouts.GetField("workout")[workoutDay].GetField("next_date").str;		
	}else workout_Rest.SetActive(false);
		Debug.Log("workoutDayworkoutDayworkoutDay:  "+ workoutDay);
	// Waits half a second before loading the neighbours, so the visible day's thumbnails start
	// first.
	yield return new WaitForSeconds(0.5f);
	loadOther();
}

/// <summary>
/// Moves the carousel one day left or right and wraps at both ends. Going left from 0 gives
/// Count-1, and going right from Count-1 gives 0. It then redraws the same labels as workoutShow,
/// but it does not change `workoutCanUse` or `workoutID`.
/// </summary>
public virtual IEnumerator workoutNext(string next){


	uploadWeight.SetActive(false);

	int pastDay ;
	if(node.workouts == null || node.workouts.GetField("workout") == null)yield break;

	// Going left, the new day loads into slot 1 and the previous day into slot 2. Going right
	// swaps these, so the slot roles follow the direction of travel.
	if(next == "left"){
		pastDay = workoutDay;
		workoutDay--;
		if(workoutDay<0){
			workoutDay = 0;
			if(node.workouts.GetField("workout")!=null)workoutDay = node.workouts.GetField("workout").Count-1;
		}
		if(node.workouts.GetField("workout")[workoutDay].GetField("thumbnail")!=null)StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[workoutDay].GetField("thumbnail").str,"load",workoutImage1,880));
		if(node.workouts.GetField("workout")[pastDay].GetField("thumbnail")!=null)StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[pastDay].GetField("thumbnail").str,"load",workoutImage2,880));
		
	}else if(next == "right"){
		pastDay = workoutDay;
		workoutDay++;
		if(node.workouts.GetField("workout")!=null && workoutDay > node.workouts.GetField("workout").Count-1)
			workoutDay = 0;
		workoutImage1.transform.GetComponent<RawImage>().texture = null;
		workoutImage2.transform.GetComponent<RawImage>().texture = null;
		if(node.workouts.GetField("workout")[workoutDay].GetField("thumbnail")!=null)StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[workoutDay].GetField("thumbnail").str,"load",workoutImage2,880));
		if(node.workouts.GetField("workout")[pastDay].GetField("thumbnail")!=null)StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[pastDay].GetField("thumbnail").str,"load",workoutImage1,880));
	}

	workoutsDay.transform.Find("workoutsGroup/title").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("workout")[workoutDay].GetField("title").str);
	workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("workout")[workoutDay].GetField("description").str);
	workoutsDay.transform.Find("workoutsGroup/dayNum").GetComponent<Text>().text = node.workouts.GetField("workout")[workoutDay].GetField("day").n.ToString("00");

	if(node.workouts.GetField("workout")[workoutDay].GetField("last")!=null && node.workouts.GetField("workout")[workoutDay].GetField("last").b){
		workout_Rest.SetActive(true);
		workout_Rest.transform.Find("Text").GetComponent<Text>().text = languageChange.restFirst;
		if(node.workouts.GetField("workout")[workoutDay].GetField("next_date")!=null)workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = languageChange.nextTrain + node.workouts.GetField("workout")[workoutDay].GetField("next_date").str;		
		// On a rest entry, if the day before is not completed, the rest text asks the user to
		// finish that day first. Day 0 skips this check.
		if(workoutDay-1>=0 && !node.workouts.GetField("workout")[workoutDay - 1].GetField("completed").b)workout_Rest.transform.Find("Text").GetComponent<Text>().text = languageChange.finishLastDayFirst;
		if(workoutDay-1>=0)Debug.Log(node.workouts.GetField("workout")[workoutDay - 1].GetField("completed").b);
	}else workout_Rest.SetActive(false);

	if(!workoutCanUse){
		workout_lockBg.SetActive(true);
		workout_confirmBtn.SetActive(false);
	}else{
		workout_lockBg.SetActive(false);
		workout_confirmBtn.SetActive(true);
		
		Debug.Log("AAAAAAAAAAAA:"+node.workouts.GetField("workout")[workoutDay].GetField("completed")?.b + "workoutDay:   " + workoutDay);
		
		if(node.workouts.GetField("workout")[workoutDay].GetField("completed")!=null){
			if(node.workouts.GetField("workout")[workoutDay].GetField("completed").b){	
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = languageChange.finishedWorkout;
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.59f,0.59f,0.59f,1);
				workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(0,0,0,0.32f);
				
				if(workoutDay == 4 || workoutDay == 9 || workoutDay == 14)uploadWeight.SetActive(true);

			}else{
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = languageChange.doneWorkout;
				workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.309f,0.73f,0.7f,1);
				workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(1,1,1,1);
			}
		}
		
	}

	yield return new WaitForSeconds(0.5f);
	loadOther();
}
/// <summary>
/// Works out the previous and next indices with the same wraparound as workoutNext. With 5 entries
/// on day 0, for example, left is 4 and right is 1. It then starts both thumbnail loads with mode
/// "no" in place of "load".
/// </summary>
public virtual void loadOther(){
	int leftDay = workoutDay-1;
	int rightDay = workoutDay+1;
	if(rightDay>node.workouts.GetField("workout").Count-1)rightDay = 0;
	if(leftDay<0){
		leftDay = 0;
		if(node.workouts.GetField("workout")!=null)
			leftDay = node.workouts.GetField("workout").Count-1;
	}
	StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[leftDay].GetField("thumbnail").str,"no",workoutImage1,880));
	StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("workout")[rightDay].GetField("thumbnail").str,"no",workoutImage1,880));

}
/// <summary>
/// Frees unused assets and runs a garbage collection before playback. It gives `video1` a blank
/// 128×128 texture until the video appears. An unlocked plan plays the current day's video and
/// records a workout start. A locked plan plays the trailer. Nothing plays when there is no workout
/// list.
/// </summary>
public virtual void playVideoF(){


	// The workout panel is hidden and `workoutBefore` is set only when the panel is visible and
	// the plan is unlocked.
	if(workout.activeSelf && workoutCanUse){
		workoutBefore = true;
		workout.SetActive(false);
	}
	Resources.UnloadUnusedAssets();
	System.GC.Collect();
	if(node.workouts.GetField("workout")!=null){	
		video1.texture = new Texture2D(128, 128); 
		if(workoutCanUse) {
			node.changeVideo(System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("workout")[workoutDay].GetField("video").str));
			analytics.actionStartWorkout(node.campaignId);
		}
		else node.changeVideo(System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("trailer").GetField("video").str));
		videoManager.SetActive(true);
		playVideo.SetActive(true);
		// Playback runs at 30 fps with normal time scale, whatever the page used before.
		Application.targetFrameRate = 30;
		Time.timeScale = 1;
	}
}


/// <summary>
/// Selects the source by type. An unknown type leaves the current video unchanged, but the player
/// is still shown.
/// </summary>
public virtual void playVideoProductF(string type){

	Resources.UnloadUnusedAssets();
	System.GC.Collect();
	Debug.Log("click");
	video1.texture = new Texture2D(128, 128); 
	switch (type) {
		case "product": node.changeVideo(System.Text.RegularExpressions.Regex.Unescape(productVideo));
			break;
		case "tsPounds": node.changeVideo("http://media.example/video/intro.mp4");
			break;
	}

	videoManager.SetActive(true);
	playVideo.SetActive(true);
	Application.targetFrameRate = 30;
	Time.timeScale = 1;
}
public virtual void closeLockedBuy(){
	lockedBuy.SetActive(false);
}
/// <summary>
/// Opens the product section and requests product data, then closes the lock popup.
/// </summary>
public virtual void unLockProduct(){
	showContent(connectNode.ID_PRODUCT);
	node.getProductF();
	lockedBuy.SetActive(false);

}
/// <summary>
/// Fills the lock popup from the "trailer" object and skips each field that is missing. It waits
/// for the thumbnail to finish loading before copying that texture to the intro banner.
/// </summary>
public virtual IEnumerator changeTrailerInfo(){
	if(node.workouts==null){popUpHandle(languageChange.noInternet);yield break;}
	if(node.workouts.GetField("trailer")==null)yield break;
	if(node.workouts.GetField("trailer").GetField("title")!=null)lockedBuy.transform.Find("lockBg/title").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("trailer").GetField("title").str);
	if(node.workouts.GetField("trailer").GetField("description")!=null)lockedBuy.transform.Find("lockBg/description").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(node.workouts.GetField("trailer").GetField("description").str);
	if(node.workouts.GetField("trailer").GetField("thumbnail")!=null){
		yield return StartCoroutine(loadTexture(cloudinaryCMYK,node.workouts.GetField("trailer").GetField("thumbnail").str,"load",lockedBuy.transform.Find("lockBg/videoCover/videoImg").gameObject,822));      
		introBanner.transform.GetComponent<RawImage>().texture = lockedBuy.transform.Find("lockBg/videoCover/videoImg").GetComponent<RawImage>().texture; //為了首頁預覽影片所做的設計
		if(introBanner.transform.GetComponent<RawImage>().texture != null){
			// Scales the banner's height so that its aspect ratio matches the texture at a width
			// of 1080. A 1000×500 texture, for example, gives 540. The centre y is set to -730
			// minus half that height (−1000 for the example), so the top edge stays at -730 when
			// the pivot is centred.
			float height = introBanner.transform.GetComponent<RawImage>().texture.height*1.0f/introBanner.transform.GetComponent<RawImage>().texture.width*1080;
			Vector2 bannerSize = introBanner.transform.GetComponent<RectTransform>().sizeDelta;
			bannerSize.y = height;
			introBanner.transform.GetComponent<RectTransform>().sizeDelta = bannerSize;
			Vector3 bannerPosition = introBanner.transform.GetComponent<RectTransform>().localPosition;
			bannerPosition.y = -730-introBanner.transform.GetComponent<RectTransform>().sizeDelta.y/2;
			introBanner.transform.GetComponent<RectTransform>().localPosition = bannerPosition;
		}
	}
}
}
