/*
 * Turns a desired BPM and a song BPM into a percentage speed mod and the BPM that mod produces,
 * both rounded to one decimal.
 */
using System;

namespace SpeedModCalculator
{
    partial class SpeedModCalculator
    {
        string recommended;
        string alternate;

        public SpeedModCalculator()
        {

        }

        public void setDesired(double des)
        {
            desiredBPM = des;
        }

        public void setSong(double song)
        {
            songBPM = song;
        }

        public void setInfo(double des, double song)
        {
            desiredBPM = des;
            songBPM = song;
        }

        public double calcRecommended(double des, double song)
        {
            // For example, des 500 and song 180 give 277.77…, which rounds to 277.8.
            double speedMod = (des/song)*100;
            return Math.Round(speedMod, 1);
        }

        public double calcAlternate(double recommended, double song)
        {
            // Applies the rounded mod back to the song. For example, 180 × 2.778 = 500.04, which
            // rounds to 500.0.
            double alts = (song * (recommended*0.01));
            return Math.Round(alts, 1);
        }

        public void displayResults()
        {
            recommended = calcRecommended(desiredBPM, songBPM).ToString();
            // The rounded string is parsed back, so the alternate value is computed from the
            // displayed mod rather than the unrounded one.
            alternate = calcAlternate(Convert.ToDouble(recommended), songBPM).ToString();
        }

        
    }
}
