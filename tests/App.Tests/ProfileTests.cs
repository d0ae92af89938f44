/*
 * Checks the profile page for a logged-in user. OpenProfile logs in, adds an item to the cart,
 * opens the ME page and its profile view, and waits. The tests then read the stacked cart, history
 * and order sections, the order rows and the order detail blocks. They also open a history photo
 * at full size and check the avatar images that appear after login. One test instead opens the
 * profile through a link while logged out.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>The profile page (MY HISTORY): its sections, order detail, history photos, avatar.</summary>
    public class ProfileTests : AppTest
    {
        void OpenProfile()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            // Adding one item gives the cart section its single row.
            node.addToCartF("");
            Host.Frame();
            page.showContent(connectNode.ID_ME);
            page.profileShowF();
            Host.Wait(4);
        }

        /// <summary>
        /// Returns the text of the Text component on the named child.
        /// </summary>
        static string Text(Transform t, string child) => t.Find(child).GetComponent<Text>().text;

        [Fact]
        public void ProfileStacksCartHistoryAndOrders()
        {
            OpenProfile();
            Assert.Equal(connectNode.ID_ME, page.pageState);
            // The three sections are stacked 560 apart: at -1068, -1628 and -2188.
            Assert.Equal(new[] { -1068f, -1628f, -2188f }, new[] { page.smallCartP, page.smallWorkP, page.myOrderP }.Select(s => s.GetComponent<RectTransform>().anchoredPosition.y));
            Assert.True(page.smallCartP.activeSelf && page.smallWorkP.activeSelf && page.myOrderP.activeSelf);
            Assert.Equal(1, page.smallCartContent.transform.childCount);
            Assert.Equal(2, page.smallWorkContent.transform.childCount);
            var rows = page.myOrderP.transform.Find("orders");
            Assert.Equal(2, rows.childCount);
            Assert.Equal(new[] { "ID: #8f9c01", "2023-04-09T10:00:00.000", "$259.00" }, new[] { "id", "date", "price" }.Select(c => Text(rows.GetChild(0), c)));
            // The second order row sits at y -213.
            Assert.Equal(-213, rows.GetChild(1).localPosition.y);
        }

        [Fact]
        public void AProfileLinkWhileLoggedOutLeavesNoOverlay()
        {
            StartApp();
            // A link to the ME page while logged out must not throw and must not leave the loading
            // overlay active.
            page.goToQR("https://coupon-link.example/app?page=me");
            Host.Wait(4);
            Assert.Empty(Host.Exceptions);
            Assert.Equal(connectNode.ID_ME, page.pageState);
            Assert.False(page.menuC[connectNode.ID_LOADING].activeSelf);
        }

        [Fact]
        public void TappingAnOrderShowsTheOrderDetail()
        {
            OpenProfile();
            // Each order block lists its info, then one orderProduct child per item, then a total
            // child last. In the second block, two items at $200 and $300 make the $500 total.
            Host.Tap(page.myOrderP.transform.Find("orders").GetChild(1).gameObject);
            Host.Wait(3);
            Assert.Equal(connectNode.ID_ORDER_DETAIL, page.pageState);
            var blocks = page.orderDetailScript.content.transform;
            Assert.Equal(3, blocks.childCount);
            var second = blocks.GetChild(1);
            Assert.Equal(new[] { "20", "MAY", "16:45", "ORDER: #8f9c02", "delivered" },
                new[] { "day", "month", "time", "orderID", "orderStatus" }.Select(c => Text(second, "orderInfo/" + c)));
            Assert.Equal("$500", Text(second, "total/price"));
            var items = second.Cast<Transform>().Where(c => c.name.StartsWith("orderProduct")).ToList();
            Assert.Equal(new[] { "Qty 1", "Qty 1" }, items.Select(i => Text(i, "qty")));
            Assert.Equal(new[] { "$200", "$300" }, items.Select(i => Text(i, "price")));
            Assert.Equal("total", second.GetChild(second.childCount - 1).name);
            Assert.Equal("Qty 2", Text(blocks.GetChild(0).Cast<Transform>().First(c => c.name.StartsWith("orderProduct")), "qty"));
        }

        [Fact]
        public void HistoryPhotoOpensFullSizeAndCloses()
        {
            OpenProfile();
            // History thumbnails are named after their photo path and shown 256 wide. Tapping one
            // opens the popup with the 64-wide full picture, and closeWorkoutPhoto hides both
            // objects.
            var thumb = page.smallWorkContent.transform.GetChild(0).Find("cart").GetChild(0);
            Assert.EndsWith("/uploads/checkins/amy-day1.png", thumb.name);
            Assert.Equal(256, thumb.GetComponent<RawImage>().texture.width);
            Host.Tap(thumb.gameObject);
            Host.Wait(1);
            Assert.True(page.popUpPhoto.activeSelf && page.workoutPhotoR.activeSelf);
            Assert.Equal(64, page.workoutPhotoR.GetComponent<RawImage>().texture.width);
            page.closeWorkoutPhoto();
            Assert.False(page.popUpPhoto.activeSelf || page.workoutPhotoR.activeSelf);
        }

        [Fact]
        public void AvatarLoadsAfterLogin()
        {
            StartApp();
            // There is no avatar before login. After login, the 64-wide texture is shown 381 by
            // 285.75, three quarters of the width, and is also set on newImg2.
            Assert.Null(page.newImg.texture);
            LogIn("amy@example.com", "amy12345");
            Assert.Equal(64, page.newImg.texture.width);
            Assert.Equal(new Vector2(381, 285.75f), page.newImg.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(64, page.newImg2.texture.width);
        }
    }
}
