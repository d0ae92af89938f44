/*
 * Switches between the app's menu pages behind a loading overlay, handles per-frame touch and
 * input-field focus, and builds the booking calendar and date list. waitLoading resets the shared
 * input-lift state, runs the target page's server call or camera setup with fixed delays, shows
 * the target page and logo, then fades the overlay and records pageState. Update reads mouse
 * presses and releases to pick the selected input field, enlarges its parent by 1000 units while
 * it has focus and eases that height back with SmoothDamp afterwards. createCalendar lays out day
 * buttons for currentYear and currentMonth, calendarLeft and calendarRight step the month and
 * rebuild, and dayTimeAdd lists the entries in dateStore, sorted with sortDay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class AccountPhotoPage : MonoBehaviour
{
    /// <summary>
    /// Flips notiState and passes it to the notiBtn Animator bool "notiState"; waitLoading applies
    /// the same bool again whenever the setting page opens.
    /// </summary>
    public virtual void notiClick()
    {
        notiState = !notiState;
        notiBtn.transform.GetComponent<Animator>().SetBool("notiState", notiState);
    }

    /// <summary>
    /// Applies one page switch behind the loading screen. The field resets at the top clear any
    /// input-field lift left over from the previous page.
    /// </summary>
    public virtual System.Collections.IEnumerator waitLoading(int menuBtn)
    {
        // The body runs once, because every path through it ends in yield break.
        for (; ; )
        {
            node.currentPage = menuBtn;
            clickObject = null;
            clickObjectSizeCheck = false;
            loadPay.SetActive(false);
            // -2 marks "no saved height": Update only uses DefaultclickSizeY as a target height
            // when it is above -1.
            DefaultclickSizeY = -2;
            newPosition = 0;
            clickContent = null;
            // Leaving the payment detail page empties the order list and resets the total, so a
            // later visit starts from an empty order.
            if (pageState == connectNode.ID_PAYMENT_DETAIL)
            {
                foreach (Transform child in order.transform)
                    Object.Destroy(child.gameObject);
                totalNum.text = "$0";
            }

            // The alternate back button shows only when the payment detail page is opened from
            // the news post page. Every other route gets the standard one.
            if (pageState == connectNode.ID_NEW_POST && menuBtn == connectNode.ID_PAYMENT_DETAIL)
            {
                payDetailpreBtn.SetActive(false);
                payDetailpreBtnNew.SetActive(true);
            }
            else
            {
                payDetailpreBtn.SetActive(true);
                payDetailpreBtnNew.SetActive(false);
            }
            // Stops the QR scanning loop on every switch; only the minus-pay branch below starts
            // it again, by the same name, so this stop can match it.
            StopCoroutine("checkQR");
            // For the error page the overlay and click blocker are hidden at once, not after the
            // closing fade.
            if (menuBtn == connectNode.ID_ERROR_PAGE)
            {
                menuC[connectNode.ID_LOADING].SetActive(false);
                blockClick.SetActive(false);
            }
            if (menuBtn == connectNode.ID_PAYMENT_DETAIL)
                yield return new WaitForSecondsRealtime(1f);
            // Hides the card button unless the user is logged in and going to news, product or
            // setting; those cases leave it as it was.
            if (!((menuBtn == connectNode.ID_NEWS || menuBtn == connectNode.ID_PRODUCT || menuBtn == connectNode.ID_SETTING) && loginState))
                cardBtn.SetActive(false);
            // News waits for node.getHome to finish and then 1 s more when coming from a news post
            // (0.5 + 0.5), or 1.5 s (0.5 + 1) otherwise.
            if (menuBtn == connectNode.ID_NEWS)
            {
                yield return StartCoroutine(node.getHome());
                yield return new WaitForSecondsRealtime(0.5f);
                if (pageState == connectNode.ID_NEW_POST)
                    yield return new WaitForSecondsRealtime(0.5f);
                else
                    yield return new WaitForSecondsRealtime(1f);
            }
            if (menuBtn == connectNode.ID_PORTAL || menuBtn == connectNode.ID_MINUS_PAY || menuBtn == connectNode.ID_MY_SEHCDULE)
                yield return new WaitForSecondsRealtime(1f);
            if (menuBtn == connectNode.ID_PRODUCT)
            {
                yield return new WaitForSecondsRealtime(0.1f);
                yield return StartCoroutine(node.getProductList(true));
                yield return new WaitForSecondsRealtime(1.5f);
            }
            // Clears the scanner flag and the result text, then replaces the camera texture with a
            // new 800x450, 25 fps one shown in qrWebCamG. Playback starts further down, and only
            // if a camera device exists.
            if (menuBtn == connectNode.ID_MINUS_PAY)
            {
                this.ZXingScanner.qrScran = false;
                resultT.text = string.Empty;
                Object.Destroy(webcamTexture);
                webcamTexture = new WebCamTexture(800, 450, 25);
                qrWebCamG.texture = webcamTexture;
                StartCoroutine("checkQR");
            }
            // The Me page requests orders, waits 0.5 s, then checks each frame until
            // profileShowStart turns false.
            if (menuBtn == connectNode.ID_ME)
            {
                getOrder();
                yield return new WaitForSecondsRealtime(0.5f);
                while (profileShowStart)
                    yield return new WaitForEndOfFrame();
            }
            if (menuBtn == connectNode.ID_LOGIN)
            {
                // Clears any earlier forgot-password error and fills in the user name saved under
                // the "user" key, if there is one.
                node.forgotError.text = string.Empty;
                if (PlayerPrefs.HasKey("user"))
                    loginUser.text = PlayerPrefs.GetString("user");
            }
            if (menuBtn == connectNode.ID_REGISTER_SUCCESS)
            {
                // Waits for account creation. Any result other than "success" replaces the
                // new-account page with the error page, which shows the result text, and ends the
                // switch with pageState set to the error page, not to menuBtn.
                yield return StartCoroutine(node.createAccToServer());
                print("Result:" + connectNode.createResult);
                if (connectNode.createResult != "success")
                {
                    menuC[connectNode.ID_NEW_AC].SetActive(false);
                    menuLogo[connectNode.ID_NEW_AC].SetActive(false);
                    pageState = connectNode.ID_ERROR_PAGE;
                    menuC[connectNode.ID_ERROR_PAGE].SetActive(true);
                    menuLogo[connectNode.ID_ERROR_PAGE].SetActive(true);
                    errorT.text = connectNode.createResult;
                    // When loadingEnd is set, the overlay plays "loadEnd" for 1 s before it and
                    // the blocker are hidden; otherwise both stay as they are.
                    if (loadingEnd && menuBtn != connectNode.ID_MY_CART && menuBtn != connectNode.ID_TS_POUNDS && menuBtn != connectNode.ID_SETTING && menuBtn != connectNode.ID_CHECKOUT)
                    {
                        menuC[connectNode.ID_LOADING].GetComponent<Animator>().Play("loadEnd", 0, 0f);
                        yield return new WaitForSecondsRealtime(1f);
                        menuC[connectNode.ID_LOADING].SetActive(false);
                        blockClick.SetActive(false);
                        yield break;
                    }
                    yield return null;
                    yield break;
                }
            }
            if (menuBtn == connectNode.ID_NEW_POST)
            {
                try
                {
                    // The tapped button's name gives the post number, so "new3" becomes 3 and
                    // clickButton receives the zero-based index 2. No selection, or a name that is
                    // not a number, throws and leads to the error page.
                    newNum = int.Parse(EventSystem.current.currentSelectedGameObject.transform.gameObject.name.Replace("new", string.Empty));
                    StartCoroutine(this.tempChangeNews.clickButton(newNum - 1));
                }
                catch (System.Exception)
                {
                    showContent(connectNode.ID_ERROR_PAGE);
                    errorT.text = "Error to get news from server";
                    yield break;
                }
            }
            if (menuBtn == connectNode.ID_EDIT_SUCCESS)
                yield return StartCoroutine(node.editAccToServer());
            // The cart waits 0.5 s only when it is not already the current page. This wait uses
            // scaled time, unlike the realtime waits elsewhere.
            if (menuBtn == connectNode.ID_MY_CART && pageState != connectNode.ID_MY_CART)
                yield return new WaitForSeconds(0.5f);
            if (menuBtn == connectNode.ID_WORKOUT)
                yield return new WaitForSecondsRealtime(1.5f);
            // Starting at index 1 leaves menuC[0] and menuLogo[0] untouched; every other page is
            // hidden except menuBtn's, which is shown.
            for (int i = 1; i < menuC.Length; i++)
            {
                if (i != menuBtn)
                {
                    menuC[i].SetActive(false);
                    menuLogo[i].SetActive(false);
                }
                else
                {
                    menuC[i].SetActive(true);
                    menuLogo[i].SetActive(true);
                }
            }
            // Also covers menuBtn 0, which the loop above skips.
            menuLogo[menuBtn].SetActive(true);
            Vector3 newsPosition = newsAdd.GetComponent<RectTransform>().anchoredPosition3D;
            // Lowers the news add-on to y -1205 when the news page shows a video, leaving room for
            // it; every other case puts it at -620.
            if (menuBtn == connectNode.ID_NEWS && videoShow)
                newsPosition.y = -1205;
            else
                newsPosition.y = -620;
            newsAdd.GetComponent<RectTransform>().anchoredPosition3D = newsPosition;
            if (menuBtn == connectNode.ID_WORKOUT)
            {
                // Turning the object off and on again resets it; the Animator then jumps to 76% of
                // "workoutNext".
                workouts3D_Add.SetActive(false);
                workouts3D_Add.SetActive(true);
                workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext", 0, 0.76f);
                workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
            }
            if (menuBtn == connectNode.ID_MINUS_PAY)
            {
                // Starts the camera when at least one device is listed; otherwise the error page
                // asks for camera access. webCamState records the playing state, so leaving the
                // page stops only a texture that was started.
                if (WebCamTexture.devices.Length != 0)
                {
                    webCamState = true;
                    webcamTexture.Play();
                }
                else
                {
                    showContent(connectNode.ID_ERROR_PAGE);
                    errorT.text = "Please enable to access camera!";
                    yield break;
                }
            }
            else if (webCamState)
            {
                webCamState = false;
                webcamTexture.Stop();
            }
            if (menuBtn == connectNode.ID_SETTING)
                notiBtn.transform.GetComponent<Animator>().SetBool("notiState", notiState);
            if (menuBtn == connectNode.ID_BOOKING)
            {
                try
                {
                    // Reads "treatmentNum" from a sibling of the tapped button. A failure is
                    // ignored and the earlier selectTreatmentNum stays.
                    selectTreatmentNum = EventSystem.current.currentSelectedGameObject.transform.parent.Find("treatmentNum").GetComponent<Text>().text;
                }
                catch (System.Exception)
                {
                }
                // Booking always opens on the current month with dateStore emptied, so dates
                // picked on an earlier visit are dropped.
                currentYear = System.DateTime.Now.Year;
                currentMonth = System.DateTime.Now.Month;
                currentDay = System.DateTime.Now.Day;
                dateStore.Clear();
                foreach (Transform child in calendar.transform)
                    Object.Destroy(child.gameObject);
                createCalendar();
            }
            if (menuBtn == connectNode.ID_BOOKING_P2)
                dayTimeAdd();
            if (menuBtn == connectNode.ID_WORKOUT && workoutDownState != 0)
                workoutDownChange(10);
            // Every page with a "Scroll View" opens scrolled to the top, except the schedule
            // list, which keeps its scroll position.
            if (menuC[menuBtn].transform.Find("Scroll View") != null && menuBtn != connectNode.ID_MY_SEHCDULE)
            {
                // The content is found by the fixed path Scroll View/Viewport/Content; setting its
                // local y to 0 puts the list back at the top.
                Transform content = menuC[menuBtn].transform.Find("Scroll View").Find("Viewport").Find("Content");
                Vector3 contentPosition = content.localPosition;
                contentPosition.y = 0;
                content.localPosition = contentPosition;
            }
            if (loadingEnd)
            {
                // The fade takes 0.8 s, then the product detail opens if the previous page was
                // news. pageState still holds the previous page here and changes only after the
                // overlay is hidden.
                menuC[connectNode.ID_LOADING].GetComponent<Animator>().Play("loadEnd", 0, 0f);
                yield return new WaitForSecondsRealtime(0.8f);
                if (showProductDetail && pageState == connectNode.ID_NEWS)
                {
                    Debug.Log(">>>>show product detail");
                    showProductDetailF(showProductDetail);
                }
                yield return new WaitForSecondsRealtime(0.2f);
                menuC[connectNode.ID_LOADING].SetActive(false);
                blockClick.SetActive(false);
                pageState = menuBtn;
                node.getAppLink = false;
                yield break;
            }
            // Without loadingEnd the overlay and blocker are left as they are, and only the page
            // state and the app-link flag change.
            pageState = menuBtn;
            node.getAppLink = false;
            yield return null;
            yield break;
        }
    }

    /// <summary>
    /// Plays the same closing fade as the end of waitLoading without changing page: 1 s of
    /// "loadEnd", then the overlay and the click blocker are hidden.
    /// </summary>
    public virtual System.Collections.IEnumerator firstLoad()
    {
        menuC[connectNode.ID_LOADING].GetComponent<Animator>().Play("loadEnd", 0, 0f);
        yield return new WaitForSecondsRealtime(1f);
        menuC[connectNode.ID_LOADING].SetActive(false);
        blockClick.SetActive(false);
    }

    public virtual void Update()
    {
        if (Time.frameCount % 1 == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Each press sets deltaPositon to zero and records where the press began.
                deltaPositon = Vector2.zero;
                lastPositon = Input.mousePosition;
                if (bubblePounds.active)
                    bubblePounds.SetActive(false);
            }
            // While the menu is waiting to close and no UI element is selected, holding the
            // pointer plays "menuUp" and clears runCloseT so this happens once.
            if (Input.GetMouseButton(0) && allObject.GetComponent<menuAnimate>().runCloseT && EventSystem.current.currentSelectedGameObject == null)
            {
                allObject.GetComponent<menuAnimate>().runCloseT = false;
                allObject.transform.GetComponent<Animator>().Play("menuUp", 0, 0f);
                blockClickIn.SetActive(false);
            }
            if (Input.GetMouseButton(0) && menuC[connectNode.ID_ME].active)
            {
                // While the Me page is open and the pointer is held, its content moves by 20% of
                // deltaPositon.y each frame.
                float meY = meContent.transform.localPosition.y + deltaPositon.y * 0.2f;
                Vector3 mePosition = meContent.transform.localPosition;
                mePosition.y = meY;
                meContent.transform.localPosition = mePosition;
            }
            // On release, bodyTypeSlide runs only when the vertical delta is strictly inside ±10
            // units scaled by screen width; at 1080 wide the limit is 10, at 720 it is about 6.67.
            if (pageState == connectNode.ID_BODY_TYPE && Input.GetMouseButtonUp(0) && !(deltaPositon.y >= 10 * Screen.width / 1080f) && !(deltaPositon.y <= -10 * Screen.width / 1080f))
                bodyTypeSlide();
            if (clickObject == null || clickObject.GetComponent<InputField>() == null)
            {
                // With no input field selected, the last edited container's height eases from
                // newPosition toward clickObjectSize. yVelocity and smoothTime are shared with the
                // slide below.
                newPosition = Mathf.SmoothDamp(newPosition, clickObjectSize, ref yVelocity, smoothTime);
                if (clickContent != null)
                {
                    Vector2 contentSize = clickContent.GetComponent<RectTransform>().sizeDelta;
                    contentSize.y = newPosition;
                    clickContent.GetComponent<RectTransform>().sizeDelta = contentSize;
                }
            }
            else if (!(clickObject.transform.localPosition.y >= -500) && clickObject.GetComponent<InputField>() != null && clickObject.name != "promotionType" && clickObject.name != "copyCode" && clickObject.name != "oldPasswordType")
            {
                // A selected input field below local y -500 (other than the three excluded names)
                // has its parent slid toward moveNewPosition, which is set when it gains focus.
                float parentY = Mathf.SmoothDamp(clickObject.transform.parent.localPosition.y, moveNewPosition, ref yVelocity, smoothTime);
                Vector3 parentPosition = clickObject.transform.parent.localPosition;
                parentPosition.y = parentY;
                clickObject.transform.parent.localPosition = parentPosition;
            }
            if (clickObject != null && clickObject.name == "promotionType")
            {
                // The promotion code field raises cartOut to y -100. Return or any release puts it
                // back at -909.
                cartOutFocus = true;
                Vector3 cartPosition = cartOut.transform.localPosition;
                cartPosition.y = -100;
                cartOut.transform.localPosition = cartPosition;
            }
            else
                cartOutFocus = false;
            if (Input.GetKey(KeyCode.Return))
            {
                Vector3 cartPosition = cartOut.transform.localPosition;
                cartPosition.y = -909;
                cartOut.transform.localPosition = cartPosition;
            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector3 cartPosition = cartOut.transform.localPosition;
                cartPosition.y = -909;
                cartOut.transform.localPosition = cartPosition;
                // The field that had been selected becomes clickContent, so the easing branch
                // above shrinks its parent once the selection changes.
                if (clickObject != null && clickObject.GetComponent<InputField>() != null && clickObject.name != "promotionType" && clickObject.name != "copyCode" && clickObject.name != "oldPasswordType")
                {
                    clickContent = clickObject.transform.parent.gameObject;
                    clickObjectStart = false;
                }
                // Takes the new selection; the weight and waist inputs count as no selection, so
                // they are never lifted.
                clickObject = EventSystem.current.currentSelectedGameObject;
                if (clickObject != null)
                    if (clickObject.name == "weightInput" || clickObject.name == "waistInput")
                        clickObject = null;
                if (clickObject != null && clickObject.GetComponent<InputField>() != null && clickObject.name != "promotionType" && clickObject.name != "copyCode" && clickObject.name != "oldPasswordType")
                {
                    print(clickObject.transform.parent);
                    // The target height is the parent's current height, unless a pre-lift height
                    // was saved at focus (above -1). That saved value is used once and then reset
                    // to -2, so the parent eases back to its original height and not to the
                    // enlarged one.
                    clickObjectSize = clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta.y;
                    if (!(DefaultclickSizeY <= -1))
                    {
                        clickObjectSize = DefaultclickSizeY;
                        DefaultclickSizeY = -2;
                    }
                }
            }
            // Runs on the first focused frame of a liftable field. The floor comparison skips it
            // when newPosition already equals the saved height + 1000.
            if (clickObject != null && clickObject.GetComponent<InputField>() != null && clickObject.GetComponent<InputField>().isFocused && Mathf.FloorToInt(newPosition) != Mathf.FloorToInt(clickObjectSize + 1000) && clickObject.name != "promotionType" && clickObject.name != "copyCode" && clickObject.name != "oldPasswordType" && !clickObjectStart)
            {
                clickObjectStart = true;
                // clickObjectSizeCheck is cleared only by waitLoading, so this capture happens at
                // most once per page visit.
                if (!clickObjectSizeCheck)
                {
                    clickObjectSizeCheck = true;
                    clickObjectSize = clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta.y;
                    if (!(DefaultclickSizeY <= -1))
                    {
                        clickObjectSize = DefaultclickSizeY;
                        DefaultclickSizeY = -2;
                    }
                }
                // The parent's target offset is the field's y negated minus 380; a field at y -700
                // gives 320.
                moveNewPosition = clickObject.transform.localPosition.y * -1 - 380;
                DefaultclickSizeY = clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta.y;
                addContentSize = true;
                // Saves the parent's height and enlarges it by 1000, for example 900 to 1900, then
                // starts newPosition from the enlarged value.
                float enlargedHeight = DefaultclickSizeY + 1000;
                Vector2 parentSize = clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta;
                parentSize.y = enlargedHeight;
                clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta = parentSize;
                newPosition = clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta.y;
            }
            if (clickObject != null && clickObject.GetComponent<InputField>() != null && !clickObject.GetComponent<InputField>().isFocused && clickObjectStart && clickObject.name != "promotionType" && clickObject.name != "copyCode" && clickObject.name != "oldPasswordType")
            {
                // When focus is lost, the parent's height is set to newPosition and
                // clickObjectStart is cleared so the next focus lifts it again.
                Vector2 parentSize = clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta;
                parentSize.y = newPosition;
                clickObject.transform.parent.GetComponent<RectTransform>().sizeDelta = parentSize;
                clickObjectStart = false;
                Debug.Log("5");
            }
            if (Input.GetKeyDown(KeyCode.Escape))
                Application.Quit();
        }
        if (Time.frameCount % 1 == 0 && productImgTop != null && productImgTop.gameObject.activeSelf)
        {
            // Every frame while the image is active, its height is kept at width ×
            // ratioProductImg2; a width of 1000 with a ratio of 0.75 gives 750.
            float imageHeight = productImgTop.GetComponent<RectTransform>().sizeDelta.x * ratioProductImg2;
            Vector2 imageSize = productImgTop.GetComponent<RectTransform>().sizeDelta;
            imageSize.y = imageHeight;
            productImgTop.GetComponent<RectTransform>().sizeDelta = imageSize;
        }
    }

    /// <summary>
    /// Needs a selected clickObject. Its parent becomes clickContent and the selection is cleared,
    /// so Update's easing branch takes over; the height is set to newPosition at once.
    /// </summary>
    public virtual void endType()
    {
        clickContent = clickObject.transform.parent.gameObject;
        clickObjectStart = false;
        clickObject = null;
        Vector2 contentSize = clickContent.transform.GetComponent<RectTransform>().sizeDelta;
        contentSize.y = newPosition;
        clickContent.transform.GetComponent<RectTransform>().sizeDelta = contentSize;
    }

    /// <summary>
    /// Each frame, hidePw is rebuilt with one " * " per character of inputPw, so three characters
    /// give " *  *  * ". It loops until the coroutine is stopped.
    /// </summary>
    public virtual System.Collections.IEnumerator pwHide()
    {
        for (; ; )
        {
            hidePw.GetComponent<Text>().text = string.Empty;
            for (int i = 0; i < inputPw.GetComponent<Text>().text.Length; i++)
                hidePw.GetComponent<Text>().text = hidePw.GetComponent<Text>().text + " * ";
            yield return null;
        }
    }

    public virtual void calendarLeft()
    {
        // Stepping back from January gives December of the previous year. Destroy removes the old
        // buttons only at the end of the frame, so new ones are added while they are still
        // present.
        currentMonth--;
        if (currentMonth <= 0)
        {
            currentYear--;
            currentMonth = 12;
        }
        foreach (Transform child in calendar.transform)
            Object.Destroy(child.gameObject);
        createCalendar();
    }

    public virtual void calendarRight()
    {
        // Stepping forward from December gives January of the next year; the old buttons are
        // cleared and the grid rebuilt as in calendarLeft.
        currentMonth++;
        if (currentMonth >= 13)
        {
            currentYear++;
            currentMonth = 1;
        }
        foreach (Transform child in calendar.transform)
            Object.Destroy(child.gameObject);
        createCalendar();
    }

    public virtual void createCalendar()
    {
        // Rows hold Sunday to Saturday. The first row holds 7 - dateStartW days and the rest take
        // ceil(remaining / 7) rows, with one more added for the first. For a 31-day month starting
        // on Wednesday (3): 4 + 27 days, ceil(27/7) = 4, so 5 rows.
        dateNum = System.DateTime.DaysInMonth(currentYear, currentMonth);
        year.GetComponent<Text>().text = currentYear.ToString();
        print("DateNum:" + dateNum + "  date:" + Mathf.Ceil(dateNum / 7f));
        System.DateTime firstDay = new System.DateTime(currentYear, currentMonth, 1);
        Debug.Log(firstDay.DayOfWeek);
        dateStartW = weekStringToInt(firstDay.DayOfWeek.ToString());
        int daysAfterFirstWeek = dateNum - (7 - dateStartW);
        float rowCount = Mathf.Ceil(daysAfterFirstWeek / 7f);
        int day = 1;
        Debug.Log(currentMonth);
        month.GetComponent<Text>().text = monthToString(currentMonth);
        for (int row = 0; row < rowCount + 1; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                // Row 0 starts at the weekday of day 1, so the columns before it stay empty.
                if (row == 0 && column == 0)
                    column = dateStartW;
                GameObject button = Object.Instantiate<GameObject>(dateBtn, new Vector3(0f, 0f, 0f), Quaternion.identity);
                button.transform.parent = calendar.transform;
                // Column 0 (Sunday) sits at x 445 and each later column 150 further left; row 0 is
                // at y -25 and each later row adds 95.
                button.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(445 - 150 * column, -25 + 95 * row, 0f);
                button.name = day.ToString();
                button.transform.GetChild(0).GetComponent<Text>().text = day.ToString();
                day++;
                // Leaves the row once the last day is placed; the row count above makes that the
                // final row.
                if (day > dateNum)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Maps DayOfWeek names to a column with Sunday as 0; any other string also gives 0.
    /// </summary>
    public virtual int weekStringToInt(string week)
    {
        switch (week)
        {
            case "Sunday": return 0;
            case "Monday": return 1;
            case "Tuesday": return 2;
            case "Wednesday": return 3;
            case "Thursday": return 4;
            case "Friday": return 5;
            case "Saturday": return 6;
            default: return 0;
        }
    }

    /// <summary>
    /// Short weekday labels for the date list. Thursday gives "Thur", and an unknown string gives
    /// null.
    /// </summary>
    public virtual string weekStringToShort(string week)
    {
        switch (week)
        {
            case "Sunday": return "Sun";
            case "Monday": return "Mon";
            case "Tuesday": return "Tue";
            case "Wednesday": return "Wed";
            case "Thursday": return "Thur";
            case "Friday": return "Fri";
            case "Saturday": return "Sat";
            default: return null;
        }
    }

    /// <summary>
    /// Month numbers 1 to 12 map to English names; any other number gives null.
    /// </summary>
    public virtual string monthToString(int month)
    {
        switch (month)
        {
            case 1: return "January";
            case 2: return "February";
            case 3: return "March";
            case 4: return "April";
            case 5: return "May";
            case 6: return "June";
            case 7: return "July";
            case 8: return "August";
            case 9: return "September";
            case 10: return "October";
            case 11: return "November";
            case 12: return "December";
            default: return null;
        }
    }

    public virtual void dayTimeAdd()
    {
        // Clears the "allDay" list and sorts dateStore with sortDay before rebuilding it, so rows
        // appear in that order.
        foreach (Transform child in bookingP2Content.transform.Find("allDay"))
            Object.Destroy(child.gameObject);
        dateStore.Sort(new System.Comparison<string>(sortDay));
        for (int index = 0; index < dateStore.Count; index++)
        {
            GameObject button = Object.Instantiate<GameObject>(dateTimeBtn, new Vector3(0f, 0f, 0f), Quaternion.identity);
            button.transform.parent = bookingP2Content.transform.Find("allDay");
            button.transform.localScale = new Vector3(1f, 1f, 1f);
            // Each row sits 110 units below the previous one, starting at y -245.
            button.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-30f, -245 - 110 * index, 0f);
            // Each entry must read "Y:<year> M:<month> D:<day>" with single spaces. A part that is
            // not a number makes int.Parse throw, and fewer than three parts goes out of range.
            string[] parts = dateStore[index].Split(' ');
            string yearText = parts[0].Replace("Y:", string.Empty);
            string monthText = parts[1].Replace("M:", string.Empty);
            string dayText = parts[2].Replace("D:", string.Empty);
            button.name = yearText + monthText + dayText;
            button.transform.GetChild(0).GetComponent<Text>().text = yearText + "/" + monthText + "/" + dayText;
            System.DateTime date = new System.DateTime(int.Parse(yearText), int.Parse(monthText), int.Parse(dayText));
            button.transform.GetChild(0).GetComponent<Text>().text = yearText + " / " + monthText + " / " + dayText;
            button.transform.GetChild(1).GetComponent<Text>().text = weekStringToShort(date.DayOfWeek.ToString()) + string.Empty;
        }
        Vector2 contentSize = bookingP2Content.GetComponent<RectTransform>().sizeDelta;
        // The content is 1680 tall for up to 12 rows and grows 110 for each extra row, so 15
        // entries give 1680 + 3 × 110 = 2010.
        if (dateStore.Count > 12)
            contentSize.y = 1680 + (dateStore.Count - 12) * 110;
        else
            contentSize.y = 1680;
        bookingP2Content.GetComponent<RectTransform>().sizeDelta = contentSize;
    }
}
