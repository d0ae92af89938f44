/*
 * Each test loads one component through Load, passing any extra component it needs such as an
 * Animator or MeshFilter. It then calls the component's public methods directly or advances host
 * frames so its frame code runs. Finally it checks the text, animator parameters, transform, mesh
 * data, selection or clipboard the component leaves behind. The tests do not depend on each
 * other's order.
 */
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace App.Tests
{
    /// <summary>The small scene components, driven as the host drives them.</summary>
    public class ComponentTests : SceneTest
    {
        [Fact]
        public void HtmlDescriptionBecomesRichText()
        {
            var parse = Load<HtmlParse>();
            // Pixel font sizes map to rich-text sizes: 4px gives 18 and 16px gives 30. The colour
            // rgb(255,128,0) becomes #FF8000. &amp; and &nbsp; decode to an ampersand and a plain
            // space, and <br> becomes a newline. The paragraph end and list items become a blank
            // line followed by "- " lines.
            string html = "<span style=\"font-size:4px;\">small</span><span style=\"color: rgb(255,128,0);\">orange</span>"
                + "<p>Tea &amp; cake&nbsp;<b>now</b><br>next</p><ol><li>one</li><li>two</li></ol>";
            Assert.Equal("<size=18>small</size><color=#FF8000>orange</color>Tea & cake now\nnext\n\n- one\n- two", parse.changeHtml(html));
            // With both size and colour in one span, the size tag wraps the colour tag.
            Assert.Equal("<size=30><color=#FF0000>big</color></size>", parse.changeHtml("<span style=\"font-size:16px; color: rgb(255,0,0);\">big</span>"));
        }

        [Fact]
        public void MenuAnimationAlternates()
        {
            var menu = Load<menuAnimate>(typeof(Animator));
            var animator = menu.GetComponent<Animator>();
            // Successive calls alternate between the two menu states, and the first call lands on
            // menuLeftIn.
            menu.menuAnimation();
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("menuLeftIn"));
            menu.menuAnimation();
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("menuUp"));
        }

        [Fact]
        public void BillingSwitchShowsCoverAndEmptiesFieldsWhenOn()
        {
            var sw = Load<onOff>(typeof(Animator));
            foreach (var field in sw.billingInfo) field.text = "x";
            // The switch begins with notiState on. The first switchT turns it off and hides the
            // cover but leaves the fields alone. The second turns it on, shows the cover, and
            // empties the first three fields while the fourth keeps its text.
            sw.switchT();
            Assert.False(sw.GetComponent<Animator>().GetBool("notiState"));
            Assert.False(sw.billingCover.activeSelf);
            Assert.Equal("x", sw.billingInfo[0].text);
            sw.switchT();
            Assert.True(sw.GetComponent<Animator>().GetBool("notiState"));
            Assert.True(sw.billingCover.activeSelf);
            Assert.Equal(new[] { "", "", "", "x" }, new[] { sw.billingInfo[0].text, sw.billingInfo[1].text, sw.billingInfo[2].text, sw.billingInfo[3].text });
        }

        [Fact]
        public void SpinnerTurnsEveryFrame()
        {
            var spin = Load<rotateAuto>();
            spin.rotateX = 1; spin.rotateZ = 2;
            // Rotation adds up per frame: three frames at (1, 0, 2) each give (3, 0, 6).
            Host.Frames(3);
            Assert.Equal(new Vector3(3, 0, 6), spin.transform.localEulerAngles);
        }

        [Fact]
        public void SphereMirrorsItsTextureAtStart()
        {
            var sphere = Load<SphereMirror>(typeof(MeshFilter));
            sphere.GetComponent<MeshFilter>().mesh.uv = new[] { new Vector2(0.25f, 0.5f), new Vector2(1, 0) };
            // Each u is mirrored to 1 - u and v is kept, so 0.25 becomes 0.75 and 1 becomes 0.
            Host.Frame();
            Assert.Equal(new[] { new Vector2(0.75f, 0.5f), new Vector2(0, 0) }, sphere.GetComponent<MeshFilter>().mesh.uv);
        }

        [Fact]
        public void ChineseTextKeepsSpacesFromBreakingLines()
        {
            var text = Load<chineseText>().GetComponent<Text>();
            // Only the text is set; the component is expected to turn each ordinary space into a
            // no-break space (U+00A0).
            text.text = "最新 消息 news";
            Assert.Equal("最新\u00A0消息\u00A0news", text.text);
        }

        [Fact]
        public void FilterButtonFlipsContentShow()
        {
            var button = Load<contentBtnF>(typeof(Animator));
            // changeState toggles the contentShow bool, starting from false.
            button.changeState();
            Assert.True(button.GetComponent<Animator>().GetBool("contentShow"));
            button.changeState();
            Assert.False(button.GetComponent<Animator>().GetBool("contentShow"));
        }

        [Fact]
        public void FocusSelectsTheField()
        {
            var focus = Load<InputFieldSensitive>();
            // clickOn has to do two things: select the field in the current EventSystem and give
            // it input focus.
            focus.clickOn();
            Assert.Same(focus.inputField.gameObject, EventSystem.current.currentSelectedGameObject);
            Assert.True(focus.inputField.isFocused);
        }
    
        [Fact]
        public void ClipboardGivesBackWhatWasCopied()
        {
            UniClipboard.SetText("AMY500");
            Assert.Equal("AMY500", UniClipboard.GetText());
        }
    }
}
