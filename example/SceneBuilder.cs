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

        // Every field sits in a form panel, which lifts while the field is typed in.
        foreach (var field in Host.AllComponents())
            if (field is InputField && field.transform.parent == null)
                field.transform.parent = Host.Placeholder(field.name + "Panel").transform;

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
            card.transform.Find("productGroup/click").gameObject.AddComponent<ProductPanel>();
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
    }

    static List<Dropdown.OptionData> Options(params string[] texts) =>
        new List<string>(texts).ConvertAll(t => new Dropdown.OptionData(t));
}
