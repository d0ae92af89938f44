/*
 * Part of the AccountPhotoPage behaviour that closes the video view, shows and dismisses message
 * popups, fills the home promotion strip and the cart list, and prepares checkout totals. The
 * shared node object supplies the home, products, cart and user data, and the languageChange
 * object supplies localized texts. popUpHandle turns a message key or raw server text into popup
 * text and an icon. popUpClose may reload the scene or open the login page, depending on that
 * text. Cart rows, promotion banners and the checkout panel are built from node's data, and their
 * buttons call back into showProductInfo, delProductInCart and addProductNumOfCart, which hand
 * work to node's coroutines.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using RestSharp.Contrib;

using System.Text.RegularExpressions;

public partial class AccountPhotoPage : MonoBehaviour {

    /// <summary>
    /// Puts the screen back in portrait after a video and frees the video's resources. When
    /// workoutBefore is set, the workout panel comes back and the flag is cleared, so a second
    /// close does not reopen it.
    /// </summary>
    public virtual void videoClose()
    {
        if (workoutBefore == true)
        {
            workoutBefore = false;
            workout.SetActive(true);
            workouts3D_Add.transform.GetComponent<Animator>().enabled = false;
        }

        Screen.orientation = ScreenOrientation.Portrait;
        // 1080x1920 is the portrait reference size, matching the orientation set just above.
        allCanvas.referenceResolution = new Vector2(1080, 1920);
        ts20MediaPlayer.videoReset();
        rightBlock.SetActive(true);
        leftBlock.SetActive(true);

        videoManager.SetActive(false);

        playVideo.SetActive(false);

        // The video texture is destroyed before UnloadUnusedAssets so that it no longer counts as
        // used; GC.Collect then reclaims the managed memory that was released.
        Destroy(video1.texture);

        node.closeVideo();

        Resources.UnloadUnusedAssets();

        System.GC.Collect();

        // Frame rate and time scale (normal speed) are reset here, so any other values set
        // elsewhere are overwritten whenever a video closes.
        Application.targetFrameRate = 50;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Turns escaped HTML text into Unity rich text through a fixed chain of replacements, where
    /// the order matters. For example, "&lt;li&gt;Item&lt;/li&gt;" becomes "\n- Item", and
    /// "&lt;font color=\"#000000\"&gt;x&lt;/font&gt;" ends as
    /// "&lt;color=#000000&gt;x&lt;/color&gt;".
    /// </summary>
    public virtual string changeHtml(string html)
    {
        html = html.Replace(" style=\\\"font-family:Trebuchet MS,Helvetica,sans-serif\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-family:Tahoma,Geneva,sans-serif\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:16px\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:14px\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:12px\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:20px\\\"", string.Empty);

        html = html.Replace("//r", "/r");//fixProblem
        html = html.Replace("//n", " /n");//fixProblem
        html = html.Replace("\\/n", " /n");//fixProblem

        html = html.Replace("&quot;", "\"").Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&#39;", "'");
        html = html.Replace("&nbsp;", " ");
        // Regex.Unescape must run before backslashes are stripped on the next line, or sequences
        // such as \n would lose their escape and stay as plain letters.
        html = System.Text.RegularExpressions.Regex.Unescape(html);
        html = html.Replace("\\", string.Empty);
        html = html.Replace("<li>", "\n- ");
        html = html.Replace("<ol>", string.Empty);
        html = html.Replace("</ol>", string.Empty);
        html = html.Replace("</li>", string.Empty);
        html = html.Replace("<br />", "\n");
        html = html.Replace("font color", "color");
        // Every remaining "font" becomes "color", including "</font>" and text inside style
        // attributes such as "font-family". That is why the span patterns below look for
        // "color-family" and "color-size".
        html = html.Replace("font", "color");

        html = html.Replace("<span>", string.Empty);
        // "." matches one character, so heading tags h1 to h6 are removed but their text is kept.
        html = new System.Text.RegularExpressions.Regex("<h.>").Replace(html, string.Empty);
        html = new System.Text.RegularExpressions.Regex("</h.>").Replace(html, string.Empty);
        // Each of these chains also removes every "</span>", whether or not the matching opening
        // tag was removed.
        html = html.Replace("<span style = \"color-family:Tahoma,Geneva,sans-serif\">", string.Empty).Replace("</span>", string.Empty);
        html = html.Replace("<span style = \"font-size:16px\">", string.Empty).Replace("</span>", string.Empty);
        html = html.Replace("<span style = \"color-size:12px\">", string.Empty).Replace("</span>", string.Empty);
        html = html.Replace("<span style = \"color-size:20px\">", string.Empty).Replace("<span style = \"color-size:14px\">", string.Empty);
        // Unity rich text expects an unquoted colour value, so only the black value is unquoted
        // here.
        html = html.Replace("\"#000000\"", "#000000");

        html = HttpUtility.HtmlDecode(html);
        html = html.Replace("<b>", string.Empty);
        html = html.Replace("</b>", string.Empty);
        return html;
    }

    /// <summary>
    /// Hides the parent of the button that was clicked, so it must be wired to a button that sits
    /// directly under the popup. The text is compared with both the English literal and the
    /// localized string, because popUpHandle falls back to the literal when no localized text
    /// exists.
    /// </summary>
    public virtual void popUpClose()
    {
        EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.SetActive(false);
        if (popUpMsg.text == "No Internet Connection" || popUpMsg.text == this.languageChange.noInternet)
        {
            node.stopAll = false;
            // Clears the stopAll block set by popUpHandle, then reloads the current scene.
            Application.LoadLevel(Application.loadedLevel);
        }

        if(popUpMsg.text == this.languageChange.loginFirst)
            showContent(connectNode.ID_LOGIN);
    }
    public virtual void popUpPWMsgClose()
    {
        popUpPWMsg.SetActive(false);
    }
    public virtual void popUpPWMsgShow()
    {
        popUpPWMsg.SetActive(true);
    }
    public virtual void restartApp()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Maps a message key to localized text and an icon, then shows the popup. The text is cleared
    /// first, so each call starts blank. The restFirst and no-internet branches leave warn.texture
    /// unchanged, so they keep whatever icon was shown last.
    /// </summary>
    public virtual void popUpHandle(string msg)
    {
        popUpMsg.text = string.Empty;
        if (msg == "addToCart")
        {
            popUpMsg.text = this.languageChange.addToCart;
            warn.texture = good;
        }
        else if(msg == "forgetSuccess")
        {
            popUpMsg.text = this.languageChange.forgetSuccess;
            warn.texture = good;
        }
        else if (msg == "restFirst")
        {
            // Shows finishLastDayFirst only while the rest button's label already shows that text,
            // and shows restFirst otherwise.
            if (workout_Rest.transform.Find("Text").GetComponent<Text>().text == this.languageChange.finishLastDayFirst)
                popUpMsg.text = this.languageChange.finishLastDayFirst;
            else
                popUpMsg.text = this.languageChange.restFirst;
        }
        else if (msg == "Please login" || msg == "Please login first" || msg == "User not exist")
        {
            popUpMsg.text = this.languageChange.loginFirst;
            warn.texture = loginIcon;
        }
        else if (msg == "promotionCodeSuccess")
        {
            popUpMsg.text = this.languageChange.promotionCodeSuccess;
            warn.texture = good;
        }
        else if (msg == "copySuccess")
        {
            popUpMsg.text = this.languageChange.copiedToClipboard;
            warn.texture = good;
        }
        else if (msg == "No Internet Connection")
        {
            popUpMsg.text = this.languageChange.noInternet;
            if(popUpMsg.text == string.Empty)
                popUpMsg.text = "No Internet Connection";

            // Blocks profileShowF until popUpClose clears the flag.
            node.stopAll = true;
        }
        else if (msg == "promotionCodeFail")
        {
            popUpMsg.text = this.languageChange.promotionCodeFail;
            warn.texture = error_icon;
        }
        else
        {
            // Any other message is shown as it is, with the error icon.
            warn.texture = error_icon;
            popUpMsg.text = msg;
        }
        
        // These two checks run after the chain on purpose: both strings first fall into the else
        // branch, for example "Fail create order" gets the error icon and its raw text, and then
        // the text is replaced here with the localized version.
        if(msg == "incorrect username or password")
        {
            warn.texture = error_icon;
            popUpMsg.text = this.languageChange.pwIncorrect;
        }

        if(msg == "Fail create order")
        {
            warn.texture = error_icon;
            popUpMsg.text = this.languageChange.failCreateOrder;
        }

        popUp.SetActive(true);

        // Hides the selection popup, so it never stays open on top of the message popup.
        popSelectClose();
    }

    public virtual void popSelectShow()
    {
        popSelectMsg.SetActive(true);
    }

    public virtual void popSelectClose()
    {
        popSelectMsg.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the horizontal promotion strip from node.home. homeNewsStart is set for the length
    /// of the call and cleared at the end, so it only blocks a nested call.
    /// </summary>
    public virtual void homeNews()
    {
        if (!homeNewsStart)
        {
            homeNewsStart = true;
            foreach (Transform child in homeContent.transform) 
                Destroy(child.gameObject);
            
            if (node.home.GetField("promotion") != null)
            {

                for (int a = 0; a < node.home.GetField("promotion").Count; a++)
                {
                    var oe = Instantiate(banner, new Vector3(0, 0, 0), Quaternion.identity);
                    oe.transform.parent = homeContent.transform;
                    oe.transform.localScale = new Vector3(1, 1, 1);
                    // Each banner fills one 1080-wide page and is centred in it: a=0 gives x=540,
                    // and a=2 gives x=2700.
                    oe.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(540 + 1080 * a, 85.5f, 0);

                    if (node.home.GetField("promotion")[a].GetField("description") != null)
                        oe.transform.Find("title").GetComponent<Text>().text = changeHtml((node.home.GetField("promotion")[a].GetField("description").str.Replace("<\\/b>", "\n<size=30>") + "</size>")).Replace("<b>", string.Empty);

                    // id is declared inside the loop, so each banner's listener keeps its own
                    // value. It stays 0 when node.products is null or no product's _id matches
                    // pid, so READ MORE then opens index 0.
                    var id = 0;
                    if (node.products != null)
                        for (int tt = 0; tt < node.products.Count; tt++)
                            if (node.products[tt].GetField("_id").str == node.home.GetField("promotion")[a].GetField("pid").str)
                            {
                                id = tt;
                                break;
                            }

                    oe.transform.Find("readMoreBtn").GetComponent<Button>().onClick.AddListener(() => { showProductInfo(id); });

                    oe.transform.Find("readMoreBtn/readMoreBtn/readMore").GetComponent<Text>().text = this.languageChange.readmore;

                    StartCoroutine(loadTexture(cloudinaryCMYK, node.home.GetField("promotion")[a].GetField("img").str, "load", oe, 1080));
                }
            }

            if (node.home.HasField("banner"))
                StartCoroutine(loadTexture(cloudinaryCMYK, node.home.GetField("banner").GetField("img").str, "load", newBanner, 1080));

            // The strip is as wide as all its pages, so 3 promotions give 3240. With no promotion
            // field the width is 0.
            int contentWidth = node.home.GetField("promotion") != null ? 1080 * node.home.GetField("promotion").Count : 0;
            homeContent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(contentWidth, homeContent.transform.GetComponent<RectTransform>().sizeDelta.y);

            homeNewsStart = false;
        }

    }



    public virtual void showProductDetailT()
    {
        showProductDetail = true;
    }
    /// <summary>
    /// When newsGo is set, the product panel's click action is triggered first. productImgTop is
    /// looked up by name on every call. The stored ratio is height over width, so a 800x600
    /// sizeDelta gives 0.75.
    /// </summary>
    public virtual void showProductDetailF(bool newsGo)
    {
        if (newsGo)
            product3D.transform.Find("productGroup/click").GetComponent<ProductPanel>().clickProduct();

        showProductDetail = false;

        productImgTop = GameObject.Find("productImgTop").GetComponent<RawImage>();
        if(productImg2.texture != null)
        {
            productImgTop.texture = productImg2.texture;
            ratioProductImg2 = ((float)productImg2.GetComponent<RectTransform>().sizeDelta.y / (float)productImg2.GetComponent<RectTransform>().sizeDelta.x);
        }

    }
    /// <summary>
    /// Rebuilds every cart row from node.cart. The old children are destroyed first, and each row's
    /// buttons keep their own copies of the row's id and quantity.
    /// </summary>
    public virtual void myCart()
    {
        foreach (Transform child in cartAdd.transform) 
            Destroy(child.gameObject);

        if (node.cart.GetField("cart") != null)
        {
            for (int r = 0; r < node.cart.GetField("cart").Count; r++)
            {
                var oe = Instantiate(cartProduct, new Vector3(0, 0, 0), Quaternion.identity);
                oe.transform.parent = cartAdd.transform;
                oe.transform.localScale = new Vector3(1, 1, 1);
                // Rows step down 520 units each: r=0 sits at y=0, and r=2 sits at y=-1040.
                oe.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0 - 520 * r, 0);

                oe.transform.Find("brand").GetComponent<Text>().text = node.cart.GetField("cart")[r].GetField("brand").str;
                oe.transform.Find("title").GetComponent<Text>().text = node.cart.GetField("cart")[r].GetField("name").str;
                oe.transform.Find("price").GetComponent<Text>().text = "$" + node.cart.GetField("cart")[r].GetField("price").n.ToString("0.00");
                // A body_type of "-" counts as none. When a real value is present, the body type
                // label is placed at y=23 and the price is moved down to y=-25.5 to make room.
                if (node.cart.GetField("cart")[r].GetField("body_type") != null && node.cart.GetField("cart")[r].GetField("body_type").str != "-")
                {
                    oe.transform.Find("bodyType").GetComponent<Text>().text = this.languageChange.cartBodyType + node.cart.GetField("cart")[r].GetField("body_type").str;

                    oe.transform.Find("bodyType").localPosition = new Vector3(oe.transform.Find("bodyType").localPosition.x, 23, oe.transform.Find("bodyType").localPosition.z);
                    oe.transform.Find("price").localPosition = new Vector3(oe.transform.Find("price").localPosition.x, -25.5f, oe.transform.Find("price").localPosition.z);
                }

                // Concatenating with "" uses the JSON object's string form of the quantity.
                oe.transform.Find("cartProductNum").GetComponent<Text>().text = node.cart.GetField("cart")[r].GetField("quantity") + "";

                Debug.Log(node.cart.GetField("cart")[r].GetField("_id").str);
                var cartProductId = node.cart.GetField("cart")[r].GetField("_id").str;
                var cartProductQuantity = node.cart.GetField("cart")[r].GetField("quantity").n;
                oe.transform.Find("del").GetComponent<Button>().onClick.AddListener(() => { delProductInCart(cartProductId); });

                oe.transform.Find("increase").GetComponent<Button>().onClick.AddListener(() => { addProductNumOfCart(cartProductId, cartProductQuantity + 1); });
                // At a quantity of 1 or less, decrease removes the line instead of setting 0
                // through the quantity path. At a quantity of 3, increase asks for 4 and decrease
                // asks for 2.
                if (node.cart.GetField("cart")[r].GetField("quantity").n <= 1)
                    oe.transform.Find("decrease").GetComponent<Button>().onClick.AddListener(() => { delProductInCart(cartProductId); });
                else
                    oe.transform.Find("decrease").GetComponent<Button>().onClick.AddListener(() => { addProductNumOfCart(cartProductId, cartProductQuantity - 1); });

                StartCoroutine(loadTexture(cloudinaryCMYKSmall, node.cart.GetField("cart")[r].GetField("thumbnail").str, "load", oe.transform.Find("cartPhoto/productImg").gameObject, 469));

                var myCartContentTransform = node.myCartContent.GetComponent<RectTransform>();
                // Returns the cart scroll content to node.myCartContentPreY. This runs once per
                // row, so it only happens when the cart has rows.
                myCartContentTransform.localPosition = new Vector3(myCartContentTransform.localPosition.x, node.myCartContentPreY, myCartContentTransform.localPosition.z);
            }
        }

        // 450 units of fixed space plus 520 per row, so 2 items give 1490 and an empty cart gives
        // 450.
        var hei = node.cart.GetField("cart") != null ? 450 + 520 * node.cart.GetField("cart").Count : 450;
        cartAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(cartAdd.transform.parent.GetComponent<RectTransform>().sizeDelta.x, hei);

        cartPrice.text = "$" + node.cart.GetField("total_amount").n.ToString("0.00");
    }
    /// <summary>
    /// Fills in the totals before the delivery details load. The pounds figure is rounded to a
    /// whole number with "0", so 12.6 shows as 13. It turns red when the total exceeds
    /// pounds_available, and it stays teal when infoObj or that field is missing.
    /// </summary>
    public virtual void checkout()
    {
        totalPrice.text = "$" + node.cart.GetField("total_amount").n.ToString("0.00");

        node.poundsPay.transform.Find("checkOutTotal/payPoundsNum").GetComponent<Text>().text = node.cart.GetField("total_amount").n.ToString("0");

        if (node.infoObj != null && node.infoObj.HasField("pounds_available") && node.cart.GetField("total_amount").n > node.infoObj.GetField("pounds_available").n)
            node.poundsPay.transform.Find("checkOutTotal/payPoundsNum").GetComponent<Text>().color = new Color(0.82f, 0.10f, 0.10f, 1);
        else
            node.poundsPay.transform.Find("checkOutTotal/payPoundsNum").GetComponent<Text>().color = new Color(0.298f, 0.729f, 0.7f, 1);

        StartCoroutine(node.getDeliveryDetail(this.languageChange.deliveryMethod));

    }

    public virtual void profileShowF()
    {
        if (!node.stopAll)
            StartCoroutine("profileShow");
    }

    /// <summary>
    /// READ MORE on a home promotion: the products page, on the product at that index.
    /// </summary>
    public virtual void showProductInfo(int id)
    {
        node.productCurrentNumber = id;
        showContent(connectNode.ID_PRODUCT);
    }

    // The cart rows' buttons: remove a line, or set its quantity, then show the cart again.
    public virtual void delProductInCart(string productId)
    {
        StartCoroutine(node.changeCart(productId, 0));
    }

    /// <summary>
    /// quantity is a float because it comes from the JSON number n of the cart row.
    /// </summary>
    public virtual void addProductNumOfCart(string productId, float quantity)
    {
        StartCoroutine(node.changeCart(productId, quantity));
    }
}
