/*
 * Checks the first start of the app scene: the menu layout, the default language, news cards
 * ordered newest first, and the two-page promotion carousel with its cached image. It also covers
 * the failure paths when the server is stopped before the start and when the loading panel stays
 * on.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>Starting the app: the News page, its cards and carousel, and what happens when the
    /// server or the loading fails.</summary>
    public class StartTests : AppTest
    {
        [Fact]
        public void StartShowsTheNewsPage()
        {
            StartApp();
            Assert.Equal(new[] { -79f, 34f, 34f }, new[] { page.menuBtnN[1], page.introBtn, page.menuBtnN[2] }.Select(b => b.transform.localPosition.y));
            Assert.Equal("NEWS", page.languageChange.menu_News.GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("en", PlayerPrefs.GetString("language"));
            Assert.Equal(connectNode.ID_NEWS, page.pageState);
            Assert.True(page.menuC[1].activeSelf);
            Assert.False(page.menuC[connectNode.ID_LOADING].activeSelf);

            // Cards are ordered newest first: new3, dated June, comes before new1, dated April.
            Assert.Equal(new[] { "new3", "new2", "new1" }, Enumerable.Range(0, 3).Select(i => page.newsAdd.transform.GetChild(i).name));
            Assert.Equal("Spring offer", TextOf("newsAdd/new1/title"));
            Assert.Equal("2023-04-09 10:00:00", TextOf("newsAdd/new1/createDate"));
            Assert.Equal("2023-06-12 19:05:00", TextOf("newsAdd/new3/createDate"));

            var pages = page.homeContent.transform;
            Assert.Equal(2, pages.childCount);
            // Each carousel page is 1080 wide, so the centres fall at 540 and 540 + 1080 = 1620,
            // and the content is 2 × 1080 = 2160 wide.
            Assert.Equal(new[] { 540f, 1620f }, new[] { pages.GetChild(0), pages.GetChild(1) }.Select(p => p.localPosition.x));
            Assert.Equal(2160, page.homeContent.GetComponent<RectTransform>().sizeDelta.x);
            // The cache file name is the full image URL with dots turned into underscores and
            // slashes into dashes, so "a.b/c" becomes "a_b-c".
            var cached = (url + "/uploads/promotions/p1.png").Replace(".", "_").Replace("/", "-");
            Assert.True(System.IO.File.Exists(page.loadTextureTemp.imgTempPath() + "/" + cached));
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void ServerDownShowsTheNoInternetPopup()
        {
            // Stopping the server before the start makes the app's first requests fail.
            server.StopAsync().Wait();
            StartApp();
            Assert.True(page.popUp.activeSelf);
            Assert.Equal("No Internet Connection", page.popUpMsg.text);
            Assert.True(node.stopAll);
        }

        [Fact]
        public void LoadingWatchdogReloadsTheSceneAfterSixteenSeconds()
        {
            StartApp();
            // Forcing the loading panel on must not reload by 14 seconds but must by 18, so the
            // reload falls in between.
            var loads = Host.LoadCount;
            page.menuC[connectNode.ID_LOADING].SetActive(true);
            Host.Wait(14);
            Assert.Equal(loads, Host.LoadCount);
            Host.Wait(4);
            Assert.Equal(loads + 1, Host.LoadCount);
            // After the reload, the language stored in PlayerPrefs is still "en".
            Refresh();
            Assert.Equal("en", PlayerPrefs.GetString("language"));
        }
    }
}
