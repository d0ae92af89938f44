/*
 * Drives the whole app through the AppTest base. Each test starts the app and, where needed, logs
 * in the seeded user or picks a language. It then calls page handlers directly or taps and presses
 * through the host, advancing frames or waiting seconds before checking UI state. Checks also
 * cover what the host records, such as shares, opened URLs and scene loads. Covered here are
 * sharing, the body-type page, the card flip driven by animator state, notifications, the popup
 * message table with its close actions, and a panel that grows while a field is focused.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>Sharing and links, body type, card, pounds bubble, notifications, popups, typing.</summary>
    public class ExtrasTests : AppTest
    {
        [Fact]
        public void SharingAndLinksCarryTheUsersCode()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            const string link = "https://coupon-link.example/coupon?promoCode=AMY500";
            // After login, the user's promo code is appended to the coupon link. The shared
            // message embeds that link, getAppLink copies the same link and confirms with a popup,
            // and downloadApp opens the download URL.
            page.shareMessage();
            Assert.Equal("Amy has given you a Discount Code: \"AMY500\" (HKD 500 Cash Value for any TS20 Program). To claim your code, sign up using this link: " + link,
                NativeShare.Shared[NativeShare.Shared.Count - 1]);
            page.getAppLink();
            Assert.Equal(link, UniClipboard.GetText());
            Assert.Equal("Copied to clipboard", page.popUpMsg.text);
            page.downloadApp();
            Assert.Equal("https://app-download.example/DL", Host.OpenedUrls[Host.OpenedUrls.Count - 1]);
        }

        [Fact]
        public void BodyTypeShowsItsPictureAndText()
        {
            StartApp();
            // Dropdown index 1 is the traditional Chinese setting, which the expected description
            // text below is written in.
            page.lang.value = 1;
            page.setLanguage();
            page.showContent(connectNode.ID_BODY_TYPE);
            page.bodyTypeF();
            // After choosing index 2, the content shows the third texture and a description
            // starting with S1. The S1 button is tinted 0.95 grey and the T1 button stays white.
            page.bodyTypeChange(2);
            var content = page.bodyTypeContent.transform;
            Assert.Same(page.bodyTypeTexture[2], content.Find("banner").GetComponent<RawImage>().texture);
            Assert.StartsWith("\n\n<color=#C5AF00FF>少陽人(S1)", content.Find("descriptTyoe").GetComponent<Text>().text);
            Assert.Equal(Color.white, content.Find("T1Btn").GetComponent<RawImage>().color);
            Assert.Equal(new Color(0.95f, 0.95f, 0.95f, 1), content.Find("S1Btn").GetComponent<RawImage>().color);
        }

        [Fact]
        public void CardFlipsAsItsAnimatorReachesEachState()
        {
            StartApp();
            page.cardShowF();
            Assert.True(page.cardShow.activeSelf && page.cardShowMenu.activeSelf);
            var animator = page.cardObj.GetComponent<Animator>();
            // Each state is played first so that cardClick reads it. The click sets the page's
            // cardState and the animator's cardState integer together: cardAnim gives 1, cardFront
            // 2 and cardBack 3.
            foreach (var (state, expected) in new[] { ("cardAnim", 1), ("cardFront", 2), ("cardBack", 3), ("cardFront", 2) })
            {
                animator.Play(state);
                page.cardClick();
                Assert.Equal(expected, page.cardState);
                Assert.Equal(expected, animator.GetInteger("cardState"));
            }
            // Another click without playing a new state leaves cardState at 2.
            page.cardClick();
            Assert.Equal(2, page.cardState);

            page.showPoundsBubble();
            Assert.True(page.bubblePounds.activeSelf);
            // A press at (100, 100), held for one frame and then released, closes the pounds
            // bubble.
            Host.Press(100, 100);
            Host.Frame();
            Host.Release();
            Assert.False(page.bubblePounds.activeSelf);
        }

        [Fact]
        public void NotificationsSwitchFlips()
        {
            StartApp();
            var animator = page.notiBtn.GetComponent<Animator>();
            // The switch starts on, so the first click turns both the page flag and the animator
            // bool off.
            page.notiClick();
            Assert.False(page.notiState);
            Assert.False(animator.GetBool("notiState"));
            page.notiClick();
            Assert.True(page.notiState);
            Assert.True(animator.GetBool("notiState"));
        }

        void ClosePopUp()
        {
            // Closes the popup by tapping its close child and then calling popUpClose directly.
            Host.Tap(page.popUp.transform.Find("close").gameObject);
            page.popUpClose();
        }

        [Fact]
        public void PopupsShowTheirTextAndCloseAsTheyShould()
        {
            StartApp();
            page.lang.value = 1;
            page.setLanguage();
            // Known keys show their language-specific message. An unknown key is shown exactly as
            // given, with the error icon.
            foreach (var (key, text) in new[] { ("addToCart", "加入購物籃"), ("forgetSuccess", "請檢查電郵並重設密碼"), ("promotionCodeFail", "優惠卷失效"),
                ("incorrect username or password", "密碼錯誤"), ("Fail create order", "訂單資料出現問題\n請聯絡我們"), ("Something else", "Something else") })
            {
                page.popUpHandle(key);
                Assert.Equal(text, page.popUpMsg.text);
            }
            Assert.Same(page.error_icon, page.warn.texture);

            // The login prompt uses the login icon. Once it is closed, the popup is gone within
            // two seconds and the page is the login page.
            page.popUpHandle("Please login");
            Assert.Same(page.loginIcon, page.warn.texture);
            ClosePopUp();
            Host.Wait(2);
            Assert.False(page.popUp.activeSelf);
            Assert.Equal(connectNode.ID_LOGIN, page.pageState);

            // errorHandle reaches the error page with the given text within 1.5 seconds.
            page.errorHandle("Broken");
            Host.Wait(1.5f);
            Assert.Equal(connectNode.ID_ERROR_PAGE, page.pageState);
            Assert.Equal("Broken", page.errorT.text);

            // The reload count is taken here so that only loads caused by the steps below are
            // counted.
            var loads = Host.LoadCount;
            // This message sets the node's stopAll flag. Closing the popup reloads the scene once,
            // Refresh clears the flag, and restartApp reloads a second time.
            page.popUpHandle("No Internet Connection");
            Assert.True(node.stopAll);
            ClosePopUp();
            Host.Frame();
            Assert.Equal(loads + 1, Host.LoadCount);
            Refresh();
            Assert.False(node.stopAll);
            page.restartApp();
            Host.Frame();
            Assert.Equal(loads + 2, Host.LoadCount);
        }

        [Fact]
        public void AFocusedFieldLiftsItsPanelUntilTypingEnds()
        {
            StartApp();
            var field = page.loginUser;
            var panel = field.transform.parent.GetComponent<RectTransform>();
            panel.sizeDelta = new Vector2(1080, 1200);
            // The press is held while the field is tapped; after release and two frames the panel
            // height has grown from 1200 to 2200.
            Host.Press(540, 900);
            Host.Tap(field.gameObject);
            Host.Frame();
            Host.Release();
            Host.Frames(2);
            Assert.Equal(2200, panel.sizeDelta.y);
            // endType shrinks the panel gradually: it is only partway down after 0.1 s and back at
            // 1200 by about 3 s.
            page.endType();
            Host.Wait(0.1f);
            Assert.InRange(panel.sizeDelta.y, 1300, 2199);
            Host.Wait(3);
            Assert.Equal(1200, panel.sizeDelta.y, 0);
        }
    }
}
