/*
 * Checks QR handling. QrPicture draws text as an upright texture with ZXing.Net and Decode reads a
 * texture back. ShowCamera writes a code, or a blank picture, to a PNG that the host camera shows,
 * and OpenScanPage logs in and opens the scan page. The tests cover a scanned promo code, page
 * links read from pictures of two sizes, and a web link that opens the cart page and the browser.
 * They also cover a picture without a code and the user's own code.
 */
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>QR codes: scanned with the camera or from a picture, and the user's own code.</summary>
    public class QrTests : AppTest
    {
        /// <summary>A QR code picture made with ZXing.Net, upright.</summary>
        static Texture2D QrPicture(string text, int size)
        {
            var pixels = new ZXing.BarcodeWriterPixelData
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new ZXing.Common.EncodingOptions { Width = size, Height = size, Margin = 4 }
            }.Write(text);
            var picture = new Texture2D(pixels.Width, pixels.Height);
            for (int y = 0; y < pixels.Height; y++)
                for (int x = 0; x < pixels.Width; x++)
                {
                    // ZXing's pixel data runs top-down at 4 bytes per pixel in blue, green, red
                    // order. Each row is therefore flipped for Unity's bottom-up SetPixel, and red
                    // is read from i+2. For a 450-pixel code, source row 0 lands on row 449.
                    int i = (y * pixels.Width + x) * 4;
                    picture.SetPixel(x, pixels.Height - 1 - y, new Color(pixels.Pixels[i + 2] / 255f, pixels.Pixels[i + 1] / 255f, pixels.Pixels[i] / 255f));
                }
            return picture;
        }

        static string Decode(Texture2D picture) =>
            new ZXing.BarcodeReader().Decode(picture.GetPixels32(), picture.width, picture.height)?.Text;

        void OpenScanPage()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            page.showContent(connectNode.ID_MINUS_PAY);
            Host.Wait(3);
        }

        /// <summary>The camera shows a code, or a blank wall.</summary>
        void ShowCamera(string text)
        {
            var path = Path.Combine(Host.DataPath, "camera.png");
            Directory.CreateDirectory(Host.DataPath);
            // A null text gives a blank 800 by 450 texture; any other text gives a 450-pixel code.
            // The PNG path is then handed to the host as the camera picture.
            File.WriteAllBytes(path, (text == null ? new Texture2D(800, 450) : QrPicture(text, 450)).EncodeToPNG());
            Host.CameraPicture = path;
        }

        [Fact]
        public void ScannedPromoCodeIsRedeemed()
        {
            // The camera picture is set before the scan page opens, so the first scan sees the
            // code.
            ShowCamera("https://coupon-link.example/coupon?promoCode=GOOD");
            OpenScanPage();
            Assert.Equal("Promo Code Successfully Redeemed", page.popUpMsg.text);
            Assert.Equal("GOOD", node.promotionCode.text);
        }

        [Fact]
        public void APageLinkFromAPictureOpensThatPage()
        {
            ShowCamera(null);
            OpenScanPage();
            // A large picture is scaled down before decoding, a small one is decoded as it is.
            foreach (var (size, id, title) in new[] { (1000, "9002", "TS20X Programme"), (600, "9003", "Body Type Test") })
            {
                // Each round reopens the scan page, hands in a picture and waits six seconds. It
                // then expects the linked product page with no popup left open.
                page.showContent(connectNode.ID_MINUS_PAY);
                Host.Wait(3);
                page.qrFormAlbum(QrPicture("https://coupon-link.example/app?page=product&content=5a0c1f2e3d4b5c6a7e8f" + id, size));
                Host.Wait(6);
                Assert.Equal(connectNode.ID_PRODUCT, page.pageState);
                Assert.Equal(title, TextOf("product3D/productGroup/title"));
                Assert.False(page.popUp.activeSelf);
            }
        }

        [Fact]
        public void AWebLinkOpensTheCartAndTheBrowser()
        {
            // A link outside the app's own pages is opened in the browser exactly once, and the
            // app is left on the cart page.
            ShowCamera("https://shop.example/pages/offer");
            OpenScanPage();
            Host.Wait(3);
            Assert.Equal(connectNode.ID_MY_CART, page.pageState);
            Assert.Equal(new[] { "https://shop.example/pages/offer" }, Host.OpenedUrls);
        }

        [Fact]
        public void APictureWithoutACodeIsReportedAfterFiveSeconds()
        {
            ShowCamera(null);
            OpenScanPage();
            // With no code in the picture, nothing shows at 4 s. By 5.5 s the not-found message is
            // up and the loadBack panel is hidden.
            page.qrFormAlbum(new Texture2D(1000, 900));
            Host.Wait(4);
            Assert.False(page.popUp.activeSelf);
            Host.Wait(1.5f);
            Assert.Equal("QR Code not find", page.popUpMsg.text);
            Assert.False(page.loadBack.activeSelf);
        }

        [Fact]
        public void OwnCodeCarriesTheAppLinkAndCoupon()
        {
            StartApp();
            LogIn("amy@example.com", "amy12345");
            node.AppLink = "https://app.example/join";
            // With AppLink set, idTexture shows a 512-wide code whose text is that link plus the
            // user's promoCode query.
            page.ZXingScanner.idTexture();
            Assert.True(page.ZXingScanner.popUpQR.activeSelf);
            var qr = (Texture2D)page.ZXingScanner.popUpQR.transform.Find("qr").GetComponent<RawImage>().texture;
            Assert.Equal(512, qr.width);
            Assert.Equal("https://app.example/join?promoCode=AMY500", Decode(qr));
        }
    }
}
