/*
 * Builds a small scene without the server: the player, a restart object and a sphere whose
 * renderer takes the video texture. The constructor loads a 300-second clip and advances one
 * frame. Each test then drives the player's controls together with the host's clock, pointer and
 * orientation, and reads labels, layout sizes and the media state.
 */
using StandIn;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>Video playback controls: ts20MediaPlayer with mediaStart and VideoCopyTexture on
    /// the same player.</summary>
    public class VideoTests : SceneTest
    {
        readonly ts20MediaPlayer player;
        readonly MediaPlayerCtrl media;

        public VideoTests()
        {
            Host.Load(() =>
            {
                new GameObject("video").AddComponent<ts20MediaPlayer>();
                new GameObject("restart").AddComponent<mediaStart>();
                new GameObject("sphere", typeof(MeshRenderer)).AddComponent<VideoCopyTexture>();
            });
            player = Host.FindComponent<ts20MediaPlayer>();
            media = player.scrMedia;
            // The duration is in milliseconds: 300000 is the 5:00 shown in the time label.
            media.duration = 300000;
            media.Load("http://media.example/d1.mp4");
            Host.Frame();
        }

        [Fact]
        public void PlayPauseSwapsTheButtonAndThePlayer()
        {
            // Setting the play texture first means the first toggle starts from a known button
            // state.
            player.playBtn.texture = player.playBtnT;
            player.playVideoPause();
            Assert.Same(player.pauseBtnT, player.playBtn.texture);
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, media.GetCurrentState());
            player.playVideoPause();
            Assert.Same(player.playBtnT, player.playBtn.texture);
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, media.GetCurrentState());
        }

        [Fact]
        public void ControlBarHidesAfterFiveIdleSecondsAndAPressShowsIt()
        {
            // A press held for two frames and then released marks activity. The bar is still shown
            // at 4.5 seconds and hidden by 6.5 seconds.
            Host.Press(500, 500);
            Host.Frames(2);
            Host.Release();
            Host.Wait(4.5f);
            Assert.True(player.blackBar.activeSelf);
            Host.Wait(2);
            Assert.False(player.blackBar.activeSelf);
            // A new press brings the bar back within two frames.
            Host.Press(500, 500);
            Host.Frames(2);
            Assert.True(player.blackBar.activeSelf);
        }

        [Fact]
        public void LandscapeLayoutThenPortraitReset()
        {
            Host.SetOrientation(DeviceOrientation.Portrait);
            // With "left", the landscape layout applies even though the device reports portrait: a
            // 1920×1080 reference, a full-size video, a 1.6 bar scale and the side blocks hidden.
            player.videoCountF("left");
            Host.Frames(3);
            Assert.Equal(new Vector2(1920, 1080), player.allCanvas.referenceResolution);
            Assert.Equal(new Vector2(1920, 1080), player.video1.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector3(1.6f, 1.6f, 1.6f), player.blackBar.transform.localScale);
            Assert.False(player.rightBlock.activeSelf || player.leftBlock.activeSelf);
            player.videoStopCountF();
            // videoReset restores the portrait reference of 1080×1920, the 1082×595 video size and
            // both side blocks.
            player.videoReset();
            Assert.Equal(new Vector2(1080, 1920), player.allCanvas.referenceResolution);
            Assert.Equal(new Vector2(1082, 595), player.video1.GetComponent<RectTransform>().sizeDelta);
            Assert.True(player.rightBlock.activeSelf && player.leftBlock.activeSelf);
        }

        [Fact]
        public void TimeLabelCountsWhilePlayingUntilStopped()
        {
            media.Play();
            // 125000 ms is 125 s, which is 2:05. After one more playing second, the label reads
            // 2:06.
            media.SeekTo(125000);
            player.videoCountF("");
            Host.Frame();
            Assert.Equal("2:05 / 5:00", player.videoTime.text);
            Host.Wait(1);
            Assert.Equal("2:06 / 5:00", player.videoTime.text);
            // Once the counter stops, the label is cleared rather than frozen.
            player.videoStopCountF();
            Host.Wait(1);
            Assert.Equal("", player.videoTime.text);
        }

        [Fact]
        public void RestartStopsAPlayedVideoBeforePlayingItAgain()
        {
            media.Play();
            Host.Wait(2);
            var restart = GameObject.Find("restart");
            // Turning the restart object off and on must seek the played video back to 0 and leave
            // it playing.
            restart.SetActive(false);
            restart.SetActive(true);
            Assert.Equal(0, media.GetSeekPosition());
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, media.GetCurrentState());
        }

        [Fact]
        public void SphereTakesTheVideoTextureWhilePlaying()
        {
            // The material is read before playback, and it has no main texture until the player
            // plays.
            var material = GameObject.Find("sphere").GetComponent<MeshRenderer>().material;
            Host.Frame();
            Assert.Null(material.mainTexture);
            media.Play();
            Host.Frame();
            Assert.Same(media.GetVideoTexture(), material.mainTexture);
        }
    }
}
