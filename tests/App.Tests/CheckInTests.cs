/*
 * Tests the workout check-in: the camera countdown and photo, the difficulty score, the waist and
 * weight form, and the body-type photo overlay. Most tests open workouts through the WorkoutTest
 * base, pick a day with workoutDownChange, and then check page objects and the answers saved on
 * the user's store record. Picture writes a generated image file that the host camera serves, and
 * without it the camera is unavailable.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>The workout check-in: camera photo and score, waist and weight, the photo overlay.</summary>
    public class CheckInTests : WorkoutTest
    {
        /// <summary>A 640x480 picture for the camera.</summary>
        static string Picture()
        {
            // Fills every pixel with a colour gradient and saves it as a PNG under the host data
            // path. The returned path is given to the host camera.
            var picture = new Texture2D(640, 480);
            for (int y = 0; y < 480; y++)
                for (int x = 0; x < 640; x++) picture.SetPixel(x, y, new Color(x / 640f, y / 480f, 0.5f));
            var path = Path.Combine(Host.DataPath, "camera.png");
            Directory.CreateDirectory(Host.DataPath);
            File.WriteAllBytes(path, picture.EncodeToPNG());
            return path;
        }

        JsonObject Amy => Store.UserByEmail("amy@example.com");

        [Fact]
        public void CheckInWithAPhotoCompletesTheDay()
        {
            Host.CameraPicture = Picture();
            OpenWorkouts("amy@example.com", "amy12345");
            // Day 0 opens the photo check-in, which starts the camera and sets a default score of
            // "Very hard".
            page.workoutDownChange(0);
            Host.Wait(1);
            var camera = (WebCamTexture)page.webCamUI.GetComponent<RawImage>().texture;
            Assert.True(camera.isPlaying);
            Assert.Equal("Very hard", page.workoutScore.text);
            Assert.Equal("How hard was today?", page.workoutsLevel.transform.Find("workoutsLevel/title").GetComponent<Text>().text);

            // The countdown shows "3" at once and "1" after 2.5 seconds. After two more seconds
            // the countdown is gone and the confirm button shows.
            page.webCamShootCountF(4);
            Assert.Equal("3", page.countDown.GetComponent<Text>().text);
            Host.Wait(2.5f);
            Assert.Equal("1", page.countDown.GetComponent<Text>().text);
            Assert.True(page.photoFirstBtn.activeSelf);
            Host.Wait(2);
            Assert.False(page.countDown.activeSelf || page.photoFirstBtn.activeSelf);
            Assert.True(page.workoutLevelConfirmBtn.activeSelf);
            Assert.Equal(640, page.takePhoto.width);

            // Score steps, starting from "Very hard": "+" gives "Easy", "+" then "-" returns to
            // "Easy", and two "-" give "Hard", which is sent as "2".
            page.increaseScore("+");
            Assert.Equal("Easy", page.workoutScore.text);
            page.increaseScore("+");
            page.increaseScore("-");
            Assert.Equal("Easy", page.workoutScore.text);
            page.increaseScore("-");
            page.increaseScore("-");
            Assert.Equal("Hard", page.workoutScore.text);

            page.workoutGiveScoreF();
            Host.Wait(3);
            var sent = (JsonObject)Amy["answers"].AsArray().Single();
            Assert.Equal(new[] { "57cbb8715e48771cdc512e05", "2" }, new[] { (string)sent["workout_id"], (string)sent["score"] });
            var photo = new Texture2D(2, 2);
            Assert.True(photo.LoadImage(Store.Files[(string)sent["image"]]));
            // The 640×480 capture is uploaded as a 480×480 image. The same stored file name
            // appears in the workout history.
            Assert.Equal((480, 480), (photo.width, photo.height));
            Assert.Equal((string)sent["image"], (string)Amy["workoutHistory"].AsArray().Last()["image"]);
            Assert.Equal("I have finished today's training", ConfirmText);
            Assert.True(page.uploadWeight.activeSelf);
        }

        [Fact]
        public void WithoutACameraTheErrorPageShows()
        {
            OpenWorkouts("amy@example.com", "amy12345");
            // No camera picture is set here, so opening the photo day leads to the error page.
            page.workoutDownChange(0);
            Host.Wait(3);
            Assert.Equal(connectNode.ID_ERROR_PAGE, page.pageState);
            Assert.Equal("Please enable to access camera!", page.errorT.text);
        }

        [Fact]
        public void WaistAndWeightAreBothNeededAndKept()
        {
            OpenWorkouts("amy@example.com", "amy12345");
            // Day 13 opens the waist and weight form.
            page.workoutDownChange(13);
            // Submitting checks waist first, then weight, and names the missing field in the
            // popup.
            page.weightSubmit();
            Assert.Equal("Waist", page.popUpMsg.text);
            Host.TypeText(page.waistInput, "70");
            page.weightSubmit();
            Assert.Equal("Weight", page.popUpMsg.text);
            // Nothing is stored until both values are present.
            Assert.Null(Amy["answers"]);
            Host.TypeText(page.weightInput, "55.5");
            page.weightSubmit();
            Host.Wait(2);
            var sent = (JsonObject)Amy["answers"].AsArray().Single();
            // The answer keeps the values as typed and has no score.
            Assert.Equal(new[] { "70", "55.5", null }, new[] { (string)sent["waist"], (string)sent["weight"], (string)sent["score"] });
        }

        [Fact]
        public void PhotoOverlayCarriesTheBodyType()
        {
            StartApp();
            var types = new[] { "T1", "T2", "S1", "S2" };
            // Body type i selects entry i of both texture arrays. Day 7 is shown zero-padded as
            // "07".
            for (int i = 0; i < 4; i++)
            {
                page.photoChangeUI(7, types[i]);
                Assert.Same(page.photoQUAVALOR[i], page.photoTS20G.GetComponent<RawImage>().texture);
                Assert.Same(page.photoType[i], page.photoTypeG_2.GetComponent<RawImage>().texture);
                Assert.Equal("07", page.photoDay.text);
            }
        }
    }
}
