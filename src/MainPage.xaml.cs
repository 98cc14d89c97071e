/*
 * Implements a keypad screen for entering two BPM values: the song's BPM and the desired BPM.
 * Digit, clear and back buttons all edit whichever field the editingSong flag selects, and tapping
 * a field makes it the target. The calculate handler checks both fields, parses them and passes
 * them to SpeedModCalculator, which fills the two result labels. The desired value is saved in
 * Xamarin.Essentials preferences, so it is restored on the next launch.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace SpeedModCalculator
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Selects the field that keypad edits go to: true means the song field, false means the
        /// desired field. It starts true, so digits go to the song field until the desired field is
        /// tapped.
        /// </summary>
        bool editingSong = true;
        public MainPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);

            // Restores the last desired BPM saved by btnCalculate_Clicked, or "500" if none has
            // been saved.
            btnDesiredInput.Text = Xamarin.Essentials.Preferences.Get("desiredSaved", "500");

        }

        private void btnCalculate_Clicked(object sender, EventArgs e)
        {
            string desired = btnDesiredInput.Text;
            string song = btnSongInput.Text;

            // The value is saved before validation, so an empty desired field is also saved and
            // restored empty on the next launch.
            Xamarin.Essentials.Preferences.Set("desiredSaved", desired);


            // The desired field is checked first, so if both fields are empty only the desired-BPM
            // prompt is shown. Clearing lblAlternate removes a result left from an earlier
            // calculation.
            if (desired.Equals(""))
            {
                lblRecommended.Text = "Please Enter Desired BPM";
                lblAlternate.Text = "";
            }
            else if (song.Equals(""))
            {
                lblRecommended.Text = "Please Enter Song BPM";
                lblAlternate.Text = "";
            }
            else
            {
                // The keypad only appends digits, so the text usually holds just digits. A song
                // BPM of "0" passes the checks, and double division by zero gives infinity instead
                // of throwing.
                double desiredBPM = Double.Parse(desired);
                double songBPM =  Double.Parse(song);
                SpeedModCalculator calculator = new SpeedModCalculator(desiredBPM, songBPM);

                // The labels get their text from the calculator built from the two parsed values.
                lblRecommended.Text = calculator.getRecommended();
                lblAlternate.Text = calculator.getAlternate();
            }
        }

        /// <summary>
        /// Every digit handler follows this pattern: it appends its digit to the field chosen by
        /// editingSong.
        /// </summary>
        private void btnSeven_Clicked(object sender, EventArgs e)
        {
            if (editingSong){
                btnSongInput.Text = btnSongInput.Text + "7";
            }else{
                btnDesiredInput.Text = btnDesiredInput.Text + "7";
            }

        }

        private void btnEight_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "8";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "8";
            }
        }

        private void btnNine_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "9";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "9";
            }
        }

        private void btnFour_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "4";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "4";
            }
        }

        private void btnFive_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "5";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "5";
            }
        }

        private void btnSix_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "6";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "6";
            }
        }

        private void btnOne_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "1";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "1";
            }
        }

        private void btnTwo_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "2";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "2";
            }
        }

        private void btnThree_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "3";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "3";
            }
        }

        /// <summary>
        /// Clears only the active field and leaves the other field unchanged.
        /// </summary>
        private void btnClear_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = "";
            }
            else
            {
                btnDesiredInput.Text = "";
            }
        }

        private void btnZero_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                btnSongInput.Text = btnSongInput.Text + "0";
            }
            else
            {
                btnDesiredInput.Text = btnDesiredInput.Text + "0";
            }
        }

        private void btnBack_Clicked(object sender, EventArgs e)
        {
            if (editingSong)
            {
                // The length check keeps Substring from getting a length of -1, which would throw
                // on an empty field.
                if (btnSongInput.Text.Length != 0)
                {
                    btnSongInput.Text = btnSongInput.Text.Substring(0, btnSongInput.Text.Length - 1);
                }
            }
            else
            {
                if (btnDesiredInput.Text.Length != 0)
                {
                    btnDesiredInput.Text = btnDesiredInput.Text.Substring(0, btnDesiredInput.Text.Length - 1);
                }
            }
        }

        /// <summary>
        /// Tapping the song field clears it and makes it the keypad target. Setting the border
        /// colours marks this field as active and resets the other one.
        /// </summary>
        private void btnSongInput_Clicked(object sender, EventArgs e)
        {
            editingSong = true;
            btnSongInput.Text = "";
            btnSongInput.BorderColor = Color.FromHex("#39ff14");
            btnDesiredInput.BorderColor = Color.FromHex("#FFFFFF");
        }

        /// <summary>
        /// Mirrors btnSongInput_Clicked: the desired field is cleared, becomes the target and gets
        /// the highlight border.
        /// </summary>
        private void btnDesiredInput_Clicked(object sender, EventArgs e)
        {
            editingSong = false;
            btnDesiredInput.Text = "";
            btnDesiredInput.BorderColor = Color.FromHex("#39ff14");
            btnSongInput.BorderColor = Color.FromHex("#FFFFFF");
        }
    }
}
