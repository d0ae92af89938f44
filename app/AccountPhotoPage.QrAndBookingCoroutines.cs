/*
 * Builds the account page's treatment and schedule lists, expands a schedule row into its
 * appointment history, and watches for a QR payment timeout, all as hand-written generator
 * enumerators that Unity runs as coroutines. Each generator class holds the owning page and
 * returns a fresh enumerator, whose MoveNext switches on _state: the default branch does the first
 * pass, state 2 resumes after a yielded download or wait, and state 1 means finished. The list
 * builders read the shared treatments array in node.treatmentObj, destroy the old rows,
 * instantiate new rows 500 units apart, then download row images one at a time.
 * ScheduleListBuilder stores the clicked treatment row's number in selectScheduleNum, which
 * ScheduleOpenRoutine reads and then resets to zero.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Boo.Lang;
using System.Collections.Generic;

public partial class AccountPhotoPage : MonoBehaviour {

	internal sealed partial class QrCodeWatchdog : GenericGenerator<WaitForSeconds>
	{
		/// <summary>
		/// Page whose fields the enumerator reads and writes; it is handed to every enumerator this
		/// generator creates.
		/// </summary>
		internal AccountPhotoPage Owner;

		public QrCodeWatchdog (AccountPhotoPage owner)
		{
			this.Owner = owner;
		}

		/// <summary>
		/// A new enumerator is returned on each call, so every coroutine run starts in the default
		/// branch with no leftover state.
		/// </summary>
		public override IEnumerator<WaitForSeconds> GetEnumerator ()
		{
			return new QrCodeWatchdogEnumerator(this.Owner);
		}

		[System.Serializable]
		internal sealed class QrCodeWatchdogEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal AccountPhotoPage Owner;

			public QrCodeWatchdogEnumerator (AccountPhotoPage owner)
			{
				this.Owner = owner;
			}

			public override bool MoveNext ()
			{
				// The first call yields a 5 second wait and the second does the check; any later
				// call returns false.
				switch (this._state)
				{
				case 1:
					return false;
				case 2:
					// The popup appears only if, after the wait, the page is still on the
					// minus-pay screen with the loading overlay showing; if either has changed,
					// the wait ends silently.
					if (Owner.pageState == connectNode.ID_MINUS_PAY && Owner.loadBack.active)
					{
						Owner.popUpHandle(Owner.languageChange.qrCodeNotFind);
						Owner.loadBack.SetActive(false);
					}
					// Setting state 1 makes any further MoveNext return false.
					YieldDefault(1);
					return false;
				default:
					return Yield(2, new WaitForSeconds(5.0f));
				}
			}
		}
	}

	[System.Serializable]
	internal sealed class TreatmentListBuilder : GenericGenerator<WWW>
	{
		internal AccountPhotoPage Owner;

		public TreatmentListBuilder (AccountPhotoPage owner)
		{
			this.Owner = owner;
		}

		public override IEnumerator<WWW> GetEnumerator ()
		{
			return new TreatmentListBuilderEnumerator(this.Owner);
		}

		[System.Serializable]
		internal sealed class TreatmentListBuilderEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			internal Transform ChildTransform;

			internal IEnumerator ChildEnumerator;

			/// <summary>
			/// Shared by the row-building loop and the image loop, and kept across yields so that a
			/// resume in state 2 knows which row the finished download belongs to.
			/// </summary>
			internal int treatmentIndex;

			internal GameObject treatmentItem;

			internal WWW imageRequest;

			internal int scrollHeight;

			internal Vector2 contentSize;

			internal AccountPhotoPage Owner;

			public TreatmentListBuilderEnumerator (AccountPhotoPage owner)
			{
				this.Owner = owner;
			}

			/// <summary>
			/// The first pass builds every row at once; the loop after the switch then starts at
			/// most one image download per call and resumes here in state 2 once Unity sees it
			/// finish.
			/// </summary>
			public override bool MoveNext ()
			{
				switch (this._state)
				{
				case 1:
					return false;
				case 2:
					// On a download error the row keeps its prefab image, but the request is still
					// disposed and the index still advances.
					if (string.IsNullOrEmpty(imageRequest.error))
					{
						// A texture exactly 8 pixels wide is not applied, so that row also keeps
						// its prefab image.
						if (imageRequest.texture.width != 8)
						{
							Texture texture = imageRequest.texture;
							// Child order matches treatment order because rows are built in that
							// order; the destroyed old rows are gone by now, since Destroy takes
							// effect at the end of the frame and the download resumes in a later
							// one.
							RawImage image = this.Owner.treatmentAdd.transform.GetChild(treatmentIndex).GetChild(0).GetComponent<RawImage>();
							image.texture = texture;

							// The width is fixed at 1087 and the height keeps the aspect ratio,
							// e.g. an 800×600 texture gives 600/800×1087 ≈ 815.
							image.GetComponent<RectTransform>().sizeDelta = new Vector2 (1087, ((imageRequest.texture.height * 1f / imageRequest.texture.width * 1f) * 1087));
						}
					}

					imageRequest.Dispose();
					Resources.UnloadUnusedAssets();
					// The index advances here because the loop below only advances past treatments
					// that have no image.
					treatmentIndex++;
					break;
				default:
					// Without a treatments field the routine reports an error and stops before any
					// row is touched.
					if (!this.Owner.node.treatmentObj.GetField("treatments"))
					{
						this.Owner.errorHandle("Fail to get treatment!");
						return false;
					}
					// Old rows are cleared on every load. When the array is empty, the scroll
					// height comes out as 600 + (0 - 1) * 500 = 100.
					this.ChildEnumerator = this.Owner.treatmentAdd.transform.GetEnumerator();
					while (this.ChildEnumerator.MoveNext())
					{
						ChildTransform = (Transform)this.ChildEnumerator.Current;
						UnityEngine.Object.Destroy(ChildTransform.gameObject);
					}
					for (treatmentIndex = 0; treatmentIndex < this.Owner.node.treatmentObj.GetField("treatments").Count; treatmentIndex++)
					{
						treatmentItem = UnityEngine.Object.Instantiate (this.Owner.my_treatmentNew, new Vector3(0,0,0), Quaternion.identity);
						treatmentItem.transform.parent = this.Owner.treatmentAdd.transform;
						treatmentItem.transform.localScale = new Vector3 (1, 1, 1);
						// Rows are 500 units apart from a top offset of 320: index 0 sits at y
						// -320 and index 2 at y -1320.
						treatmentItem.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -320 - (500 * treatmentIndex), 0);
						// The 1-based name is parsed back into a number by ScheduleListBuilder
						// when a row's schedule button is clicked.
						treatmentItem.name = "treatment" + (treatmentIndex+1);
						treatmentItem.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = this.Owner.node.treatmentObj.GetField("treatments")[treatmentIndex].GetField("treatmentName").ToString().Replace("\"", string.Empty);
						// Child 5 of the row's inner panel opens booking and child 6 opens the
						// schedule list.
						treatmentItem.transform.GetChild(1).GetChild(0).GetChild(5).GetComponent<Button>().onClick.AddListener(this.Owner.OpenBooking);
						treatmentItem.transform.GetChild(1).GetChild(0).GetChild(6).GetComponent<Button>().onClick.AddListener(this.Owner.OpenSchedule);
					}

					// One 600-unit first row plus 500 per extra row, e.g. 3 treatments give 600 +
					// 2×500 = 1600.
					scrollHeight = 600 + (this.Owner.node.treatmentObj.GetField("treatments").Count - 1)*500;
					contentSize = this.Owner.treatmentAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
					contentSize.y = scrollHeight;
					this.Owner.treatmentAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = contentSize;

					// Reset so the image loop walks the rows from the top again.
					treatmentIndex = 0;
					break;
				}

				// Treatments with no image field are skipped; at most one request is in flight at
				// a time.
				while (treatmentIndex < this.Owner.node.treatmentObj.GetField("treatments").Count)
				{
					if (this.Owner.node.treatmentObj.GetField("treatments")[treatmentIndex].GetField("treatmentImage"))
					{
						imageRequest = new WWW(this.Owner.node.treatmentObj.GetField("treatments")[treatmentIndex].GetField("treatmentImage").ToString().Replace("\"", string.Empty));
						MonoBehaviour.print(imageRequest.url);
						// Unity resumes this enumerator once the download completes, entering case
						// 2.
						return Yield(2, imageRequest);
					}
					treatmentIndex++;
				}

				YieldDefault(1);
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed class ScheduleListBuilder : GenericGenerator<WWW>
	{
		internal AccountPhotoPage Owner;

		public ScheduleListBuilder (AccountPhotoPage owner)
		{
			this.Owner = owner;
		}

		public override IEnumerator<WWW> GetEnumerator ()
		{
			return new ScheduleListBuilderEnumerator(this.Owner);
		}

		[System.Serializable]
		internal sealed class ScheduleListBuilderEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			internal Transform ChildTransform;

			internal IEnumerator ChildEnumerator;

			internal int scheduleIndex;

			/// <summary>
			/// Set to the row after the current one while each row is built.
			/// </summary>
			internal int nextIndex;

			internal GameObject scheduleItem;

			internal JSONObject treatment;

			internal string[] timeParts;

			internal string[] dateParts;

			internal string yearText;

			internal string monthText;

			internal string dayText;

			internal DateTime appointmentDate;

			internal WWW imageRequest;

			internal int scrollHeight;

			internal Vector2 contentSize;

			internal AccountPhotoPage Owner;

			public ScheduleListBuilderEnumerator (AccountPhotoPage owner)
			{
				this.Owner = owner;
			}

			/// <summary>
			/// Works like the treatment builder: rows are all built in the first pass, images load
			/// one per resume, and showHistory is started by name after the last image is handled.
			/// </summary>
			public override bool MoveNext ()
			{
				switch (this._state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(imageRequest.error))
					{
						if (imageRequest.texture.width != 8)
						{
							Texture texture = imageRequest.texture;
							RawImage image = this.Owner.myScheduleAdd.transform.GetChild(scheduleIndex).GetChild(0).GetComponent<RawImage>();
							image.texture = texture;

							image.GetComponent<RectTransform>().sizeDelta = new Vector2 (1087, ((imageRequest.texture.height * 1f / imageRequest.texture.width * 1f) * 1087));
						}
					}

					imageRequest.Dispose();
					Resources.UnloadUnusedAssets();
					scheduleIndex++;
					break;
				default:
					// Strips "treatment" from the name of the clicked button's great-grandparent,
					// so a click inside row "treatment3" sets selectScheduleNum to 3; this
					// requires the click to come from a treatment row's button.
					this.Owner.selectScheduleNum = int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.name.Replace("treatment", string.Empty));
					MonoBehaviour.print(this.Owner.selectScheduleNum);

					//reset
					MonoBehaviour.print("addUISchedule");
					this.ChildEnumerator = this.Owner.myScheduleAdd.transform.GetEnumerator();
					while (this.ChildEnumerator.MoveNext())
					{
						ChildTransform = (Transform)this.ChildEnumerator.Current;
						UnityEngine.Object.Destroy(ChildTransform.gameObject);
					}
					// ScheduleOpenRoutine loops over schedule rows 1 to this count, so it has to
					// match the rows built below.
					this.Owner.ScheduleNumTotal = this.Owner.node.treatmentObj.GetField("treatments").Count;
					scheduleIndex = 0;
					while (scheduleIndex < this.Owner.node.treatmentObj.GetField("treatments").Count)
					{
						string treatmentName = this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex].GetField("treatmentName").ToString().Replace("\"", string.Empty);
						string treatmentTotal = this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex].GetField("treatmentTotal").ToString().Replace("\"", string.Empty);
						// Remaining sessions are the total minus the number of appointments, e.g.
						// a total of 10 with 3 appointments gives 7.
						string bookingNum = (int.Parse(this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex].GetField("treatmentTotal").ToString()) - this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex].GetField("appointments").Count).ToString().Replace("\"", string.Empty);

						string day, week, time;

						nextIndex = scheduleIndex+1;
						scheduleItem = UnityEngine.Object.Instantiate (this.Owner.mySchedule, new Vector3(0,0,0), Quaternion.identity);

						treatment = this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex];

						// A row shows only its last appointment; one without appointments gets
						// placeholder text.
						if (treatment.GetField("appointments").Count > 0)
						{
							// An appointment has the form year-month-day, then 'T' and the time;
							// only the date part before 'T' is split on '-' and used.
							timeParts = treatment.GetField("appointments")[treatment.GetField("appointments").Count-1].ToString().Replace("\"", string.Empty).Split('T');
							dateParts = timeParts[0].Split('-');
							yearText = dateParts[0];
							monthText = dateParts[1];
							dayText = dateParts[2];
							appointmentDate = new DateTime(int.Parse(yearText), int.Parse(monthText), int.Parse(dayText));
							Debug.Log(appointmentDate.DayOfWeek);
							day = (yearText+" / "+monthText+" / "+dayText);
							week = this.Owner.weekStringToShort(appointmentDate.DayOfWeek+string.Empty);
							time = "";
							// The note is read at the same index as the last appointment, so a
							// non-empty appointmentNotes is expected to run parallel to
							// appointments.
							if (treatment.GetField("appointmentNotes").Count > 0)
							{
								time = treatment.GetField("appointmentNotes")[treatment.GetField("appointments").Count-1].ToString().Replace("\"", string.Empty);
							}
						}
						else
						{
							day = "No upcoming appointment";
							week = "";
							time = "--:--:-- --:--:--";
						}

						scheduleItem.transform.parent = this.Owner.myScheduleAdd.transform;
						scheduleItem.transform.localScale = new Vector3 (1, 1, 1);
						scheduleItem.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -320 - (500 * scheduleIndex), 0);
						// ScheduleOpenRoutine finds rows by these 1-based names and parses the
						// clicked row's name back into its number.
						scheduleItem.name = "schedule" + (scheduleIndex+1);
						scheduleItem.transform.Find("Button/slide/title").GetComponent<Text>().text = treatmentName;
						scheduleItem.transform.Find("Button/slide/treatmentNum/totalNum").GetComponent<Text>().text = treatmentTotal;
						scheduleItem.transform.Find("Button/slide/treatmentNum/bookingNum").GetComponent<Text>().text = bookingNum;
						scheduleItem.transform.Find("Button/slide/dateTimeBtn/day").GetComponent<Text>().text = day;
						scheduleItem.transform.Find("Button/slide/dateTimeBtn/week").GetComponent<Text>().text = week;
						scheduleItem.transform.Find("Button/slide/dateTimeBtn/time").GetComponent<Text>().text = time;

						// Every row's button shares one listener.
						scheduleItem.transform.Find("Button").GetComponent<Button>().onClick.AddListener(this.Owner.ShowHistory);
						MonoBehaviour.print(scheduleItem.name);

						scheduleIndex++;
					}

					// Same content-height rule as the treatment list: 600 plus 500 per extra row.
					scrollHeight = 600 + (this.Owner.node.treatmentObj.GetField("treatments").Count - 1)*500;
					contentSize = this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
					contentSize.y = scrollHeight;
					this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = contentSize;

					if (!this.Owner.node.treatmentObj.GetField("treatments"))
					{
						this.Owner.StartCoroutine("showHistory");
						YieldDefault(1);
						return false;
					}
					scheduleIndex = 0;
					break;
				}

				// As in the treatment builder, treatments with no image are skipped and the method
				// returns after starting each download.
				while (scheduleIndex < this.Owner.node.treatmentObj.GetField("treatments").Count)
				{
					if (this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex].GetField("treatmentImage"))
					{
						imageRequest = new WWW(this.Owner.node.treatmentObj.GetField("treatments")[scheduleIndex].GetField("treatmentImage").ToString().Replace("\"", string.Empty));
						MonoBehaviour.print(imageRequest.url);
						return Yield(2, imageRequest);
					}
					scheduleIndex++;
				}

				// showHistory starts only after the last download is handled, or at once in the
				// first pass if no treatment has an image.
				this.Owner.StartCoroutine("showHistory");
				YieldDefault(1);
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed class ScheduleOpenRoutine : GenericGenerator<WaitForSeconds>
	{
		internal AccountPhotoPage Owner;

		public ScheduleOpenRoutine (AccountPhotoPage owner)
		{
			this.Owner = owner;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator ()
		{
			return new ScheduleOpenRoutineEnumerator(this.Owner);
		}

		[System.Serializable]
		internal sealed class ScheduleOpenRoutineEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GameObject selectedItem;

			internal int selectedNumber;

			internal int loopIndex;

			internal int appointmentCount;

			internal JSONObject treatment;

			internal GameObject openScheduleItem;

			internal GameObject dateTimeItem;

			internal string[] timeParts;

			internal string[] dateParts;

			internal string yearText;

			internal string monthText;

			internal string dayText;

			internal DateTime appointmentDate;

			internal float offsetY;

			internal Vector3 parentPosition;

			internal int shiftY;

			internal Vector3 itemPosition;

			internal int heightTotal;

			internal Vector2 parentSize;

			internal int openHeight;

			internal Vector2 openSize;

			internal float shiftAmount;

			internal Vector3 shiftPosition;

			internal int totalHeight;

			internal Vector2 totalSize;

			internal AccountPhotoPage Owner;

			public ScheduleOpenRoutineEnumerator (AccountPhotoPage owner)
			{
				this.Owner = owner;
			}

			/// <summary>
			/// Expands one schedule row into its appointment history; the first pass may wait one
			/// second in state 2 before the panel is built below the switch.
			/// </summary>
			public override bool MoveNext ()
			{
				switch (this._state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					MonoBehaviour.print("Click");
					this.selectedItem = null;
					//get scheduleDetail(reservation) from schedule
					selectedNumber = 0;
					MonoBehaviour.print(selectedNumber);
					// A non-zero selectScheduleNum means the row was chosen from the treatment
					// list, so that row is used and the list scrolls to it.
					if (this.Owner.selectScheduleNum != 0)
					{
						selectedNumber = this.Owner.selectScheduleNum;
						this.selectedItem = this.Owner.myScheduleAdd.transform.Find("schedule"+selectedNumber).gameObject;

						//move down schedule list to show at the top
						offsetY = this.selectedItem.GetComponent<RectTransform>().anchoredPosition3D.y*-1-320;
						parentPosition = this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().anchoredPosition3D;
						parentPosition.y = offsetY;
						this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().anchoredPosition3D = parentPosition;
						MonoBehaviour.print(selectedNumber+"Hey!!!");
					}
					else
					{
						// Otherwise the clicked button's parent is the row, and its "scheduleN"
						// name gives the number.
						this.selectedItem = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
						selectedNumber = int.Parse(this.selectedItem.name.ToString().Replace("schedule", string.Empty));
					}

					// Only one history panel is open at a time, so any earlier one is removed
					// first.
					if (this.Owner.myScheduleAdd.transform.Find("openSchedule"))
						UnityEngine.Object.Destroy(this.Owner.myScheduleAdd.transform.Find("openSchedule").gameObject);

					// Every row first goes back to its unshifted position, undoing the shift from
					// a previously opened panel.
					for (loopIndex = 1; loopIndex < this.Owner.ScheduleNumTotal+1; loopIndex++)
					{
						shiftY = -320 - (500*(loopIndex-1));
						itemPosition = this.Owner.myScheduleAdd.transform.Find("schedule"+loopIndex).GetComponent<RectTransform>().anchoredPosition3D;
						itemPosition.y = shiftY;
						this.Owner.myScheduleAdd.transform.Find("schedule"+loopIndex).GetComponent<RectTransform>().anchoredPosition3D = itemPosition;
					}

					appointmentCount = 0;
					// Row numbers are 1-based, so row N reads treatment N-1.
					treatment = this.Owner.node.treatmentObj.GetField("treatments")[selectedNumber-1];
					if (treatment.GetField("appointments").Count > 0)
						appointmentCount = treatment.GetField("appointments").Count;
					else
					{
						// With no appointments no panel is built; the content height falls back to
						// the plain list size and the selection is cleared.
						heightTotal = 600 + (this.Owner.node.treatmentObj.GetField("treatments").Count - 1)*500;
						parentSize = this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
						parentSize.y = heightTotal;
						this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = parentSize;
						if (this.Owner.selectScheduleNum != 0)
							this.Owner.selectScheduleNum = 0;
						return false;
					}

					// When arriving from the treatment list, the selection is cleared so the next
					// click uses the clicked row, and the panel is built after a one second wait.
					if (this.Owner.selectScheduleNum != 0)
					{
						this.Owner.selectScheduleNum = 0;
						return Yield(2, new WaitForSeconds (1.0f));
					}
					break;
				}

				openScheduleItem = UnityEngine.Object.Instantiate(this.Owner.openschedule, new Vector3(0,0,0), Quaternion.identity);
				openScheduleItem.transform.parent = this.Owner.myScheduleAdd.transform;
				openScheduleItem.transform.localScale = new Vector3 (1, 1, 1);
				// The panel sits 90 units below the selected row's position.
				openScheduleItem.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, this.selectedItem.GetComponent<RectTransform>().anchoredPosition3D.y - 90, 0);
				//adjust the dateTime list background height
				openHeight = 10 + appointmentCount*70;
				openSize = openScheduleItem.GetComponent<RectTransform>().sizeDelta;
				openSize.y = openHeight;
				openScheduleItem.GetComponent<RectTransform>().sizeDelta = openSize;
				openScheduleItem.name = "openSchedule";

				// The last row has no rows below it to push down.
				if (selectedNumber < this.Owner.ScheduleNumTotal)
				{
					//move all schedule down
					for (loopIndex = selectedNumber+1; loopIndex < this.Owner.ScheduleNumTotal+1; loopIndex++)
					{
						// Every following row moves down by the same 10 + 70×count the panel takes
						// up.
						shiftAmount = this.Owner.myScheduleAdd.transform.Find("schedule"+loopIndex).GetComponent<RectTransform>().anchoredPosition3D.y - (10 + appointmentCount*70);
						shiftPosition = this.Owner.myScheduleAdd.transform.Find("schedule"+loopIndex).GetComponent<RectTransform>().anchoredPosition3D;
						shiftPosition.y = shiftAmount;
						this.Owner.myScheduleAdd.transform.Find("schedule"+loopIndex).GetComponent<RectTransform>().anchoredPosition3D = shiftPosition;
					}
				}

				// List height plus the panel, e.g. 3 treatments and 4 appointments give 1600 + 290
				// = 1890.
				totalHeight = 600 + (this.Owner.node.treatmentObj.GetField("treatments").Count - 1)*500+10 + appointmentCount*70;
				totalSize = this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
				totalSize.y = totalHeight;
				this.Owner.myScheduleAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = totalSize;

				// Entries are listed newest first: the first reads the last appointment and is
				// numbered with the total count.
				for (loopIndex = 1; loopIndex < treatment.GetField("appointments").Count+1; loopIndex++)
				{
					dateTimeItem = UnityEngine.Object.Instantiate (this.Owner.dateTimeHist, new Vector3(0,0,0), Quaternion.identity);
					dateTimeItem.transform.parent = openScheduleItem.transform;
					dateTimeItem.transform.localScale = new Vector3 (1, 1, 1);
					// Entries stack 70 units apart, starting 70 below the panel's top.
					dateTimeItem.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -70 - ((loopIndex-1)*70), 0);
					dateTimeItem.transform.Find("number").GetComponent<Text>().text = (treatment.GetField("appointments").Count+1-loopIndex)+string.Empty;
					timeParts = treatment.GetField("appointments")[treatment.GetField("appointments").Count-loopIndex].ToString().Replace("\"", string.Empty).Split('T');
					dateParts = timeParts[0].Split('-');
					yearText = dateParts[0];
					monthText = dateParts[1];
					dayText = dateParts[2];
					appointmentDate = new DateTime(int.Parse(yearText), int.Parse(monthText), int.Parse(dayText));
					Debug.Log(appointmentDate.DayOfWeek);
					// As in the row summary, a non-empty appointmentNotes is read at the same
					// index as the appointment.
					if (treatment.GetField("appointmentNotes").Count > 0)
						dateTimeItem.transform.Find("time").GetComponent<Text>().text = treatment.GetField("appointmentNotes")[treatment.GetField("appointments").Count-loopIndex].ToString().Replace("\"", string.Empty);
					else
						dateTimeItem.transform.Find("time").GetComponent<Text>().text = string.Empty;
					dateTimeItem.transform.Find("day").GetComponent<Text>().text = (yearText+" / "+monthText+" / "+dayText);
					dateTimeItem.transform.Find("week").GetComponent<Text>().text = this.Owner.weekStringToShort(appointmentDate.DayOfWeek+string.Empty);
				}

				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class NewsListGenerator : GenericGenerator<WWW>
	{
		/// <summary>
		/// Page passed to each news enumerator this generator creates.
		/// </summary>
		internal AccountPhotoPage Owner;

		public NewsListGenerator (AccountPhotoPage owner)
		{
			this.Owner = owner;
		}

		/// <summary>
		/// A fresh enumerator per call, as with the other generators.
		/// </summary>
		public override IEnumerator<WWW> GetEnumerator ()
		{
			return new NewsListEnumerator(this.Owner);
		}

		[System.Serializable]
		internal sealed partial class NewsListEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			internal Transform ChildTransform;

			internal IEnumerator ChildEnumerator;

			internal int VerticalOffset;

			internal int NewsIndex;

			internal GameObject NewsItem;

			internal string Language;

			internal string ImageUrl;

			internal WWW ImageRequest;

			internal int NewsAreaHeight;

			internal Vector2 NewsAreaSize;

			internal int FallbackAreaHeight;

			internal Vector2 FallbackAreaSize;

			internal AccountPhotoPage Owner;

			public NewsListEnumerator (AccountPhotoPage owner)
			{
				this.Owner = owner;
			}
		}
	}

	// Listeners of the generator classes above; each does what its plain twin's listener does.
	public void OpenBooking ()
	{
		// Switches the page to the booking content.
		showContent(connectNode.ID_BOOKING);
	}

	public void OpenSchedule ()
	{
		// Shows the schedule content and starts the schedule coroutine from addUISchedule on this
		// page.
		showContent(connectNode.ID_MY_SEHCDULE);
		StartCoroutine(addUISchedule());
	}

	public void ShowHistory ()
	{
		// Passes straight through to showHistoryF.
		showHistoryF();
	}
}
