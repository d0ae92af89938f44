/*
 * Covers adding products from the swipeable product cards, the cart rows and total, checkout with
 * its pounds balance, and promo codes. Swipe simulates a pointer drag and Confirm taps the card's
 * confirm button. Most tests chain these to put lines in the cart, then open the cart through the
 * node and read row text or store lines. Some products ask for a body type in a dropdown, picked
 * with PickRow, before they are added.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>Adding to the cart, the cart page, checkout and promo codes.</summary>
    public class CartTests : AppTest
    {
        /// <summary>
        /// Colours expected on the checkout pounds figure: teal when the balance covers the total
        /// and red when it does not, as the 200, 600 and 700 cases show.
        /// </summary>
        static readonly Color Red = new Color(0.82f, 0.10f, 0.10f, 1), Teal = new Color(0.298f, 0.729f, 0.7f, 1);

        void OpenProducts()
        {
            page.showContent(connectNode.ID_PRODUCT);
            Host.Wait(4);
        }

        /// <summary>A swipe to the next (dx below 0) or previous product.</summary>
        void Swipe(float dx)
        {
            Host.Press(540, 300);
            // Drags in ten equal steps with a frame after each. For dx = -300 the pointer goes
            // from x 540 to 510, 480 and so on to 240.
            for (int i = 1; i <= 10; i++) { Host.MoveTo(540 + dx * i / 10, 300); Host.Frame(); }
            // The slide handler runs while the pointer is still down, then the release ends the
            // drag.
            page.productSlide();
            Host.Release();
            Host.Frame();
        }

        /// <summary>The confirm button of the card on screen.</summary>
        void Confirm()
        {
            // Found by scene path, so it taps whichever card is currently in front.
            Host.Tap(Host.Find("product3D_Add/product3D/productGroup/confirmBtn"));
            Host.Frame();
        }

        void SwipeAndConfirm(float dx)
        {
            Swipe(dx);
            Confirm();
        }

        void PickRow(int row)
        {
            // Dropdown items are named by their index under the template's content.
            Host.Tap(page.popSelectMsg.transform.Find("Template/Viewport/Content/" + row).gameObject);
            Host.Frame();
        }

        Transform Row(int i) => page.cartAdd.transform.GetChild(i);
        static string Text(Transform row, string child) => row.Find(child).GetComponent<Text>().text;

        void OpenCart()
        {
            node.getCartF();
            Host.Wait(2);
        }

        [Fact]
        public void AddedProductsAreListedInTheCart()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            OpenProducts();
            // Swiping left moves to the $200 product, which is added straight away with no
            // body-type choice.
            SwipeAndConfirm(-300);
            Assert.Equal("ADD TO CART", page.popUpMsg.text);
            page.popUp.SetActive(false);
            // Swiping back returns to the first product. Its confirm opens the body-type dropdown,
            // and picking row 0 gives T1.
            SwipeAndConfirm(300);
            Assert.True(page.popSelectMsg.activeSelf);
            PickRow(0);
            Assert.True(page.popUp.activeSelf);
            Assert.False(page.popSelectMsg.activeSelf);

            OpenCart();
            Assert.Equal(connectNode.ID_MY_CART, page.pageState);
            Assert.Equal(2, page.cartAdd.transform.childCount);
            Assert.Equal(new[] { "TS20X", "TS20X Programme", "$200.00", "1" }, new[] { "brand", "title", "price", "cartProductNum" }.Select(c => Text(Row(0), c)));
            Assert.Equal(new[] { "TS20 Programme", "$129.50", "Body Type: T1" }, new[] { "title", "price", "bodyType" }.Select(c => Text(Row(1), c)));
            // Worked total: $200.00 + $129.50 = $329.50.
            Assert.Equal("$329.50", page.cartPrice.text);
        }

        [Fact]
        public void ConfirmOnTheCardThePageOpensWithAddsItsProductOnce()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            OpenProducts();
            Confirm();
            Assert.True(page.popSelectMsg.activeSelf);
            PickRow(0);
            Assert.Equal("ADD TO CART", page.popUpMsg.text);
            // Four swipes that cancel out bring the first card back to the front.
            foreach (var dx in new[] { -300f, 300f, -300f, 300f }) Swipe(dx);
            Confirm();
            PickRow(0);
            page.showProductInfo(1);
            Host.Wait(4);
            Confirm();
            var lines = Store.Lines(Store.UserByEmail("amy@example.com"));
            // Confirming the same product and body type again raises that line to 2 instead of
            // adding a line. The product opened by showProductInfo(1) is added once, with body
            // type "-".
            Assert.Equal(new[] { "TS20 Programme T1 2", "TS20X Programme - 1" }, lines.Select(l => l["name"] + " " + l["body_type"] + " " + l["quantity"]));
        }

        [Fact]
        public void AddingWhileLoggedOutAsksToLogIn()
        {
            StartApp();
            OpenProducts();
            SwipeAndConfirm(-300);
            Assert.Equal("PLEASE LOGIN", page.popUpMsg.text);
            // A logged-out confirm shows the login prompt and leaves the stored cart empty.
            Assert.Empty(Store.Lines(Store.UserByEmail("amy@example.com")));
        }

        [Fact]
        public void RowButtonsChangeTheLineAndTheTotal()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            OpenProducts();
            SwipeAndConfirm(-300);
            SwipeAndConfirm(-300);
            OpenCart();
            // Row 0 is the $200 line and the other line is $300. Increasing gives 2 × 200 + 300 =
            // $700.
            Host.Tap(Row(0).Find("increase").gameObject);
            Host.Frame();
            Assert.Equal("2", Text(Row(0), "cartProductNum"));
            Assert.Equal("$700.00", page.cartPrice.text);
            Host.Tap(Row(0).Find("decrease").gameObject);
            Host.Frame();
            Assert.Equal("1", Text(Row(0), "cartProductNum"));
            // Decreasing a line at quantity 1 removes the row, leaving the $300 line alone.
            Host.Tap(Row(0).Find("decrease").gameObject);
            Host.Frame();
            Assert.Equal(1, page.cartAdd.transform.childCount);
            Assert.Equal("$300.00", page.cartPrice.text);
            Host.Tap(Row(0).Find("del").gameObject);
            Host.Frame();
            Assert.Equal(0, page.cartAdd.transform.childCount);
            Assert.Equal("$0.00", page.cartPrice.text);
        }

        [Fact]
        public void CheckoutNeedsItemsAndShowsThePoundsAgainstTheBalance()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            OpenCart();
            page.showContent(connectNode.ID_CHECKOUT);
            // With an empty cart, checkout is refused and the page stays on the cart.
            Assert.Equal("Please add product first", page.popUpMsg.text);
            Assert.Equal(connectNode.ID_MY_CART, page.pageState);

            OpenProducts();
            SwipeAndConfirm(-300);
            OpenCart();
            page.showContent(connectNode.ID_CHECKOUT);
            page.checkout();
            Host.Wait(2);
            Assert.Equal(connectNode.ID_CHECKOUT, page.pageState);
            Assert.Equal("$200.00", page.totalPrice.text);
            var pounds = node.poundsPay.transform.Find("checkOutTotal/payPoundsNum").GetComponent<Text>();
            Assert.Equal("200", pounds.text);
            // A $200 total is within the balance, so the figure is teal.
            Assert.Equal(Teal, pounds.color);
            Assert.Equal(new[] { "Delivery Method", "Courier", "Self pick-up" }, node.deliveryMethod.options.Select(o => o.text));

            OpenProducts();
            SwipeAndConfirm(-300);
            SwipeAndConfirm(300);
            OpenCart();
            page.checkout();
            // Re-running checkout on the larger cart updates the same text object to 700 and turns
            // it red.
            Assert.Equal("700", pounds.text);
            Assert.Equal(Red, pounds.color);
        }

        [Fact]
        public void APromoCodeWorksOnce()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            // The same code succeeds once and is invalid on its second use; an unknown code is
            // invalid from the start.
            foreach (var (code, message) in new[] { ("GOOD", "Promo Code Successfully Redeemed"), ("GOOD", "Promotion Code Invalid"), ("NOPE", "Promotion Code Invalid") })
            {
                Host.TypeText(node.promotionCode, code);
                Host.Call(node, "promoCodeAdd");
                Host.Frame();
                Assert.Equal(message, page.popUpMsg.text);
            }
            // The balance after redeeming is checked straight from the store record.
            Assert.Equal(600, global::Store.Num(Store.UserByEmail("amy@example.com")["pounds_available"]));

            // A $600 cart against the new balance of 600 pounds, without a restart.
            OpenProducts();
            Swipe(-300);
            Swipe(-300);
            // Two left swipes reach the $300 product; one "+" makes its quantity 2, for a $600
            // line.
            page.increaseProduct("+");
            Confirm();
            OpenCart();
            page.checkout();
            var pounds = node.poundsPay.transform.Find("checkOutTotal/payPoundsNum").GetComponent<Text>();
            Assert.Equal("600", pounds.text);
            // A total equal to the balance still shows teal, so equality counts as covered.
            Assert.Equal(Teal, pounds.color);

            // After switching to language option 1, the invalid-code message appears in that
            // language.
            page.lang.value = 1;
            page.setLanguage();
            Host.Call(node, "promoCodeAdd");
            Host.Frame();
            Assert.Equal("優惠卷失效", page.popUpMsg.text);
        }
    }
}
