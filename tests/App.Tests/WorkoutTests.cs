/*
 * WorkoutTest opens the workouts page the way its menu button does, after StartApp and LogIn, and
 * provides swipe and text helpers. WorkoutTests checks the current day, swipe navigation with
 * wrap-around, the locked state with its trailer, the second workout type with its rest day, and
 * playing and closing a day's video.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>The workouts page, opened as its menu button does.</summary>
    public abstract class WorkoutTest : AppTest
    {
        /// <summary>
        /// The page is switched and then workoutShowF is called; the three-second wait lets the day
        /// data and pictures load.
        /// </summary>
        protected void OpenWorkouts(string email, string password)
        {
            StartApp();
            LogIn(email, password);
            page.showContent(connectNode.ID_WORKOUT);
            page.workoutShowF();
            Host.Wait(3);
        }

        /// <summary>A sideways swipe on the day's picture, as its drag trigger reports it.</summary>
        protected void Swipe(float dx)
        {
            // The pointer moves in ten steps of dx/10, with a frame after each, so with dx = -300
            // it ends at x = 240. videoSlide is called while the press is still held, and then the
            // pointer is released.
            Host.Press(540, 1200);
            for (int i = 1; i <= 10; i++) { Host.MoveTo(540 + dx * i / 10, 1200); Host.Frame(); }
            page.videoSlide();
            Host.Release();
            Host.Wait(1);
        }

        protected string DayText(string part) => page.workoutsDay.transform.Find("workoutsGroup/" + part).GetComponent<Text>().text;
        protected string ConfirmText => page.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text;
    }

    /// <summary>The workouts page: the current day, swipes, the lock and trailer, the two types.</summary>
    public class WorkoutTests : WorkoutTest
    {
        [Fact]
        public void WorkoutsPageShowsTheCurrentDay()
        {
            OpenWorkouts("amy@example.com", "amy12345");
            Assert.Equal(connectNode.ID_WORKOUT, page.pageState);
            // workoutDay is zero-based: 4 shows "TS20 day 5" and "05".
            Assert.Equal(4, page.workoutDay);
            Assert.Equal(new[] { "TS20 day 5", "Warm up, then set 5.", "05" }, new[] { DayText("title"), DayText("content"), DayText("dayNum") });
            Assert.Equal("Finish & Upload Photo", ConfirmText);
            Assert.True(page.workout_confirmBtn.activeSelf);
            Assert.False(page.workout_lockBg.activeSelf);
            Assert.Equal(64, page.workoutImage2.GetComponent<RawImage>().texture.width);
            Assert.Equal("TS20 trailer", page.lockedBuy.transform.Find("lockBg/title").GetComponent<Text>().text);
            Assert.Equal("ts20-spring", node.campaignId);
        }

        [Fact]
        public void SwipesMoveOneDayAndWrapAround()
        {
            OpenWorkouts("amy@example.com", "amy12345");
            // A leftward swipe goes back one day, from 4 to 3. A day other than the current one
            // shows a different confirm label.
            Swipe(-300);
            Assert.Equal(3, page.workoutDay);
            Assert.Equal("TS20 day 4", DayText("title"));
            Assert.Equal("I have finished today's training", ConfirmText);
            // From day 3, one rightward swipe reaches 4 and the next wraps to 0.
            Swipe(300);
            Swipe(300);
            Assert.Equal(0, page.workoutDay);
            Assert.Equal("TS20 day 1", DayText("title"));
        }

        [Fact]
        public void WithoutAccessTheDaysAreLockedAndASwipePlaysTheTrailer()
        {
            // This user has no access, so the lock shows, the confirm button is hidden and no
            // video is open.
            OpenWorkouts("bob@example.com", "bob12345");
            Assert.True(page.workout_lockBg.activeSelf);
            Assert.False(page.workout_confirmBtn.activeSelf);
            Assert.False(page.videoManager.activeSelf);
            // A swipe leaves the day at 0 and opens the video manager for the trailer instead.
            Swipe(-300);
            Assert.Equal(0, page.workoutDay);
            Assert.True(page.videoManager.activeSelf);
        }

        [Fact]
        public void TheOtherTypeLoadsItsDaysUpToTheRestDay()
        {
            OpenWorkouts("amy@example.com", "amy12345");
            // After changing the type, workoutShowF must run again to load that type's days.
            page.workoutTypeChange("ts20x");
            page.workoutShowF();
            Host.Wait(2);
            Assert.Equal("TS20X", page.workoutTitle.text);
            Assert.Equal(2, page.workoutDay);
            Assert.Equal("TS20X day 3", DayText("title"));
            Assert.False(page.workout_Rest.activeSelf);
            // Swiping past day 2 shows the rest panel, and the content gives the next workout
            // date.
            Swipe(300);
            Assert.True(page.workout_Rest.activeSelf);
            Assert.Equal("Next workout date:\n2023-04-24", DayText("content"));

            // introChange(0) sets the type back to 0, shows the TS20 title, and greys the TS20
            // button while the TS20X button stays white.
            page.introChange(0);
            Assert.Equal(0, node.workoutType);
            Assert.Equal("TS20", page.workoutTitle.text);
            Assert.Equal(new Color(0.95f, 0.95f, 0.95f, 1), page.ts20introContent.transform.Find("Ts20Btn").GetComponent<RawImage>().color);
            Assert.Equal(Color.white, page.ts20introContent.transform.Find("Ts20xBtn").GetComponent<RawImage>().color);
        }
    
        [Fact]
        public void PlayingTheDaysVideoUntilClosed()
        {
            OpenWorkouts("amy@example.com", "amy12345");
            var player = page.ts20MediaPlayer;
            // playVideoF opens the player on the day's video URL and logs the analytics line with
            // the campaign id.
            page.playVideoF();
            player.videoCountF("");
            Assert.True(page.videoManager.activeSelf);
            Assert.Equal("https://media.example/ts20/day5.mp4", player.scrMedia.m_strFileName);
            Assert.Contains(Host.Log, l => l == "Analytics: start workout, campaign ts20-spring");
            // After 1.5 seconds the label shows whole seconds, 0:01, out of the one-minute clip.
            Host.Wait(1.5f);
            Assert.Equal("0:01 / 1:00", player.videoTime.text);
            // After switching to landscape, closing must restore timeScale 1, reset the media to
            // NOT_READY and bring back the portrait canvas and video size.
            player.videoCountF("right");
            Host.Frame();
            page.videoClose();
            Assert.False(page.videoManager.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.NOT_READY, player.scrMedia.GetCurrentState());
            Assert.Equal(new Vector2(1080, 1920), page.allCanvas.referenceResolution);
            Assert.Equal(new Vector2(1082, 595), player.video1.GetComponent<RectTransform>().sizeDelta);
        }
    }
}
