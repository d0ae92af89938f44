/*
 * Checks the product page. OpenProducts starts the app and opens the page. Swipe drags at a height
 * that selects product or photo swiping and reports the drag before release. CoverClip runs the
 * steps that follow a card change. The tests then check the card text, counter and dot strings,
 * textures, video button and description panel. They also check the quantity and the struck
 * original price as products change.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>The products page: the card, swipes between products and photos, the detail panel.</summary>
    public class ProductTests : AppTest
    {
        void OpenProducts()
        {
            StartApp();
            page.showContent(connectNode.ID_PRODUCT);
            // Four seconds are waited so that the product data and images have arrived before any
            // checks.
            Host.Wait(4);
        }

        /// <summary>A sideways swipe low on the screen (products) or higher up (photos), as the
        /// card's drag trigger reports it.</summary>
        void Swipe(float dx, float y)
        {
            Host.Press(540, y);
            for (int i = 1; i <= 10; i++) { Host.MoveTo(540 + dx * i / 10, y); Host.Frame(); }
            // productSlide is called after the last move while the press is still held, so it sees
            // the whole offset before the release.
            page.productSlide();
            Host.Release();
            Host.Frame();
        }

        /// <summary>What the coverWhiteShow clip does after a new card comes in.</summary>
        void CoverClip()
        {
            // loadTrueF runs before productLoadNextImage, and a further second lets the next
            // images come in.
            page.coverWhiteS.loadTrueF();
            Host.Call(page.coverWhiteS, "productLoadNextImage");
            Host.Wait(1);
        }

        [Fact]
        public void ProductsPageShowsTheFirstProduct()
        {
            OpenProducts();
            Assert.Equal(connectNode.ID_PRODUCT, page.pageState);
            Assert.Equal("TS20 Programme", TextOf("product3D/productGroup/title"));
            Assert.Equal("TS20", TextOf("product3D/productGroup/brand"));
            Assert.Equal("$129.50", TextOf("product3D/productGroup/priceAll/price"));
            Assert.Equal("Fifteen days, four body types\n", TextOf("product3D/productGroup/Scroll View/Viewport/content/contentText"));
            // The counter puts a space between digits, so the first of three products reads 0 1 /
            // 0 3. The dots mark the current photo with a filled circle.
            Assert.Equal("0 1 / 0 3", page.productNumber.text);
            Assert.Equal("●○○", page.productCircleText.text);
            Assert.All(page.productTexture[..3], t => Assert.Equal(64, t.width));
            Assert.NotNull(page.productImg1.texture);
            Assert.NotNull(page.productImg2.texture);
        }

        [Fact]
        public void AProductWithoutADetailListStillRunsItsImageSequence()
        {
            ((System.Text.Json.Nodes.JsonObject)Store.Data["products"][0]).Remove("detail");
            // The first product's detail list was removed from the store data above. Opening the
            // page must still raise no exception and reach the productAnim state.
            OpenProducts();
            Assert.Empty(Host.Exceptions);
            Assert.Equal("productAnim", page.productPhotoAdd.GetComponent<Animator>().currentState);
        }

        [Fact]
        public void SwipesMoveBetweenProductsAndWrapAround()
        {
            OpenProducts();
            // A low left swipe advances to the next product. The new card is built under
            // product3D_Add and the previous one is renamed product3D_old.
            Swipe(-300, 300);
            CoverClip();
            Assert.Equal("TS20X Programme", TextOf("product3D_Add/product3D/productGroup/title"));
            Assert.Equal("0 2 / 0 3", page.productNumber.text);
            Assert.Equal("product3D_old", page.product3D_Add.transform.GetChild(0).name);
            Assert.Equal(64, page.productTexture[0].width);
            // From the third product another left swipe wraps to 0, and a right swipe from 0 wraps
            // back to 2.
            Swipe(-300, 300);
            Swipe(-300, 300);
            Assert.Equal(0, node.productCurrentNumber);
            Swipe(300, 300);
            Assert.Equal(2, node.productCurrentNumber);
            Assert.Equal("Body Type Test", TextOf("product3D_Add/product3D/productGroup/title"));
        }

        [Fact]
        public void PhotoSwipeShowsTheNextPhotoAndItsVideoButton()
        {
            OpenProducts();
            Assert.False(page.videoBtn.activeSelf);
            // A swipe higher on the card changes the photo instead. Photo 1 moves the filled dot
            // to the middle and shows the video button with that photo's video, while the product
            // stays at 0.
            Swipe(-300, 1200);
            Host.Wait(1);
            Assert.Equal(1, page.productPhotoNumber);
            Assert.Equal("○●○", page.productCircleText.text);
            Assert.True(page.videoBtn.activeSelf);
            Assert.Equal("https://media.example/p1.mp4", page.productVideo);
            Assert.Equal(0, node.productCurrentNumber);
        }

        [Fact]
        public void TappingTheCardShowsTheFullDescriptionThenTheShortOne()
        {
            OpenProducts();
            var panel = page.product3D.transform.Find("productGroup/click").GetComponent<ProductPanel>();
            var content = Host.Find("product3D/productGroup/Scroll View/Viewport/content/contentText").GetComponent<Text>();
            // After getProductF, the first clickProduct leaves click false. On the next frame a
            // second click shows the full description aligned top-left.
            node.getProductF();
            panel.clickProduct();
            Assert.False(panel.click);
            Host.Frame();
            panel.clickProduct();
            Assert.Equal("The full programme:\n\n- Workouts\n- Nutrition", content.text);
            Assert.Equal(TextAnchor.UpperLeft, content.alignment);
            // The third click collapses the panel. The alignment is unchanged at 0.2 s, and by 0.7
            // s the short text is back, centred at the top.
            panel.clickProduct();
            Host.Wait(0.2f);
            Assert.Equal(TextAnchor.UpperLeft, content.alignment);
            Host.Wait(0.5f);
            Assert.Equal("Fifteen days, four body types\n", content.text);
            Assert.Equal(TextAnchor.UpperCenter, content.alignment);
        }

        [Fact]
        public void QuantityStepsAndStaysAtOrAboveZero()
        {
            OpenProducts();
            // Quantity shows two digits. One + from the start gives 02, and three - presses from
            // there stop at 00.
            page.increaseProduct("+");
            Assert.Equal("02", page.productNum.text);
            page.increaseProduct("-");
            page.increaseProduct("-");
            page.increaseProduct("-");
            Assert.Equal("00", page.productNum.text);
        }

        [Fact]
        public void StruckOriginalPriceOnlyWhenItDiffers()
        {
            OpenProducts();
            var original = Host.Find("product3D_Add/product3D/productGroup/priceAll/original_price");
            // The original price is shown opaque when it differs from the price, here $159.00
            // against $129.50.
            Assert.Equal("$159.00", original.GetComponent<Text>().text);
            Assert.Equal(1, original.GetComponent<Text>().color.a);
            // The second product hides the original price with alpha 0 and an inactive object.
            // Swiping back to the first restores it with a 108-wide strike block.
            Swipe(-300, 300);
            original = Host.Find("product3D_Add/product3D/productGroup/priceAll/original_price");
            Assert.Equal(0, original.GetComponent<Text>().color.a);
            Assert.False(original.activeSelf);
            Swipe(300, 300);
            original = Host.Find("product3D_Add/product3D/productGroup/priceAll/original_price");
            Assert.Equal("$159.00", original.GetComponent<Text>().text);
            Assert.Equal(1, original.GetComponent<Text>().color.a);
            Assert.Equal(108, original.transform.Find("originalBlock").GetComponent<RectTransform>().sizeDelta.x);
            // showProductInfo with index 2 hides the original price, and index 0 shows it again
            // with the same text.
            page.showProductInfo(2);
            Host.Wait(4);
            Assert.False(original.activeSelf);
            page.showProductInfo(0);
            Host.Wait(4);
            Assert.True(original.activeSelf);
            Assert.Equal("$159.00", original.GetComponent<Text>().text);
        }
    }
}
