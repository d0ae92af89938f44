/*
 * Drives the login, logout, saved-session and forgotten-password screens of the app scene against
 * the in-process server. Each test starts the app, works the page and node scripts, and waits
 * simulated seconds so the server requests can finish. It then checks menu visibility, PlayerPrefs
 * keys and the server's Store. After any scene reload, page and node must be fetched again through
 * Refresh or StartApp, because the old scripts belong to the unloaded scene.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using StandIn;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>Log in, log out, the saved session, and the forgotten password.</summary>
    public class SessionTests : AppTest
    {
        /// <summary>
        /// When logged in, both scripts' loginState must be true; when logged out, only one of them
        /// needs to be false. In both cases the page must have settled on News.
        /// </summary>
        internal void AssertLoggedIn(bool loggedIn)
        {
            Assert.Equal(loggedIn, page.menuNBtnOut.activeSelf);
            Assert.Equal(!loggedIn, page.menuNBtnIn.activeSelf);
            Assert.Equal(loggedIn, page.menuBtnN[6].activeSelf);
            Assert.Equal(loggedIn, page.loginState && node.loginState);
            Assert.Equal(connectNode.ID_NEWS, page.pageState);
            Assert.True(page.menuC[connectNode.ID_NEWS].activeSelf);
        }

        [Fact]
        public void LogInShowsTheLoggedInMenuAndNews()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            AssertLoggedIn(true);
            Assert.Equal("amy@example.com", PlayerPrefs.GetString("user"));
        }

        [Fact]
        public void BadCredentialsShowTheTranslatedMessage()
        {
            StartApp();
            LogIn("amy@example.com", "wrong-password");
            Assert.Equal("Incorrect email or password", page.errorMsg.text);
            // Empty fields replace the earlier server message, so errorMsg holds the most recent
            // failure rather than the first one.
            LogIn("", "");
            Assert.Equal("Please fill in email and password", page.errorMsg.text);
            Assert.False(node.loginState);
        }

        [Fact]
        public void RestartWithASavedSessionLogsInAgainUnlessRefused()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            // The second start does not log in, so only the session saved in PlayerPrefs can bring
            // back the logged-in menu.
            StartApp();
            AssertLoggedIn(true);

            PlayerPrefs.SetString("refresh_token", "refused");
            StartApp();
            AssertLoggedIn(false);
        }

        [Fact]
        public void LogOutForgetsTheSessionAndTheDeviceToken()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            PlayerPrefs.SetString(connectNode.FCM_TOKEN, "fcm-amy-phone");
            PlayerPrefs.SetString(connectNode.TEMP_PAYMENT, "pending");
            // Logging out reloads the scene, so the load count must rise by exactly one.
            var loads = Host.LoadCount;
            page.loginOut();
            Host.Wait(10);
            Assert.Equal(loads + 1, Host.LoadCount);
            // FCM_TOKEN is not in this list; the device token is checked on the server side
            // instead, where Amy's deviceTokens array must be empty.
            foreach (var key in new[] { "user", "access_token", "refresh_token", connectNode.TEMP_PAYMENT, connectNode.LAST_TOKEN_TIME })
                Assert.False(PlayerPrefs.HasKey(key), key);
            Refresh();
            AssertLoggedIn(false);
            var amy = server.Services.GetRequiredService<Store>().UserByEmail("amy@example.com");
            Assert.Empty(amy["deviceTokens"].AsArray());
        }

        [Fact]
        public void WithoutLoadingEndThePageSwitchRunsOnce()
        {
            StartApp();
            // With a saved user and loadingEnd false, the typed address must still be there a
            // second later. So the switch to the login page must not run again and refill the
            // field.
            PlayerPrefs.SetString("user", "amy@example.com");
            page.loadingEnd = false;
            page.showContent(connectNode.ID_LOGIN);
            Host.Wait(2);
            Host.TypeText(page.loginUser, "bob@example.com");
            Host.Wait(1);
            Assert.Equal("bob@example.com", page.loginUser.text);
        }

        [Fact]
        public void ForgotPasswordSendsOrShowsTheServersMessage()
        {
            StartApp();
            page.showContent(connectNode.ID_FORGET_PASSWORD);
            Host.Wait(2);
            // For an unknown address, the server's message appears inline and no popup opens.
            Host.TypeText(node.forgotEmail, "nobody@example.com");
            node.forgotPasswordF();
            Host.Wait(1);
            Assert.Equal("User not exist", node.forgotError.text);
            Assert.False(page.popUp.activeSelf);
            // For a known address, the inline error is cleared and the popup shows the reset
            // notice.
            Host.TypeText(node.forgotEmail, "amy@example.com");
            node.forgotPasswordF();
            Host.Wait(1);
            Assert.Equal("", node.forgotError.text);
            Assert.True(page.popUp.activeSelf);
            Assert.Equal("Please check your email to reset password", page.popUpMsg.text);
        }
    }
}
