/*
 * Picks a speed multiplier from a fixed ladder of steps from 0.25 to 8.0 so that the song BPM
 * times the multiplier lands near a desired BPM, and formats the choices as display text. The
 * constructor or setters store the two BPM values, and both formatting methods recompute the ratio
 * desired/song on each call. getRecommended rounds that ratio to the nearest step, and
 * getAlternate reports the steps on either side of that choice.
 */
namespace SpeedModCalculator
{
    partial class SpeedModCalculator
    {
        double desiredBPM;
        double songBPM;

        public SpeedModCalculator(double desiredBPM, double songBPM)
        {
            this.desiredBPM = desiredBPM;
            this.songBPM = songBPM;
        }

        public double getDesiredBPM()
        {
            return desiredBPM;
        }

        public void setDesiredBPM(double desiredBPM)
        {
            this.desiredBPM = desiredBPM;
        }

        public double getSongBPM()
        {
            return songBPM;
        }

        public void setSongBPM(double songBPM)
        {
            this.songBPM = songBPM;
        }

        public string getRecommended()
        {
            double multiplier = desiredBPM / songBPM;
            string rec = "";
            // Each bound is the midpoint between two neighbouring multipliers, so upperBounds[i]
            // separates multipliers[i+1] from multipliers[i+2]; for example, 1.375 lies between
            // 1.25 and 1.5.
            double[] upperBounds = { 0.625, 0.875, 1.125, 1.375, 1.625, 1.875, 2.125, 2.375, 2.625, 2.875, 3.125, 3.375, 3.625, 3.875, 4.25, 4.75, 5.25, 5.75, 6.25, 6.75, 7.25, 7.75 };
            double[] multipliers = { 0.25, 0.5, 0.75, 1.0, 1.25, 1.5, 1.75, 2.0, 2.25, 2.5, 2.75, 3.0, 3.25, 3.5, 3.75, 4.0, 4.5, 5.0, 5.5, 6.0, 6.5, 7.0, 7.5, 8.0 };
            if(multiplier <= 0.375)
            {
                rec = "Recommended:\nx0.25 (" + (0.25 * songBPM).ToString() + " BPM)";
                return rec;
            }
            else if(multiplier <= upperBounds[upperBounds.Length - 1])
            {
                for(int i = 0; i < upperBounds.Length; i++)
                {
                    if(multiplier <= upperBounds[i])
                    {
                        // The first bound at or above the ratio picks the nearest step: song 120
                        // and desired 144 give 1.2, which first fits 1.375 at i=3, so the result
                        // is x1.25 (150 BPM).
                        rec = "Recommended:\nx" + multipliers[i + 1].ToString() + " (" + (multipliers[i + 1] * songBPM).ToString() + " BPM)";
                        return rec;
                    }
                }
            }
            else
            {
                // Ratios above 7.75 are clamped to x8.0; a positive desiredBPM with songBPM zero
                // gives Infinity and also lands here.
                rec = "Recommended:\nx8.0 (" + (8.0 * songBPM).ToString() + " BPM)";
                return rec;
            }
            return rec;
        }

        public string getAlternate()
        {
            double multiplier = desiredBPM / songBPM;
            string alt = "";
            double[] upperBounds = { 0.625, 0.875, 1.125, 1.375, 1.625, 1.875, 2.125, 2.375, 2.625, 2.875, 3.125, 3.375, 3.625, 3.875, 4.25, 4.75, 5.25, 5.75, 6.25, 6.75, 7.25, 7.75 };
            double[] multipliers = { 0.25, 0.5, 0.75, 1.0, 1.25, 1.5, 1.75, 2.0, 2.25, 2.5, 2.75, 3.0, 3.25, 3.5, 3.75, 4.0, 4.5, 5.0, 5.5, 6.0, 6.5, 7.0, 7.5, 8.0 };
            if (multiplier <= 0.375)
            {
                // At this ratio the recommendation is already the lowest step, x0.25, so only the
                // step above it is offered.
                alt = "Alternate:\nx0.5 (" + (0.5 * songBPM).ToString() + " BPM)";
                return alt;
            }
            else if (multiplier <= upperBounds[upperBounds.Length - 1])
            {
                for (int i = 0; i < upperBounds.Length; i++)
                {
                    if (multiplier <= upperBounds[i])
                    {
                        // The neighbour step closer to desiredBPM is listed first, and on a tie
                        // the lower one leads: song 150 and desired 300 give x1.75 (262.5) and
                        // x2.25 (337.5), both 37.5 away, so x1.75 comes first.
                        if (songBPM * multipliers[i + 2] - desiredBPM < desiredBPM - songBPM * multipliers[i])
                        {
                            alt = "Alternate:\nx" + multipliers[i + 2].ToString() + " (" + (multipliers[i + 2] * songBPM).ToString() + " BPM)" + "\nx" + multipliers[i].ToString() + " (" + (multipliers[i] * songBPM).ToString() + " BPM)";
                        }
                        else
                        {
                            alt = "Alternate:\nx" + multipliers[i].ToString() + " (" + (multipliers[i] * songBPM).ToString() + " BPM)" + "\nx" + multipliers[i + 2].ToString() + " (" + (multipliers[i + 2] * songBPM).ToString() + " BPM)";
                        }
                        return alt;
                    }
                }
            }
            else
            {
                // The recommendation here is x8.0, the top step, so only the step below it is
                // offered.
                alt = "Alternate:\nx7.5 (" + (7.5 * songBPM).ToString() + " BPM)";
                return alt;
            }
            return alt;
        }
    }
}
