/*
 * Checks language switching through the dropdown. Choose sets the index, calls setLanguage and
 * runs one frame. The tests then read menu labels, the login prompt and the code stored in
 * PlayerPrefs, and restart the app to see the choice restored. They also check the code saved for
 * a logged-in user and the news list and detail text in each language.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>The language dropdown: the whole app relabels, the choice is kept, and it reaches
    /// the server and the news detail.</summary>
    public class LanguageTests : AppTest
    {
        void Choose(int index)
        {
            page.lang.value = index;
            page.setLanguage();
            Host.Frame();
        }

        [Fact]
        public void EachLanguageRelabelsTheAppAndIsKeptOnRestart()
        {
            StartApp();
            // Dropdown indexes 0, 1 and 2 store the codes en, zh-hk and cn. Indexes 1 and 2 share
            // the same menu label but differ in the login prompt.
            var codes = new[] { "en", "zh-hk", "cn" };
            var news = new[] { "NEWS", "最新消息", "最新消息" };
            var login = new[] { "PLEASE LOGIN", "請先登入", "请先登入" };
            for (int i = 2; i >= 0; i--)
            {
                Choose(i);
                Assert.Equal(news[i], page.languageChange.menu_News.GetComponent<Text>().text);
                Assert.Equal(login[i], page.languageChange.loginFirst);
                Assert.Equal(codes[i], PlayerPrefs.GetString("language"));
            }
            Choose(1);
            StartApp();
            Assert.Equal(1, page.lang.value);
            Assert.Equal("最新消息", page.languageChange.menu_News.GetComponent<Text>().text);
            Assert.Equal("請先登入", page.languageChange.loginFirst);
        }

        [Fact]
        public void WhileLoggedInTheServerGetsTheLanguage()
        {
            StartApp();
            // Choosing while logged out leaves the stored user's language at en. Only after login
            // does choosing cn reach the server, within two further frames.
            Choose(2);
            Assert.Equal("en", (string)Store.UserByEmail("amy@example.com")["language"]);
            LogIn("amy@example.com", "amy12345");
            Choose(2);
            Host.Frames(2);
            Assert.Equal("cn", (string)Store.UserByEmail("amy@example.com")["language"]);
        }

        [Fact]
        public void NewsDetailShowsTheChosenLanguage()
        {
            StartApp();
            var titles = new[] { "Spring offer", "春季優惠", "春季优惠" };
            var contents = new[] { "Line 1\nLine 2", "第一行\n第二行", "第一行\n第二行" };
            for (int i = 0; i < 3; i++)
            {
                // For each language, the news list is reopened and the card title, detail title
                // and detail content are checked in that language.
                Choose(i);
                page.showContent(connectNode.ID_NEWS);
                Host.Wait(4);
                Assert.Equal(titles[i], TextOf("newsAdd/new1/title"));
                Host.Tap(Host.Find("newsAdd/new1"));
                Host.Wait(3);
                Assert.Equal(titles[i], page.tempChangeNews.title.text);
                Assert.Equal(contents[i], page.tempChangeNews.contentIn.text);
            }
        }
    }
}
