/*
 * Drives the sign-up page, the profile editor, the birthday picker and the sign-up form component
 * through the running app, then checks page state, popup text, field colours and the records in
 * the test store. FillNewAccount and Edit type into form fields by index and submit, so each test
 * only has to pick the inputs and check the outcome. Every test starts the app, or loads the form
 * component, on its own. Waits after each submit let the request settle before anything is
 * asserted.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>Creating an account, editing the profile, and the sign-up form.</summary>
    public class AccountTests : AppTest
    {
        /// <summary>
        /// The colour the sign-up form is expected to give a field whose check failed; it is
        /// compared against createForm entries.
        /// </summary>
        static readonly Color Red = new Color(1f, 0.1f, 0.1f, 1f);

        /// <summary>
        /// Opens the new-account page and submits it; the password goes into two fields, and index
        /// 4 holds the first name that the success test later finds in the store.
        /// </summary>
        void FillNewAccount(string email, string password)
        {
            page.showContent(connectNode.ID_NEW_AC);
            // Gives the page time to open before text is typed into its fields.
            Host.Wait(2);
            Host.TypeText(page.newAccType[0], email);
            Host.TypeText(page.newAccType[2], password);
            Host.TypeText(page.newAccType[3], password);
            Host.TypeText(page.newAccType[4], "Cara");
            Host.TypeText(page.newAccType[8], "95551234");
            page.checkCreateAccAllF();
            // Gives the submission time to finish, so callers can assert on the page state and the
            // store right after.
            Host.Wait(5);
        }

        [Fact]
        public void NewAccountShowsTheSuccessPageAndCanLogIn()
        {
            StartApp();
            // A new email with an eight-character password passes every check, so the account is
            // created.
            FillNewAccount("cara@example.com", "cara1234");
            Assert.Equal(connectNode.ID_REGISTER_SUCCESS, page.pageState);
            Assert.True(page.menuC[connectNode.ID_REGISTER_SUCCESS].activeSelf);
            Assert.Equal("Cara", (string)Store.UserByEmail("cara@example.com")["first_name"]);
            // Logging in with the new password proves the stored account works, not only that the
            // success page showed.
            LogIn("cara@example.com", "cara1234");
            Assert.True(node.loginState);
        }

        [Fact]
        public void BadFieldsStopAtTheFirstFailingCheckAndSendNothing()
        {
            StartApp();
            int users = Store.Users.Count;
            // Both the email and the password are bad, but only the email message shows and only
            // the email field turns red. Checking stops at the first failure.
            FillNewAccount("cara-at-example", "short");
            Assert.Equal("Incorrect Email Format", page.popUpMsg.text);
            Assert.Equal(Red, page.createForm[0].color);
            Assert.NotEqual(Red, page.createForm[2].color);

            FillNewAccount("cara@example.com", "short");
            Assert.Equal("Incorrect Password Format", page.popUpMsg.text);
            Assert.Equal(Red, page.createForm[2].color);
            Assert.Equal(connectNode.ID_NEW_AC, page.pageState);
            // Neither attempt added a user, so a failed check sends nothing to the server.
            Assert.Equal(users, Store.Users.Count);
        }

        [Fact]
        public void ATakenEmailShowsTheServersMessage()
        {
            StartApp();
            // This email already exists in the test store, so the server refuses it and its
            // message appears on the error page.
            FillNewAccount("amy@example.com", "amy12345");
            Assert.Equal(connectNode.ID_ERROR_PAGE, page.pageState);
            Assert.True(page.menuC[connectNode.ID_ERROR_PAGE].activeSelf);
            Assert.Equal("Email already registered", page.errorT.text);
        }

        [Fact]
        public void BirthdayPickerWritesYearMonthDay()
        {
            StartApp();
            page.dateChange();
            Assert.True(page.dateBg.activeSelf);
            // Worked values: day index 14 becomes 15 and month index 2 becomes 3, which is one
            // added to each; year index 40 gives 1990. The result reads "1990-3-15".
            page.dateValue[0].value = 14;
            page.dateValue[1].value = 2;
            page.dateValue[2].value = 40;
            page.dateDone();
            Assert.Equal("1990-3-15", page.dateString.text);
            Assert.Equal("1990-3-15", page.dateEditString.text);
            Assert.False(page.dateBg.activeSelf);
        }

        /// <summary>
        /// Fills the profile form and runs the form check. The old password is typed and confirmed
        /// only when the check opened the old-password popup.
        /// </summary>
        void Edit(string password, string confirm, string oldPassword)
        {
            Host.TypeText(page.newEditAccType[1], password);
            Host.TypeText(page.newEditAccType[2], confirm);
            Host.TypeText(page.newEditAccType[3], "Amelia");
            Host.TypeText(page.newEditAccType[6], "98765432");
            // Closes any popup left open by an earlier step before the new check runs.
            page.popUp.SetActive(false);
            page.checkEditAcc();
            // If the form check failed, the old-password popup stays closed, so there is nothing
            // to confirm.
            if (!page.popUpPWMsg.activeSelf) return;
            Host.TypeText(node.oldPasswordType, oldPassword);
            page.checkEditAccAllF();
            Host.Wait(5);
        }

        [Fact]
        public void EditProfileChecksTheFormThenTheOldPassword()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            page.showContent(connectNode.ID_EDIT_PROFILE);
            Host.Wait(2);

            Edit("short", "short", "amy12345");
            Assert.Equal("Incorrect password format\n(min 8 characters)", page.popUpMsg.text);
            // The old password popup's confirm checks the form again.
            Host.TypeText(node.oldPasswordType, "amy12345");
            page.checkEditAccAllF();
            Host.Wait(5);
            Assert.Equal(connectNode.ID_EDIT_PROFILE, page.pageState);
            Assert.Equal("Incorrect password format\n(min 8 characters)", page.popUpMsg.text);
            // Password and confirmation differ by one character, so the form check fails and the
            // old-password popup never opens.
            Edit("longer123", "longer124", "amy12345");
            Assert.Equal("Incorrect confirm password", page.popUpMsg.text);
            Assert.False(page.popUpPWMsg.activeSelf);

            // Empty password fields pass the form check, but a wrong old password blocks the save.
            // The first name in the store is still "Amy".
            Edit("", "", "wrong-password");
            Assert.Equal("Incorrect password", page.popUpMsg.text);
            Assert.Equal(connectNode.ID_EDIT_PROFILE, page.pageState);
            Assert.False(page.menuC[connectNode.ID_EDIT_SUCCESS].activeSelf);
            Assert.False(page.menuC[connectNode.ID_LOADING].activeSelf);
            Assert.Equal("Amy", (string)Store.UserByEmail("amy@example.com")["first_name"]);

            // With a valid new password and the right old password, the save succeeds. Fields the
            // form did not touch keep their stored values.
            Edit("amelia123", "amelia123", "amy12345");
            Assert.Equal(connectNode.ID_EDIT_SUCCESS, page.pageState);
            var amy = Store.UserByEmail("amy@example.com");
            Assert.Equal(new[] { "Amelia", "98765432", "Chan", "1 Harbour Road", "1990-3-15" },
                new[] { "first_name", "phone", "last_name", "address", "birthday" }.Select(k => (string)amy[k]));
            page.loginOut();
            // Waits out the logout before the page is refreshed and a new login is tried.
            Host.Wait(10);
            Refresh();
            LogIn("amy@example.com", "amy12345");
            // The old password is rejected after the change and the new one is accepted.
            Assert.False(node.loginState);
            LogIn("amy@example.com", "amelia123");
            Assert.True(node.loginState);
        }

        [Fact]
        public void TheScenesSignUpFormPostsAtStart()
        {
            // Started with argument 1, the app is expected to post exactly one sign-up with this
            // email and log the server's reply.
            StartApp(1);
            Assert.Equal("test156@example.com", (string)Store.Signups.Single()["email"]);
            Assert.Contains(Host.Log, l => l.Contains("Thank you for signing up"));
        }

        [Fact]
        public void SignUpFormPostsAtStartAndLogsTheAnswer()
        {
            // Loads the sign-up component on its own and points it at the test server before its
            // start-up post runs in the following frames.
            var form = Load<SignupFormSubmitter>();
            form.linkUrl = url;
            Host.Frames(3);
            Assert.Contains(Host.Log, l => l.Contains("Thank you for signing up"));
            Assert.Equal("test156@example.com", (string)Store.Signups.Single()["email"]);

            // With the server stopped, the same start-up post fails, and the component logs a line
            // starting "Error downloading: ".
            server.StopAsync().Wait();
            form = Load<SignupFormSubmitter>();
            form.linkUrl = url;
            Host.Frames(3);
            Assert.Contains(Host.Log, l => l.StartsWith("Error downloading: "));
        }
    }
}
