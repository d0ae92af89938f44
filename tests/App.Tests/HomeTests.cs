/*
 * Checks the news page. OpenNews taps a card under newsAdd and waits, and the tests then read the
 * detail's text, image size and layout. They also cover when the buy button shows, the error page
 * for an item the news list lacks, the promotion's read-more path to its product, and the
 * carousel's drag paging.
 */
using StandIn;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>The News page: news detail, its buy button, promotions and their carousel.</summary>
    public class HomeTests : AppTest
    {
        void OpenNews(string card)
        {
            // Taps the card found by its path under newsAdd, then waits three seconds for the
            // detail to load and show.
            Host.Tap(Host.Find("newsAdd/" + card));
            Host.Wait(3);
        }

        [Fact]
        public void TappingACardShowsItsNews()
        {
            StartApp();
            OpenNews("new1");
            var news = page.tempChangeNews;
            Assert.Equal(connectNode.ID_NEW_POST, page.pageState);
            Assert.Equal("Spring offer", news.title.text);
            Assert.Equal("2023-04-09 10:00:00", news.createDate.text);
            Assert.Equal("Line 1\nLine 2", news.contentIn.text);
            Assert.Equal(64, news.newImg.texture.width);
            // The 64-wide image is shown 1087 wide and 815.25 high, three quarters of the width.
            Assert.Equal(new Vector2(1087, 815.25f), news.newImg.GetComponent<RectTransform>().sizeDelta);
            // The title sits 20 below the image height at -835.25, the date 40 below the title,
            // and the content 10 below the date.
            Assert.Equal(-835.25f, news.title.transform.localPosition.y);
            Assert.Equal(-875.25f, news.createDate.transform.localPosition.y);
            Assert.Equal(-885.25f, news.contentIn.transform.localPosition.y);
        }

        [Fact]
        public void BuyButtonOnlyWhenLoggedInAndTheNewsSellsSomething()
        {
            StartApp();
            OpenNews("new1");
            // The buy button needs both a login and an item that sells something: new1 shows it
            // and new2 does not.
            Assert.False(page.tempChangeNews.buyBtn.activeSelf);
            LogIn("amy@example.com", "amy12345");
            OpenNews("new1");
            Assert.True(page.tempChangeNews.buyBtn.activeSelf);
            OpenNews("new2");
            Assert.False(page.tempChangeNews.buyBtn.activeSelf);
        }

        [Fact]
        public void ANewsItemTheListDoesNotHoldShowsTheErrorPage()
        {
            StartApp();
            // A new object named new9 is tapped, so the page reads a name the news list has no
            // entry for.
            Host.Tap(new GameObject("new9"));
            page.showContent(connectNode.ID_NEW_POST);
            Host.Wait(3);
            Assert.Equal(connectNode.ID_ERROR_PAGE, page.pageState);
            Assert.Equal("Error to get news from server", page.errorT.text);
            Assert.True(page.menuC[connectNode.ID_ERROR_PAGE].activeSelf);
            Assert.False(page.menuC[connectNode.ID_NEW_POST].activeSelf);
        }

        [Fact]
        public void ReadMoreOpensThePromotedProduct()
        {
            StartApp();
            var second = page.homeContent.transform.GetChild(1);
            // The second promotion's title adds a size-30 subtitle line.
            Assert.Equal("Body Type Test\n<size=30>Book today</size>", second.Find("title").GetComponent<UnityEngine.UI.Text>().text);
            Host.Tap(second.Find("readMoreBtn").gameObject);
            Host.Wait(4);
            Assert.Equal(connectNode.ID_PRODUCT, page.pageState);
            Assert.Equal(2, node.productCurrentNumber);
            Assert.Equal("Body Type Test", TextOf("product3D/productGroup/title"));
        }

        void Drag(float dx)
        {
            // Drags sideways from (540, 1500) in ten equal steps, one frame each. It then releases
            // and waits two seconds for the carousel to settle.
            Host.Press(540, 1500);
            for (int i = 1; i <= 10; i++) { Host.MoveTo(540 + dx * i / 10, 1500); Host.Frame(); }
            Host.Release();
            Host.Wait(2);
        }

        [Fact]
        public void CarouselMovesOnePagePerDragWithinItsPages()
        {
            StartApp();
            var carousel = page.homeContent.transform;
            // One page is 1080 wide. A 300-unit left drag moves to -1080, and a second left drag
            // stays there. A right drag returns to 0, and a 5-unit drag is too short to move the
            // carousel.
            Drag(-300);
            Assert.Equal(-1080, carousel.localPosition.x, 0);
            Drag(-300);
            Assert.Equal(-1080, carousel.localPosition.x, 0);
            Drag(300);
            Assert.Equal(0, carousel.localPosition.x, 0);
            Drag(5);
            Assert.Equal(0, carousel.localPosition.x, 0);
        }
    }
}
