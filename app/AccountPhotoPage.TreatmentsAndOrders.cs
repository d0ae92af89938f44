/*
 * Builds the account page's scrolling lists from JSON already held by node: treatment cards, a
 * schedule list with an expandable appointment history, order summaries and order detail cards.
 * Each builder destroys the container's old children, instantiates one prefab per entry, fills its
 * texts from JSON fields with quotes stripped, and resizes the container's parent so the scroll
 * area fits. The treatment and schedule coroutines then download each entry's image in turn onto
 * the row's first child. A treatment card's schedule button runs addUISchedule, which stores the
 * clicked card's number in selectScheduleNum and ends by starting showHistory; showHistory uses
 * and clears that number to scroll to and expand the matching schedule row.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class AccountPhotoPage : MonoBehaviour
{
	/// <summary>
	/// Stops with an error if treatmentObj has no "treatments" field, before any old rows are
	/// removed.
	/// </summary>
	public virtual IEnumerator addUITreatment()
	{
		if (!node.treatmentObj.GetField("treatments"))
		{
			errorHandle("Fail to get treatment!");
			yield break;
		}
		// Old rows are cleared on every load, also when the new list is empty.
		foreach (Transform child in treatmentAdd.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		// Row i sits at y = -320 - 500*i, so the third row (i = 2) is at -1320. Its name carries
		// the 1-based number that addUISchedule later parses back.
		for (int i = 0; i < node.treatmentObj.GetField("treatments").Count; i++)
		{
			GameObject treatmentRow = Instantiate(my_treatmentNew, new Vector3(0f, 0f, 0f), Quaternion.identity);
			treatmentRow.transform.parent = treatmentAdd.transform;
			treatmentRow.transform.localScale = new Vector3(1f, 1f, 1f);
			treatmentRow.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -320 - 500 * i, 0f);
			treatmentRow.name = "treatment" + (i + 1);
			// The child indexes 0, 5 and 6 under GetChild(1).GetChild(0) depend on the prefab's
			// child order and must change with it.
			treatmentRow.transform.GetChild(1).GetChild(0).GetChild(0)
				.GetComponent<Text>()
				.text = node.treatmentObj.GetField("treatments")[i].GetField("treatmentName").ToString().Replace("\"", string.Empty);
			treatmentRow.transform.GetChild(1).GetChild(0).GetChild(5)
				.GetComponent<Button>()
				.onClick
				.AddListener(() => showContent(connectNode.ID_BOOKING));
			// addUISchedule is started inside the click handler, so its first part runs at once.
			// It reads the selected button there, before anything else can change the selection.
			treatmentRow.transform.GetChild(1).GetChild(0).GetChild(6)
				.GetComponent<Button>()
				.onClick
				.AddListener(delegate
				{
					showContent(connectNode.ID_MY_SEHCDULE);
					StartCoroutine(addUISchedule());
				});
		}
		RectTransform treatmentRect = treatmentAdd.transform.parent.GetComponent<RectTransform>();
		Vector2 size = treatmentRect.sizeDelta;
		// Height is 600 + (count - 1) * 500, so three treatments give 1600 and none gives 100.
		size.y = 600 + (node.treatmentObj.GetField("treatments").Count - 1) * 500;
		treatmentRect.sizeDelta = size;
		// Images download one at a time, because each yield waits for its request before the next
		// one starts.
		for (int i = 0; i < node.treatmentObj.GetField("treatments").Count; i++)
		{
			if (!node.treatmentObj.GetField("treatments")[i].GetField("treatmentImage"))
			{
				continue;
			}
			WWW www = new WWW(node.treatmentObj.GetField("treatments")[i].GetField("treatmentImage").ToString().Replace("\"", string.Empty));
			print(www.url);
			yield return www;
			// Only a download with no error and a texture width other than 8 replaces the row
			// image. Height keeps the aspect ratio at width 1087, so a 500x250 image gets height
			// 543.5.
			if (string.IsNullOrEmpty(www.error) && www.texture.width != 8)
			{
				treatmentAdd.transform.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = www.texture;
				treatmentAdd.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>()
					.sizeDelta = new Vector2(1087f, www.texture.height * 1f / www.texture.width * 1f * 1087f);
			}
			// Each request is disposed and unused assets are unloaded after every entry, including
			// failed downloads.
			www.Dispose();
			Resources.UnloadUnusedAssets();
		}
	}

	public virtual IEnumerator addUISchedule()
	{
		// The clicked button sits three levels below its treatment row, so the name "treatment3"
		// gives 3. int.Parse throws if the selected object's ancestor is not named in that form.
		selectScheduleNum = int.Parse((EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent).name.Replace("treatment", string.Empty));
		print(selectScheduleNum);
		print("addUISchedule");
		foreach (Transform child in myScheduleAdd.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		// showHistory uses ScheduleNumTotal to walk the rows "schedule1" to "scheduleN".
		ScheduleNumTotal = node.treatmentObj.GetField("treatments").Count;
		for (int i = 0; i < node.treatmentObj.GetField("treatments").Count; i++)
		{
			GameObject scheduleRow = Instantiate(mySchedule, new Vector3(0f, 0f, 0f), Quaternion.identity);
			scheduleRow.transform.parent = myScheduleAdd.transform;
			scheduleRow.transform.localScale = new Vector3(1f, 1f, 1f);
			scheduleRow.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -320 - 500 * i, 0f);
			scheduleRow.name = "schedule" + (i + 1);
			scheduleRow.transform.Find("Button/slide/title").GetComponent<Text>().text = node.treatmentObj.GetField("treatments")[i].GetField("treatmentName").ToString().Replace("\"", string.Empty);
			scheduleRow.transform.Find("Button/slide/treatmentNum/totalNum").GetComponent<Text>().text = node.treatmentObj.GetField("treatments")[i].GetField("treatmentTotal").ToString().Replace("\"", string.Empty);
			// Remaining count is treatmentTotal minus the number of appointments, so a total of 10
			// with 3 appointments shows 7.
			scheduleRow.transform.Find("Button/slide/treatmentNum/bookingNum").GetComponent<Text>().text = (int.Parse(
				node.treatmentObj.GetField("treatments")[i].GetField("treatmentTotal").ToString()) - node.treatmentObj.GetField("treatments")[i].GetField("appointments").Count).ToString().Replace("\"", string.Empty);
			JSONObject tempTreatment = node.treatmentObj.GetField("treatments")[i];
			if (tempTreatment.GetField("appointments").Count > 0)
			{
				// Only the last appointment is shown. Its text is split at 'T' and then at '-', so
				// "yyyy-mm-ddT…" gives year, month and day strings.
				string[] timeParts = tempTreatment.GetField("appointments")[tempTreatment.GetField("appointments").Count - 1].ToString().Replace("\"", string.Empty)
					.Split('T');
				string[] dateParts = timeParts[0].Split('-');
				string thisYear = dateParts[0];
				string thisMonth = dateParts[1];
				string thisDay = dateParts[2];
				DateTime dateTime = new DateTime(int.Parse(thisYear), int.Parse(thisMonth), int.Parse(thisDay));
				Debug.Log(dateTime.DayOfWeek);
				scheduleRow.transform.Find("Button/slide/dateTimeBtn/day").GetComponent<Text>().text = thisYear + " / " + thisMonth + " / " + thisDay;
				scheduleRow.transform.Find("Button/slide/dateTimeBtn/week").GetComponent<Text>().text = weekStringToShort(dateTime.DayOfWeek + string.Empty);
				if (tempTreatment.GetField("appointmentNotes").Count > 0)
				{
					// Notes are indexed like appointments, which treats the two arrays as
					// parallel.
					scheduleRow.transform.Find("Button/slide/dateTimeBtn/time").GetComponent<Text>().text = tempTreatment.GetField("appointmentNotes")[tempTreatment.GetField("appointments").Count - 1].ToString().Replace("\"", string.Empty);
				}
				else
				{
					scheduleRow.transform.Find("Button/slide/dateTimeBtn/time").GetComponent<Text>().text = string.Empty;
				}
			}
			else
			{
				scheduleRow.transform.Find("Button/slide/dateTimeBtn/day").GetComponent<Text>().text = "No upcoming appointment";
				scheduleRow.transform.Find("Button/slide/dateTimeBtn/week").GetComponent<Text>().text = string.Empty;
				scheduleRow.transform.Find("Button/slide/dateTimeBtn/time").GetComponent<Text>().text = "--:--:-- --:--:--";
			}
			// When a row is clicked later, selectScheduleNum has already been reset to 0, so
			// showHistory takes the clicked row instead.
			scheduleRow.transform.Find("Button").GetComponent<Button>().onClick.AddListener(() => showHistoryF());
			print(scheduleRow.name);
		}
		RectTransform listRect = myScheduleAdd.transform.parent.GetComponent<RectTransform>();
		Vector2 listSize = listRect.sizeDelta;
		listSize.y = 600 + (node.treatmentObj.GetField("treatments").Count - 1) * 500;
		listRect.sizeDelta = listSize;
		if (node.treatmentObj.GetField("treatments"))
		{
			for (int i = 0; i < node.treatmentObj.GetField("treatments").Count; i++)
			{
				if (!node.treatmentObj.GetField("treatments")[i].GetField("treatmentImage"))
				{
					continue;
				}
				WWW www = new WWW(node.treatmentObj.GetField("treatments")[i].GetField("treatmentImage").ToString().Replace("\"", string.Empty));
				print(www.url);
				yield return www;
				if (string.IsNullOrEmpty(www.error) && www.texture.width != 8)
				{
					myScheduleAdd.transform.GetChild(i).GetChild(0).GetComponent<RawImage>().texture = www.texture;
					myScheduleAdd.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>()
						.sizeDelta = new Vector2(1087f, www.texture.height * 1f / www.texture.width * 1f * 1087f);
				}
				www.Dispose();
				Resources.UnloadUnusedAssets();
			}
		}
		// Starting it here, while selectScheduleNum is still set, expands the schedule row of the
		// treatment card that was clicked.
		StartCoroutine("showHistory");
	}

	public virtual void showHistoryF()
	{
		StartCoroutine("showHistory");
	}

	/// <summary>
	/// Expands one schedule row into a panel with its appointments, newest first, and pushes later
	/// rows down by the panel's height. The row comes from selectScheduleNum when that is set, and
	/// otherwise from the clicked button.
	/// </summary>
	public virtual IEnumerator showHistory()
	{
		print("Click");
		GameObject scheduleRow = null;
		int scheduleNum = 0;
		print(scheduleNum);
		if (selectScheduleNum != 0)
		{
			scheduleNum = selectScheduleNum;
			scheduleRow = myScheduleAdd.transform.Find("schedule" + scheduleNum).gameObject;
			RectTransform scrollRect = myScheduleAdd.transform.parent.GetComponent<RectTransform>();
			Vector3 scrollPosition = scrollRect.anchoredPosition3D;
			// Scrolls so that the row shows near the top: schedule3 at y -1320 gives a scroll y of
			// 1000.
			scrollPosition.y = scheduleRow.GetComponent<RectTransform>().anchoredPosition3D.y * -1f - 320f;
			scrollRect.anchoredPosition3D = scrollPosition;
			print(scheduleNum + "Hey!!!");
		}
		else
		{
			// Here the clicked button's parent is the row itself, so "schedule2" gives 2.
			scheduleRow = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
			scheduleNum = int.Parse(scheduleRow.name.ToString().Replace("schedule", string.Empty));
		}
		// Only one history panel is open at a time, so the previous one is removed first.
		if (myScheduleAdd.transform.Find("openSchedule"))
		{
			UnityEngine.Object.Destroy(myScheduleAdd.transform.Find("openSchedule").gameObject);
		}
		// Every row goes back to its base position, which undoes the shift made when the last
		// panel was opened.
		for (int i = 1; i < ScheduleNumTotal + 1; i++)
		{
			RectTransform scheduleRect = myScheduleAdd.transform.Find("schedule" + i).GetComponent<RectTransform>();
			Vector3 resetPosition = scheduleRect.anchoredPosition3D;
			resetPosition.y = -320 - 500 * (i - 1);
			scheduleRect.anchoredPosition3D = resetPosition;
		}
		int hisNum = 0;
		// scheduleNum is 1-based, while the JSON array is 0-based.
		JSONObject tempTreatment = node.treatmentObj.GetField("treatments")[scheduleNum - 1];
		if (tempTreatment.GetField("appointments").Count > 0)
		{
			hisNum = tempTreatment.GetField("appointments").Count;
		}
		else
		{
			// A treatment with no appointments opens no panel. The list height returns to its base
			// value and the selection is cleared.
			RectTransform emptyListRect = myScheduleAdd.transform.parent.GetComponent<RectTransform>();
			Vector2 emptyListSize = emptyListRect.sizeDelta;
			emptyListSize.y = 600 + (node.treatmentObj.GetField("treatments").Count - 1) * 500;
			emptyListRect.sizeDelta = emptyListSize;
			if (selectScheduleNum != 0)
			{
				selectScheduleNum = 0;
			}
			yield break;
		}
		// The selection is cleared before the one-second wait, so clicks made during the wait use
		// their own row.
		if (selectScheduleNum != 0)
		{
			selectScheduleNum = 0;
			yield return new WaitForSeconds(1f);
		}
		GameObject tempOpenSchedule = Instantiate(openschedule, new Vector3(0f, 0f, 0f), Quaternion.identity);
		tempOpenSchedule.transform.parent = myScheduleAdd.transform;
		tempOpenSchedule.transform.localScale = new Vector3(1f, 1f, 1f);
		// The panel starts 90 units below the selected row's position.
		tempOpenSchedule.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, scheduleRow.GetComponent<RectTransform>().anchoredPosition3D.y - 90f, 0f);
		RectTransform openRect = tempOpenSchedule.GetComponent<RectTransform>();
		Vector2 openSize = openRect.sizeDelta;
		// Panel height is 10 + 70 per appointment, so 3 appointments give 220. The rows after it
		// and the list both grow by this amount.
		openSize.y = 10 + hisNum * 70;
		openRect.sizeDelta = openSize;
		tempOpenSchedule.name = "openSchedule";
		if (scheduleNum < ScheduleNumTotal)
		{
			for (int i = scheduleNum + 1; i < ScheduleNumTotal + 1; i++)
			{
				RectTransform scheduleRect = myScheduleAdd.transform.Find("schedule" + i).GetComponent<RectTransform>();
				Vector3 shiftedPosition = scheduleRect.anchoredPosition3D;
				shiftedPosition.y = scheduleRect.anchoredPosition3D.y - (10 + hisNum * 70);
				scheduleRect.anchoredPosition3D = shiftedPosition;
			}
		}
		RectTransform listRect = myScheduleAdd.transform.parent.GetComponent<RectTransform>();
		Vector2 listSize = listRect.sizeDelta;
		listSize.y = 600 + (node.treatmentObj.GetField("treatments").Count - 1) * 500 + 10 + hisNum * 70;
		listRect.sizeDelta = listSize;
		// Line i shows appointment count - i, so the newest comes first. Its label is count + 1 -
		// i: with 3 appointments the first line reads 3.
		for (int i = 1; i < tempTreatment.GetField("appointments").Count + 1; i++)
		{
			GameObject historyLine = Instantiate(dateTimeHist, new Vector3(0f, 0f, 0f), Quaternion.identity);
			historyLine.transform.parent = tempOpenSchedule.transform;
			historyLine.transform.localScale = new Vector3(1f, 1f, 1f);
			// Lines are placed at y -70, -140, -210 and so on inside the panel.
			historyLine.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -70 - (i - 1) * 70, 0f);
			historyLine.transform.Find("number").GetComponent<Text>().text = (tempTreatment.GetField("appointments").Count + 1 - i) + string.Empty;
			string[] timeParts = tempTreatment.GetField("appointments")[tempTreatment.GetField("appointments").Count - i].ToString().Replace("\"", string.Empty)
				.Split('T');
			string[] dateParts = timeParts[0].Split('-');
			string thisYear = dateParts[0];
			string thisMonth = dateParts[1];
			string thisDay = dateParts[2];
			DateTime dateTime = new DateTime(int.Parse(thisYear), int.Parse(thisMonth), int.Parse(thisDay));
			Debug.Log(dateTime.DayOfWeek);
			if (tempTreatment.GetField("appointmentNotes").Count > 0)
			{
				historyLine.transform.Find("time").GetComponent<Text>().text = tempTreatment.GetField("appointmentNotes")[tempTreatment.GetField("appointments").Count - i].ToString().Replace("\"", string.Empty);
			}
			else
			{
				historyLine.transform.Find("time").GetComponent<Text>().text = string.Empty;
			}
			historyLine.transform.Find("day").GetComponent<Text>().text = thisYear + " / " + thisMonth + " / " + thisDay;
			historyLine.transform.Find("week").GetComponent<Text>().text = weekStringToShort(dateTime.DayOfWeek + string.Empty);
		}
	}

	public virtual void getOrder()
	{
		// Only starts node's loading coroutine; the rows are built by addUIMeOrder, which is not
		// called here.
		StartCoroutine(node.getOrder());
	}

	public virtual void addUIMeOrder()
	{
		foreach (Transform child in orderAdd.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		for (int i = 0; i < node.orderObj.Count; i++)
		{
			GameObject orderRow = Instantiate(myOrderNew, new Vector3(0f, 0f, 0f), Quaternion.identity);
			// Data from orderObj[k] is placed at y = -500*k. With 3 orders, the first loop pass (i
			// = 0) reads index 2 and sits lowest, at -1000.
			int orderIndex = node.orderObj.Count - 1 - i;
			orderRow.transform.parent = orderAdd.transform;
			orderRow.transform.localScale = new Vector3(1f, 1f, 1f);
			orderRow.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0 - 500 * orderIndex, 0f);
			// The row name and title use the loop position, but the data is read from index orderIndex.
			orderRow.name = "order" + (i + 1);
			orderRow.transform.Find("Button").Find("slide").Find("title")
				.GetComponent<Text>()
				.text = languageChange.orderString + (i + 1).ToString("00000");
			orderRow.transform.Find("Button").Find("slide").Find("createDate")
				.GetComponent<Text>()
				.text = "Create Date: " + orderDate(node.orderObj[orderIndex].GetField("createdAt").ToString().Replace("\"", string.Empty));
			orderRow.transform.Find("Button").Find("slide").Find("totalPrice")
				.GetComponent<Text>()
				.text = languageChange.orderPrice + node.orderObj[orderIndex].GetField("totalPrice").ToString().Replace("\"", string.Empty);
			orderRow.transform.Find("Button").Find("slide").Find("scheduleBtn/Text")
				.GetComponent<Text>()
				.text = languageChange.orderDetail;
			// The detail button opens the order detail view and builds detail cards for every
			// order, not only for this one.
			orderRow.transform.GetChild(1).GetChild(0).GetChild(6)
				.GetComponent<Button>()
				.onClick
				.AddListener(delegate
				{
					showContent(connectNode.ID_ORDER_DETAIL);
					addUIOrder();
				});
		}
		RectTransform orderRect = orderAdd.transform.parent.GetComponent<RectTransform>();
		Vector2 orderSize = orderRect.sizeDelta;
		// Height is 1357 + (count - 1) * 500, so two orders give 1857.
		orderSize.y = 1357 + (node.orderObj.Count - 1) * 500;
		orderRect.sizeDelta = orderSize;
	}

	/// <summary>
	/// Compares the dates of "updateAt" as yyyymmdd numbers: 2023-04-05 against 2023-03-12 gives
	/// 93, so the later date sorts last.
	/// </summary>
	public virtual int sortOrder(JSONObject a, JSONObject b)
	{
		// Only the part before 'T' is used. Times are ignored, so two updates on the same day
		// compare as 0.
		string[] aTime = a.GetField("updateAt").ToString().Split('T');
		string[] bTime = b.GetField("updateAt").ToString().Split('T');
		string[] aDate = aTime[0].Split('-');
		string[] bDate = bTime[0].Split('-');
		// Trim('"') removes the opening quote that ToString keeps on the year; month and day need
		// no trim.
		int aValue = int.Parse(aDate[0].Trim('"')) * 10000 + int.Parse(aDate[1]) * 100 + int.Parse(aDate[2]);
		int bValue = int.Parse(bDate[0].Trim('"')) * 10000 + int.Parse(bDate[1]) * 100 + int.Parse(bDate[2]);
		return aValue - bValue;
	}

	public virtual void addUIOrder()
	{
		// Cards are stacked by a running height rather than a fixed step, because each card's
		// height depends on its item count.
		foreach (Transform child in orderInAdd.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		int listHeight = 0;
		// The loop runs backwards, and orderIndex counts up from 0. The title "#i+1" therefore runs in
		// the opposite direction to the data index.
		for (int i = node.orderObj.Count - 1; i >= 0; i--)
		{
			GameObject orderCard = Instantiate(orderDetail, new Vector3(0f, 0f, 0f), Quaternion.identity);
			int orderIndex = node.orderObj.Count - 1 - i;
			orderCard.transform.parent = orderInAdd.transform;
			orderCard.transform.localScale = new Vector3(1f, 1f, 1f);
			// listHeight is the running height, so each order card starts below all items and cards
			// before it.
			orderCard.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0 - listHeight, 0f);
			orderCard.name = "orderDetail" + (i + 1);
			int j = 0;
			try
			{
				// Items sit at -200*(j + 1) inside their card, and each one adds 200 to the
				// running height.
				for (; j < node.orderObj[orderIndex].GetField("purchaseItemsDetail").Count; j++)
				{
					GameObject itemRow = Instantiate(orderItem, new Vector3(0f, 0f, 0f), Quaternion.identity);
					listHeight += 200;
					itemRow.transform.parent = orderCard.transform;
					itemRow.transform.localScale = new Vector3(1f, 1f, 1f);
					itemRow.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0 - 200 * (j + 1), 0f);
					itemRow.name = "item" + (j + 1);
					itemRow.transform.Find("name").GetComponent<Text>().text = node.orderObj[orderIndex].GetField("purchaseItemsDetail")[j].GetField("name")
						.ToString()
						.Replace("\"", string.Empty);
					itemRow.transform.Find("price").GetComponent<Text>().text = "$" + node.orderObj[orderIndex].GetField("purchaseItemsDetail")[j].GetField("price").ToString().Replace("\"", string.Empty);
					itemRow.transform.Find("num").GetComponent<Text>().text = orderItemString + node.orderObj[orderIndex].GetField("purchaseItemsDetail")[j].GetField("quantity").ToString().Replace("\"", string.Empty);
				}
				orderCard.transform.Find("orderCode").GetComponent<Text>().text = "Order: #" + (i + 1).ToString("00000");
				orderCard.transform.Find("date").GetComponent<Text>().text = orderInDate(node.orderObj[orderIndex].GetField("createdAt").ToString().Replace("\"", string.Empty));
				orderCard.transform.Find("price").GetComponent<Text>().text = "$" + node.orderObj[orderIndex].GetField("totalPrice").ToString().Replace("\"", string.Empty);
			}
			catch (Exception)
			{
				errorHandle("Fail to get order!");
				return;
			}
			// j is now the item count, so the price label moves to 165 - 200*j: two items put it
			// at -235.
			int priceY = j * -200 + 165;
			orderCard.transform.Find("price").GetComponent<RectTransform>().localPosition = new Vector3(orderCard.transform.Find("price").GetComponent<RectTransform>().localPosition.x, priceY, orderCard.transform.Find("price").GetComponent<RectTransform>().localPosition.z);
			// Each card adds 220 on top of its items, so a card with two items takes 620 of the
			// list height.
			listHeight += 220;
		}
		RectTransform infoRect = orderInAdd.transform.parent.GetComponent<RectTransform>();
		Vector2 infoSize = infoRect.sizeDelta;
		infoSize.y = listHeight;
		infoRect.sizeDelta = infoSize;
	}

	/// <summary>
	/// Turns "dateTtime.fraction" into "date time" by dropping the fraction. The input must contain
	/// a 'T', or dateAndTime[1] is out of range.
	/// </summary>
	public virtual string orderDate(string date)
	{
		string[] dateAndTime = date.Split('T');
		string[] timeParts = dateAndTime[1].Split('.');
		return dateAndTime[0] + " " + timeParts[0];
	}

	/// <summary>
	/// Returns only the date part, but it still needs a 'T' because it also splits the time.
	/// </summary>
	public virtual string orderInDate(string date)
	{
		string[] dateAndTime = date.Split('T');
		string[] timeParts = dateAndTime[1].Split('.');
		return dateAndTime[0];
	}
}
