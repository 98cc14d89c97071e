/*
 * Drives the calculator page by tapping buttons by x:Name and checks the text and border colours
 * it then shows. Each test calls start, which saves a desired BPM through Preferences before
 * building a new App, so the page opens with that value. Because Preferences keeps values in files
 * between runs, this also stops one test's saved value from reaching the next.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace SpeedModCalculator.Tests
{
    public class MainPageTests
    {
        /// <summary>
        /// Indexed by digit value, so digits[7] is the name of the seven key.
        /// </summary>
        static readonly string[] digits = { "btnZero", "btnOne", "btnTwo", "btnThree", "btnFour", "btnFive", "btnSix", "btnSeven", "btnEight", "btnNine" };
        /// <summary>
        /// The tests expect this border colour on the box that keypad taps go to. Color compares by
        /// its stored RGB value.
        /// </summary>
        static readonly Color green = Color.FromHex("#39ff14");

        Page page;

        void start(string desiredSaved)
        {
            Preferences.Set("desiredSaved", desiredSaved);
            page = new App().MainPage;
        }

        void tap(params string[] names)
        {
            foreach (string name in names)
            {
                page.FindByName<Button>(name).SendClicked();
            }
        }

        void enter(string box, string number)
        {
            // Tapping the box first clears it, so an empty number leaves the box blank.
            tap(box);
            foreach (char digit in number)
            {
                // Subtracting '0' turns a digit character into its index, e.g. '4' - '0' is 4.
                tap(digits[digit - '0']);
            }
        }

        string getText(string name)
        {
            return page.FindByName<Button>(name).Text;
        }

        string getLabel(string name)
        {
            return page.FindByName<Label>(name).Text;
        }

        [Fact]
        public void startShowsTheSavedDesiredBpmAndTypesIntoTheSongBox()
        {
            start("320");
            Assert.Equal("320", getText("btnDesiredInput"));
            Assert.Equal("", getText("btnSongInput"));
            // With no box tapped yet, keypad digits go to the song box.
            tap("btnOne", "btnTwo");
            Assert.Equal("12", getText("btnSongInput"));
            Assert.Equal("320", getText("btnDesiredInput"));
        }

        [Fact]
        public void tappingABoxClearsAndChoosesIt()
        {
            start("320");
            tap("btnOne", "btnDesiredInput", "btnSeven");
            Assert.Equal("7", getText("btnDesiredInput"));
            Assert.Equal("1", getText("btnSongInput"));
            Assert.Equal(green, page.FindByName<Button>("btnDesiredInput").BorderColor);
            Assert.Equal(Color.White, page.FindByName<Button>("btnSongInput").BorderColor);
            tap("btnSongInput", "btnEight");
            Assert.Equal("8", getText("btnSongInput"));
            Assert.Equal("7", getText("btnDesiredInput"));
            Assert.Equal(green, page.FindByName<Button>("btnSongInput").BorderColor);
            Assert.Equal(Color.White, page.FindByName<Button>("btnDesiredInput").BorderColor);
        }

        [Fact]
        public void keypadEditsTheChosenBox()
        {
            start("320");
            foreach (string box in new[] { "btnSongInput", "btnDesiredInput" })
            {
                enter(box, "1234567890");
                Assert.Equal("1234567890", getText(box));
                tap("btnBack");
                Assert.Equal("123456789", getText(box));
                tap("btnClear");
                Assert.Equal("", getText(box));
                // Back on an already empty box must leave it empty, not fail.
                tap("btnBack");
                Assert.Equal("", getText(box));
            }
        }

        [Fact]
        public void calculateShowsTheSpeedModOrAskForTheMissingBpm()
        {
            start("320");
            enter("btnDesiredInput", "450");
            enter("btnSongInput", "150");
            tap("btnCalculate");
            // 450 / 150 gives exactly x3, and the alternates are a quarter step either side: 150 ×
            // 2.75 = 412.5 and 150 × 3.25 = 487.5.
            Assert.Equal("Recommended:\nx3 (450 BPM)", getLabel("lblRecommended"));
            Assert.Equal("Alternate:\nx2.75 (412.5 BPM)\nx3.25 (487.5 BPM)", getLabel("lblAlternate"));

            enter("btnDesiredInput", "");
            tap("btnCalculate");
            Assert.Equal("Please Enter Desired BPM", getLabel("lblRecommended"));
            Assert.Equal("", getLabel("lblAlternate"));

            enter("btnDesiredInput", "450");
            tap("btnCalculate");
            enter("btnSongInput", "");
            tap("btnCalculate");
            Assert.Equal("Please Enter Song BPM", getLabel("lblRecommended"));
            Assert.Equal("", getLabel("lblAlternate"));
        }

        [Fact]
        public void calculateRemembersTheDesiredBpm()
        {
            start("320");
            enter("btnDesiredInput", "450");
            enter("btnSongInput", "150");
            tap("btnCalculate");
            // Rebuilt without start, so the desired BPM shown must be the one Calculate saved.
            page = new App().MainPage;
            Assert.Equal("450", getText("btnDesiredInput"));
        }

        /// <summary>
        /// Expected results per row: 800 × 0.25 = 200, with x0.5 as its only alternate; 776 / 100
        /// gives x8.0, with only x7.5 below it; 500 / 100 gives x5, with x4.5 and x5.5; 500 / 180 ≈
        /// 2.78 gives x2.75 (495), with x3 (540) and x2.5 (450).
        /// </summary>
        [Theory]
        [InlineData("300", "800", "x0.25 (200 BPM)", "x0.5 (400 BPM)")]
        [InlineData("776", "100", "x8.0 (800 BPM)", "x7.5 (750 BPM)")]
        [InlineData("500", "100", "x5 (500 BPM)", "x4.5 (450 BPM)\nx5.5 (550 BPM)")]
        [InlineData("500", "180", "x2.75 (495 BPM)", "x3 (540 BPM)\nx2.5 (450 BPM)")]
        public void speedModRules(string desired, string song, string recommended, string alternates)
        {
            start("320");
            enter("btnDesiredInput", desired);
            enter("btnSongInput", song);
            tap("btnCalculate");
            Assert.Equal("Recommended:\n" + recommended, getLabel("lblRecommended"));
            Assert.Equal("Alternate:\n" + alternates, getLabel("lblAlternate"));
        }
    }
}
