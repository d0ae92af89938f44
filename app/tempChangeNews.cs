/*
 * Fills a news detail page from entry newNum of connectNode.newsObj. It takes title, content and
 * action text in the saved language, formats createdAt through game.orderDate and downloads the
 * header image. It then stacks title, date and content under the image and sizes the scroll
 * content to fit. Last, it reduces actionMeta to a compact string and shows buyBtn only when
 * logged in and that string is non-empty. As a coroutine it must be run with StartCoroutine, and
 * the layout steps wait for the download.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class tempChangeNews : MonoBehaviour
{
    
    public  RawImage newImg;
    
    public  Text createDate;
    
    public  Text title;
    
    public  connectNode connectNode;
    
    public  AccountPhotoPage game;
    
    public  Text contentIn;
    
    public  GameObject content;
    
    public  Text actionTextT;
    
    public  string actionMeta;
    
    public  GameObject buyBtn;
    
    public virtual IEnumerator clickButton(int newNum)
    {
        // Clearing first keeps a previous item's texts from showing if the lookups fail or the
        // language matches none of the branches.
        actionMeta = string.Empty;
        title.text = string.Empty;
        contentIn.text = string.Empty;
        actionTextT.text = string.Empty;
        // If the chosen-language fields throw, the English fields are tried, and if those throw
        // too, the error page is shown. A language other than the three listed leaves the texts
        // empty without any exception.
        try
        {
            var language = PlayerPrefs.GetString("language");
            if (language == "en")
            {
                // Quotes are stripped from each field's string form, and in content the literal
                // backslash-n and backslash-r sequences become real line breaks.
                title.text = this.connectNode.newsObj[newNum].GetField("title").ToString().Replace("\"", string.Empty);
                contentIn.text = this.connectNode.newsObj[newNum].GetField("content").ToString().Replace("\"", string.Empty).Replace("\\n", "\n").Replace("\\r", "\r");
                actionTextT.text = this.connectNode.newsObj[newNum].GetField("actionText").ToString().Replace("\"", string.Empty);
            }
            else if (language == "zh-hk")
            {
                title.text = this.connectNode.newsObj[newNum].GetField("titleZh").ToString().Replace("\"", string.Empty);
                contentIn.text = this.connectNode.newsObj[newNum].GetField("contentZh").ToString().Replace("\"", string.Empty).Replace("\\n", "\n").Replace("\\r", "\r");
                actionTextT.text = this.connectNode.newsObj[newNum].GetField("actionTextZh").ToString().Replace("\"", string.Empty);
            }
            else if (language == "cn")
            {
                title.text = this.connectNode.newsObj[newNum].GetField("titleCn").ToString().Replace("\"", string.Empty);
                contentIn.text = this.connectNode.newsObj[newNum].GetField("contentCn").ToString().Replace("\"", string.Empty).Replace("\\n", "\n").Replace("\\r", "\r");
                actionTextT.text = this.connectNode.newsObj[newNum].GetField("actionTextCn").ToString().Replace("\"", string.Empty);
            }
        }
        catch (Exception)
        {
            try
            {
                title.text = this.connectNode.newsObj[newNum].GetField("title").ToString().Replace("\"", string.Empty);
                contentIn.text = this.connectNode.newsObj[newNum].GetField("content").ToString().Replace("\"", string.Empty).Replace("\\n", "\n").Replace("\\r", "\r");
                actionTextT.text = this.connectNode.newsObj[newNum].GetField("actionText").ToString().Replace("\"", string.Empty);
            }
            catch (Exception)
            {
                // Execution continues after this, so the date, image and layout steps still run.
                this.game.showContent(connectNode.ID_ERROR_PAGE);
            }
        }
        print(contentIn.text);
        createDate.text = this.game.orderDate(this.connectNode.newsObj[newNum].GetField("createdAt").ToString().Replace("\"", string.Empty));
        // The URL comes from the nested image.secure_url field, and yielding the request suspends
        // the coroutine until the download ends.
        var www = new WWW(this.connectNode.newsObj[newNum].GetField("image").GetField("secure_url").ToString().Replace("\"", string.Empty));
        yield return www;
        // The image is used only when there is no error and the texture width is not 8; otherwise
        // newImg keeps its previous texture and size.
        if (string.IsNullOrEmpty(www.error) && www.texture.width != 8)
        {
            try
            {
                newImg.GetComponent<RawImage>().texture = www.texture;
                // Height keeps the aspect ratio at a fixed width of 1087: an 800×600 image gives
                // 600/800×1087 = 815.25.
                newImg.GetComponent<RectTransform>().sizeDelta = new Vector2(1087, www.texture.height * 1f / www.texture.width * 1f * 1087);
            }
            catch (Exception)
            {
            }
        }
        // The request is disposed and unused assets are unloaded whether or not the image was
        // applied.
        www.Dispose();
        Resources.UnloadUnusedAssets();
        // Layout runs downward from the image height: the title goes 20 below it, so an image
        // height of 815.25 puts the title at y = -835.25.
        float titleTop = newImg.gameObject.GetComponent<RectTransform>().sizeDelta.y * -1 - 20;
        Vector3 titlePos = title.gameObject.GetComponent<RectTransform>().localPosition;
        titlePos.y = titleTop;
        title.gameObject.GetComponent<RectTransform>().localPosition = titlePos;
        // The date sits 40 below the title's new y minus the title height, and the content sits 10
        // below the date in the same way.
        float createDateTop = title.gameObject.GetComponent<RectTransform>().localPosition.y - title.gameObject.GetComponent<RectTransform>().sizeDelta.y - 40;
        Vector3 createDatePos = createDate.gameObject.GetComponent<RectTransform>().localPosition;
        createDatePos.y = createDateTop;
        createDate.gameObject.GetComponent<RectTransform>().localPosition = createDatePos;
        float contentTop = createDate.gameObject.GetComponent<RectTransform>().localPosition.y - createDate.gameObject.GetComponent<RectTransform>().sizeDelta.y - 10;
        Vector3 contentPos = contentIn.gameObject.GetComponent<RectTransform>().localPosition;
        contentPos.y = contentTop;
        contentIn.gameObject.GetComponent<RectTransform>().localPosition = contentPos;
        // The scroll height is the content text's depth plus its own height plus 280; for example,
        // y = -1000 and height 500 give 1780.
        float contentHeight = contentIn.gameObject.GetComponent<RectTransform>().localPosition.y * -1 + contentIn.gameObject.GetComponent<RectTransform>().sizeDelta.y + 280;
        Vector2 contentSize = content.GetComponent<RectTransform>().sizeDelta;
        contentSize.y = contentHeight;
        content.GetComponent<RectTransform>().sizeDelta = contentSize;
        try
        {
            // Escaped and plain quotes, spaces and the labels id:, q:, p: and c: are removed, and
            // commas become colons, so a value such as id:5, q:2 becomes 5:2.
            actionMeta = this.connectNode.newsObj[newNum].GetField("actionMeta").ToString().Replace("\\\"", string.Empty).Replace("\"", string.Empty).Replace(" ", string.Empty).Replace("id:", string.Empty).Replace("q:", string.Empty).Replace("p:", string.Empty).Replace("c:", string.Empty).Replace(",", ":");
            // If the actionMeta lookup throws, the catch hides the button instead.
            if (this.game.loginState && actionMeta != string.Empty)
                buyBtn.SetActive(true);
            else
                buyBtn.SetActive(false);
        }
        catch (Exception)
        {
            buyBtn.SetActive(false);
        }
        // This check runs after whichever branch ran above, so a logged-out user never sees the
        // button.
        if (!this.game.loginState)
            buyBtn.SetActive(false);
    }
}
