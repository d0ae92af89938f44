using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the app's scene the way Unity loads it: "Main Camera" carrying AccountPhotoPage,
/// connectNode and HtmlParse, blank placeholders for everything else the scripts reference, and by
/// hand the few values that only the missing scene holds.
/// </summary>
public static class SceneBuilder
{
    /// <summary>The server connectNode talks to; null keeps connectNode's own default.</summary>
    public static string ServerUrl = Environment.GetEnvironmentVariable("APP_SERVER_URL");

    public static void Build()
    {
        var camera = new GameObject("Main Camera");
        var page = camera.AddComponent<AccountPhotoPage>();
        var node = camera.AddComponent<connectNode>();
        camera.AddComponent<HtmlParse>();
        if (ServerUrl != null) node._Url = ServerUrl;
        // The QR scanner sits on the scan page's camera image and writes into the text the page reads.
        page.qrWebCamG = Host.Placeholder("qrWebCamG").AddComponent<RawImage>();
        page.ZXingScanner = page.qrWebCamG.gameObject.AddComponent<ZXingScanner>();
        page.resultT = page.ZXingScanner.resultT = Host.Placeholder("resultT").AddComponent<Text>();
        // The video player sits on the video manager, so closing the video stops it, and it lays
        // out the page's own canvas, side blocks and video.
        page.videoManager = Host.Placeholder("videoManager");
        var player = page.ts20MediaPlayer = page.videoManager.AddComponent<ts20MediaPlayer>();
        player.allCanvas = page.allCanvas = Host.Placeholder("allCanvas").AddComponent<CanvasScaler>();
        player.rightBlock = page.rightBlock = Host.Placeholder("rightBlock");
        player.leftBlock = page.leftBlock = Host.Placeholder("leftBlock");
        player.video1 = (page.video1 = Host.Placeholder("video1").AddComponent<RawImage>()).gameObject;
        // The pounds bubble that languageChange labels, and the overlay the order detail shows
        // while its rows load, are the page's own.
        page.languageChange = Host.Placeholder("languageChange").AddComponent<languageChange>();
        page.languageChange.bubblePounds = page.bubblePounds = Host.Placeholder("bubblePounds");
        page.orderDetailScript = Host.Placeholder("orderDetailScript").AddComponent<orderDetail>();
        page.orderDetailScript.loadBack = page.loadBack = Host.Placeholder("loadBack");
        Host.FillPlaceholders();

        // Overlays and logged-in entries that the scene keeps hidden until the app shows them.
        foreach (var hidden in new[] { page.blockClickIn, page.popUp, page.popUpPWMsg, page.popUpConfirm, page.popUpPhoto,
                     page.popSelectMsg, page.bubblePounds, page.cardShow, page.cardShowMenu, page.videoManager, page.playVideo,
                     page.lockedBuy, page.dateBg, page.loadBack, page.loadQR, page.workoutPhotoR, page.menuNBtnOut,
                     page.menuBtnN[6], page.menuBtnN[7], page.weightSubmitOut, page.uploadWeight, node.poundsBtn, page.ZXingScanner.popUpQR })
            hidden.SetActive(false);

        // The language dropdown and the birthday pickers (day, month, year) have their options in
        // the scene; choosing a language calls setLanguage.
        page.lang.options = Options("English", "繁體中文", "简体中文");
        var days = new List<string>();
        for (int d = 1; d <= 31; d++) days.Add(d.ToString());
        page.dateValue[0].options = Options(days.ToArray());
        page.dateValue[1].options = Options("Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec");
        var years = new List<string>();
        for (int y = 1950; y <= 2020; y++) years.Add(y.ToString());
        page.dateValue[2].options = Options(years.ToArray());
        page.lang.onValueChanged.AddPersistentCall(page, "setLanguage");

        // The sign-up form posts from an object of its own.
        var signup = new GameObject("signupForm").AddComponent<SignupFormSubmitter>();
        if (ServerUrl != null) signup.linkUrl = ServerUrl;

        // Each popup's close button sits inside it.
        page.popUp.transform.Find("close").GetComponent<Button>().onClick.AddPersistentCall(page, "popUpClose");
        page.popUpPWMsg.transform.Find("close").GetComponent<Button>().onClick.AddPersistentCall(page, "popUpPWMsgClose");

        // The checkout page's billing switch, labelled off/on: a Chinese text whose spaces must not
        // break the line. The spinner turns on the loading page. The filter button.
        var billing = page.languageChange.onoff.AddComponent<onOff>();
        page.languageChange.onoff.GetComponent<Button>().onClick.AddPersistentCall(billing, "switchT");
        page.languageChange.onoff.AddComponent<chineseText>();
        page.loadingIcon.transform.parent = page.menuC[connectNode.ID_LOADING].transform;
        page.loadingIcon.AddComponent<rotateAuto>().rotateZ = -6;
        var filter = Host.Placeholder("contentBtn");
        filter.GetComponent<Button>().onClick.AddPersistentCall(filter.AddComponent<contentBtnF>(), "changeState");

        // The 360-degree video: a mirrored sphere in the video manager that plays the player's
        // video when shown and takes its texture.
        var sphere = new GameObject("sphere", typeof(MeshRenderer), typeof(MeshFilter));
        sphere.transform.parent = page.videoManager.transform;
        sphere.AddComponent<SphereMirror>();
        sphere.AddComponent<VideoCopyTexture>().m_srcVideo = sphere.AddComponent<mediaStart>().scrMedia = player.scrMedia;

        Host.FillPlaceholders();

        // Every field sits in a form panel, which lifts while the field is typed in; a tap on the
        // panel selects its field.
        foreach (var field in Host.AllComponents())
            if (field is InputField && field.transform.parent == null)
            {
                var panel = Host.Placeholder(field.name + "Panel");
                field.transform.parent = panel.transform;
                var sensitive = panel.AddComponent<InputFieldSensitive>();
                sensitive.inputField = (InputField)field;
                panel.GetComponent<Button>().onClick.AddPersistentCall(sensitive, "clickOn");
            }

        // Lists whose holder the scripts size or animate: in the scene they sit inside one.
        foreach (var list in new[] { page.newsAdd, page.treatmentAdd, page.myScheduleAdd, page.cartAdd, page.orderAdd, page.orderInAdd, page.workouts3D_Add })
            list.transform.parent = Host.Placeholder(list.name + "Holder").transform;

        // The product card on screen is the last child of product3D_Add. A card holds its
        // quantity (starting at 01) and the tap panel; the white cover loads the same photos.
        page.product3D.transform.parent = page.product3D_Add.transform;
        page.productNum.transform.parent = page.product3D.transform.Find("productGroup");
        page.productNum.text = "01";
        page.product3DNew.transform.Find("productGroup/productNum").GetComponent<Text>().text = "01";
        foreach (var card in new[] { page.product3D, page.product3DNew })
        {
            var click = card.transform.Find("productGroup/click").gameObject;
            click.GetComponent<Button>().onClick.AddPersistentCall(click.AddComponent<ProductPanel>(), "clickProduct");
        }
        page.coverWhiteS.productImg1 = page.productImg1;
        page.coverWhiteS.productImg2 = page.productImg2;

        // Prefabs the scripts read by child index: a treatment row (image; info/slide with the
        // name, then the Book and Schedule buttons at 5 and 6), a calendar day (its label, and
        // the script that marks it with its highlight, off until chosen, which its button calls)
        // and a chosen day's row (date and weekday).
        page.my_treatmentNew.transform.Find("image");
        foreach (var part in new[] { "title", "treatmentNum", "day", "week", "time", "bookBtn", "scheduleBtn" })
            page.my_treatmentNew.transform.Find("info/slide/" + part);
        page.dateBtn.transform.Find("day");
        page.dateBtn.GetComponent<Button>().onClick.AddPersistentCall(page.dateBtn.AddComponent<currentDay>(), "click");
        page.dateBtn.GetComponent<RawImage>().enabled = false;
        page.dateTimeBtn.transform.Find("day");
        page.dateTimeBtn.transform.Find("week");

        // The cart page's promo code field is the one a scanned code goes into.
        node.promotionCode = page.promotionCode;

        // The promotions carousel pages through the children of homeContent.
        page.homeContent.AddComponent<newSlide>().game = page;

        // Prefabs are not in the scene: only their copies are.
        foreach (var prefab in new[] { page.my_treatmentNew, page.mySchedule, page.openschedule, page.dateTimeHist, page.dateBtn, page.dateTimeBtn,
                     page.myOrderNew, page.orderDetail, page.orderItem, page.newP, page.product3DNew, page.banner, page.cartProduct, page.orderProfile,
                     page.smallCart, page.orderDetailScript.orderD, page.orderDetailScript.orderProduct })
            Host.Prefab(prefab);
    }

    static List<Dropdown.OptionData> Options(params string[] texts) =>
        new List<string>(texts).ConvertAll(t => new Dropdown.OptionData(t));
}
