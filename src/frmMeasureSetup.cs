using System;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class frmMeasureSetup : Form
    {
        public frmMeasureSetup()
        {
            InitializeComponent();
        }       

        private void frmMeasureSetup_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Absolute difference |a - b|. The pulse-width routines use it to compare how far two
        /// samples lie from MidPtVal.
        /// </summary>
        public double dif (double a, double b)
        {
            if (a > b)
                return a - b;
            else
                return b - a;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Calculates minimum signal level
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="offset">Offset for the minimum signal level</param>
        /// <returns>Miminum signal level</returns>
        public double GetMin(double[] Buf, int start, int end, double offset)
        {
            double Min = Buf[start];
            int i;
            // A reversed range is collapsed onto start rather than swapped.
            if (start > end) end = start;
            for (i = start; i <= end; i++)
            {
                if (Buf[i] < Min)
                {   Min = Buf[i];
                    }
            }
            // The offset shifts only the reported value. The search runs on raw samples.
            return Min - offset;
        }
        /// <summary>
        /// Calculates maximin signal level
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="offset">Offset for the maximim signal level</param>
        /// <returns>Maximum signal level</returns>
        public double GetMax(double[] Buf, int start, int end, double offset)
        {
            double Max = Buf[start];
            int i;
            // A reversed range is collapsed onto start rather than swapped.
            if (start > end) end = start;
            for (i = start; i <= end; i++)
            {
                if (Buf[i] > Max)
                {
                    Max = Buf[i];
                }
            }
            return (Max - offset);
        }
        /// <summary>
        /// Calculates mean signal level
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="offset">Offset to use to calculate mean signal level</param>
        /// <returns>Mean signal level</returns>
        public double GetMeanV(double[] Buf, int start, int end, double offset)
        {
            const double x = 128;
            double Sum = 0;
            double Mean = x;
            int i;
            // A reversed range is collapsed onto start rather than swapped.
            if (start > end) end = start;
            for (i = start; i <= end; i++)    
            {
                Sum += Buf[i];             
            }
            if ((end - start) >= 0)
                Mean = Sum / ((end - start) + 1);
            return (Mean - offset);
        }
        /// <summary>
        /// Calculates RMS signal level
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="offset">Offset to use for mean signal level</param>
        /// <param name="Min">Minimum signal level</param>
        /// <param name="Max">Maximum signal level</param>
        /// <returns>RMS signal level</returns>
        public double GetACRMS(double[] Buf, int start, int end, double offset, double Min, double Max)
        {
            const double x = 128;
            double Sum = 0;
            double Sample=0;
            double RMS = x;
            double midpoint=0;
            int i;
            if (start > end) end = start;
            // Deviations are taken from halfway between Min and Max, e.g. Min 20 and Max 100 give
            // a midpoint of 60. When Min equals Max the midpoint is 0, so the result is the RMS of
            // the raw samples.
            if (Min != Max)
                midpoint = ((Max - Min) / 2) + Min;
            else
                midpoint = 0;
            // The range includes end, so Buf[end] must be a valid index.
            for (i = start; i <= end; i++)
            {
                Sample = Buf[i] - offset - midpoint;
                Sum += (Sample * Sample);
            }
            // Square root of the mean square over end - start + 1 samples, e.g. samples 20 and 100
            // around midpoint 60 deviate by 40 each, giving 40.
            if ((end - start) >= 0)
                RMS = (double)(Math.Sqrt((Sum / (end - start + 1))));
            return RMS;
        }
        /// <summary>
        /// Calculates fall time for source signal
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="LowPtVal">Low value to measure</param>
        /// <param name="HighPtVal">High value to measure</param>
        /// <param name="offset">Offset value. Can be 0.</param>
        /// <returns>Fall time in samples</returns>
        public int GetFallT(double[] Buf, int start, int end, double LowPtVal, double HighPtVal, double offset)
        {
            int i;
            double Sample = 0;
            double PreviousSample;
            double PreviousSampleFall = double.MaxValue;
            bool Midpass = false;
            int FallT = 0;
            int FallCnt = 0;
            int FallPos = 0;
            if (start > end) end = start;
            // PreviousSample equals Sample on the first pass, so a high crossing registers there
            // only when that sample equals HighPtVal.
            Sample = Buf[start] - offset;
            for (i = start; i <= end; i++)
            {
                // save current sample as previous sample for next iteration
                PreviousSample = Sample;
                // update current sample
                Sample = Buf[i] - offset;
                
                if (Sample <= HighPtVal && PreviousSample >= HighPtVal)  // going past the high point
                {
                    // A high crossing becomes the start of the fall only when its sample is no
                    // farther from HighPtVal than the stored crossing sample of the same fall.
                    // Before each fall none is stored.
                    if (Math.Abs(Sample - HighPtVal) <= Math.Abs(PreviousSampleFall - HighPtVal))
                    {
                        FallPos = i;
                        PreviousSampleFall = Sample;
                        Midpass = true;
                    }
                }
                else
                    if (Sample <= LowPtVal) // below the low point
                    {
                        // The low test runs only for samples that are not a high crossing, so one
                        // sample never both starts and ends a fall. Midpass makes each fall count
                        // once, and only after a high crossing.
                        if (Midpass == true)
                        {
                            Midpass = false;
                            PreviousSampleFall = double.MaxValue;
                            FallCnt++;
                            // Fall length in samples, from the stored high crossing to the first
                            // sample at or below LowPtVal, e.g. a crossing at 10 and a low at 14
                            // add 4.
                            FallT = FallT + i - FallPos;
                        }
                    }
            }
            if (FallCnt == 0) return 0;
            // Integer division truncates the average, so falls of 4 and 5 samples give 4.
            return (FallT / FallCnt);
        }
        /// <summary>
        /// Calculates rise time for source signal
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="LowPtVal">Low point value</param>
        /// <param name="HighPtVal">High point value</param>
        /// <param name="offset">Offset to use. Can be 0.</param>
        /// <returns>Rise time in samples</returns>
        public int GetRiseT(double[] Buf, int start, int end, double LowPtVal, double HighPtVal, double offset)
        {
            int i;
            double PreviousSample;
            double PreviousSampleRise = double.MaxValue;
            bool Midpass = false;
            double Sample1 = 0;
            int RiseT = 0;
            int RiseCnt = 0;
            int RisePos = 0;
            if (start > end) end = start;
            // PreviousSample equals Sample1 on the first pass, so a low crossing registers there
            // only when that sample equals LowPtVal.
            Sample1 = Buf[start] - offset;

            for (i = start; i < end; i++)
            {
                PreviousSample = Sample1;
                Sample1 = Buf[i] - offset;
                // The rise starts at a crossing up through LowPtVal and ends at the first later
                // sample at or above HighPtVal.
                if (Sample1 >= LowPtVal && PreviousSample <= LowPtVal)  //  going past the low point
                {
                    // A crossing replaces the stored start only when its sample is no farther from
                    // LowPtVal than the stored one of the same rise. Before each rise none is
                    // stored.
                    if (Math.Abs(Sample1 - LowPtVal) <= Math.Abs(PreviousSampleRise - LowPtVal))
                    {
                        RisePos = i;
                        PreviousSampleRise = Sample1;
                        Midpass = true;
                    }
                }
                else
                    if (Sample1 >= HighPtVal)    //  Sample is above the high point
                    {
                        if (Midpass == true)
                        {
                            Midpass = false;
                            PreviousSampleRise = double.MaxValue;
                            RiseCnt++;
                            RiseT = RiseT + i - RisePos;
                        }
                    }
            }
            // Returns 0 when no complete rise was seen.
            if (RiseCnt == 0 || RiseT == 0) return 0;
            // Integer division truncates the average, so rises of 4 and 5 samples give 4.
            return (RiseT / RiseCnt);
        }
        /// <summary>
        /// Calculates negative pulse width
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="MidPtVal">Mid point value to measure</param>
        /// <param name="SampleInterval">Sample interval if used for pretty printing</param>
        /// <param name="fStg">Receives the width as text in ns</param>
        /// <returns>Negative pulse width</returns>
        public double GetNegWidthT(double[] Buf, int start, int end, double MidPtVal, double SampleInterval, ref string fStg)
        {
            // A distance sentinel larger than any expected gap to MidPtVal, so the first crossing
            // of each pulse is always taken.
            const double Infinity = 5000000.0;
            int i;
            double Sample = 0;
            double PreviousSample;
            double PreviousSample1 = Infinity;
            double Sample2;
            bool Midpass = false;
            bool Finished = true;

            int IntT = 0;
            int IntCnt = 0;
            int Position = 0;

            if (start > end) end = start;
            // PreviousSample equals Sample on the first pass, so a crossing registers there only
            // when that sample equals MidPtVal.
            Sample = Buf[start];
            for (i = start; (i <= end) && (Finished != false); i++)
            {
                PreviousSample = Sample;
                Sample = Buf[i];

                // The width runs from an upward crossing of MidPtVal to the next sample at or
                // below MidPtVal.
                if (Sample >= MidPtVal && PreviousSample <= MidPtVal)   // going past midpoint
                {
                    if (dif(Sample, MidPtVal) <= dif(PreviousSample1, MidPtVal))
                    {
                        if (i > start)
                        {
                            // The start is whichever of the two samples around the crossing is
                            // nearer MidPtVal, and a tie goes to i. At start there is no earlier
                            // sample, so i is used.
                            if (dif(Buf[i], MidPtVal) > dif(Buf[i - 1], MidPtVal))
                            {
                                Position = i - 1;
                            }
                            else
                            {
                                Position = i;
                            }
                        }
                        else
                            Position = i;
                        PreviousSample1 = Sample;
                        Midpass = true;
                    }
                }
                else
                    if (Sample <= MidPtVal) //  Sample is below the mid point
                    {
                        if (Midpass == true)
                        {
                            Midpass = false;
                            // Resetting the sentinel lets the first crossing of the next pulse be
                            // taken.
                            PreviousSample1 = Infinity;
                            IntCnt++;
                            if (i > start)
                            {
                                // The end is chosen the same way. Taking Buf[i - 1] shortens the
                                // width by one, e.g. a start at 10 and an end found at 16 with
                                // Buf[15] nearer give 5 samples.
                                if (dif(Buf[i], MidPtVal) > dif(Buf[i - 1], MidPtVal))
                                {
                                    IntT += (i - Position - 1);
                                }
                                else
                                {
                                    IntT += (i - Position);
                                }
                            }
                            else
                            {
                                IntT += (i - Position);

                            }
                        }
                    }
            }


            // With no complete pulse, both the return value and the text are 0.
            if (IntCnt == 0)
            {
                Sample2 = 0;
                fStg = (Sample2 * SampleInterval).ToString() + "ns";
                return Sample2;
            }
            // Averaged as double, so widths of 5 and 6 samples give 5.5.
            Sample2 = (double)IntT / (double)IntCnt;
            // The text reads SampleInterval as ns, e.g. 5.5 samples at 4 give "22ns".
            fStg = (Sample2 * SampleInterval).ToString() + "ns";
            return Sample2;
        }
        /// <summary>
        /// Calculates positive pulse width
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="MidPtVal">Mid point value to measure</param>
        /// <param name="SampleInterval">Sample interval value for pretty printing</param>
        /// <param name="fStg">Receives the width as text in ns</param>
        /// <returns>Positive pulse width</returns>
        public double GetPosWidthT(double[] Buf, int start, int end, double MidPtVal, double SampleInterval, ref string fStg)
        {
            const double Infinity = 5000000.0;
            int i;
            double Sample = 0;
            double PreviousSample = 0;
            double Sample1 = Infinity;
            double Sample2 = 0;
            bool Midpass = false;
            bool Finished = true;

            int IntT = 0;
            int IntCnt = 0;
            int Position = 0;
            if (start > end) end = start;
            Sample = Buf[start];
            for (i = start; (i <= end) && (Finished != false); i++)
            {
                PreviousSample = Sample;
                Sample = Buf[i];
                // The width runs from a downward crossing of MidPtVal to the next sample at or
                // above it, with the same nearer-sample choice at both ends.
                if (Sample <= MidPtVal && PreviousSample >= MidPtVal) // going past midpoint
                {
                    if (dif(Sample, MidPtVal) <= dif(Sample1, MidPtVal))
                    {
                        if (i > start)
                        {
                            if (dif(Buf[i], MidPtVal) > dif(Buf[i - 1], MidPtVal))
                            {
                                Position = i - 1;
                            }
                            else
                            {
                                Position = i;
                            }
                        }
                        else
                            Position = i;
                        Sample1 = Sample;
                        Midpass = true;
                    }
                }
                else
                    if (Sample >= MidPtVal) //  Sample is above the mid point
                    {
                        if (Midpass == true)
                        {
                            Midpass = false;
                            // Resetting the sentinel lets the first crossing of the next pulse be
                            // taken.
                            Sample1 = Infinity;
                            IntCnt++;
                            if (i > start)
                            {
                                if (dif(Buf[i], MidPtVal) > dif(Buf[i - 1], MidPtVal))
                                {
                                    IntT += (i - Position - 1);
                                }
                                else
                                {
                                    IntT += (i - Position);
                                }
                            }
                            else
                            {
                                IntT += (i - Position);

                            }
                        }
                    }
            }
            if (IntCnt == 0)
            {
                Sample2 = 0;
                fStg = (Sample2 * SampleInterval).ToString()+"ns";
                return Sample2;
            }
            Sample2 = (double)IntT / (double)IntCnt;
            fStg = (Sample2 * SampleInterval).ToString() + "ns";
            return Sample2;
        }
        /// <summary>
        /// Calculates number of cycles, their period or frequency
        /// </summary>
        /// <param name="Buf">Source buffer</param>
        /// <param name="start">Start point. Index is in [0, length-1]</param>
        /// <param name="end">End point. Index is in [0, length-1]</param>
        /// <param name="MidPtVal">Mid point value</param>
        /// <param name="LowPtVal">Low point value</param>
        /// <param name="TopPtVal">Top point value</param>
        /// <param name="test">'P' for period, 'F' for frequency, 'C' for number of cycles</param>
        /// <param name="SampleInterval">Sample Interval value for pretty printing</param>
        /// <param name="ABufLen">Length of buffer</param>
        /// <param name="FirstPos">Index of first point</param>
        /// <param name="LastPos">Index of last point</param>
        /// <param name="fStg">Receives the result as text</param>
        /// <param name="offset">Offset to use. Can be 0.</param>
        /// <returns>Period in samples, frequency in Hz or number of cycles</returns>
        public double GetPeriodOrCycles(double[] Buf, int start, int end, double MidPtVal, double LowPtVal, double TopPtVal, char test, double SampleInterval, int ABufLen, ref int FirstPos, ref int LastPos, ref string fStg, double offset)
        {
            int i;
            int PrevPosition = -1;
            double Sample=0;
            double PreviousSample;
            bool MidA = false;
            bool MidD = false;
            bool TopD = false;
            int Diff=0;
            int pos = 0;
            double a=0;

            if (start > end) end = start;

            // Until crossings are found, these hold the range ends. With a single crossing,
            // LastPos stays at end.
            FirstPos = start;
            LastPos = end;
            PreviousSample = Buf[start] - offset;

            // A signal that starts above MidPtVal is timed at its downward midpoint crossings,
            // otherwise at its upward ones.
            if (PreviousSample > MidPtVal)
            {
                for (i = start; i < end; i++)
                {
                    PreviousSample = Sample;
                    Sample = Buf[i] - offset;
                    if ((MidA == false) || (TopD == true) || (MidD == true))
                    {
                        if ((Sample <= MidPtVal) && (TopD == true || PreviousSample > MidPtVal))
                        {
                            MidA = true;
                            if (i > start)
                            {
                                // The crossing position is whichever neighbouring sample is nearer
                                // MidPtVal, and a tie goes to i.
                                if (Math.Abs(Buf[i] - offset - MidPtVal) > Math.Abs(Buf[i - 1] - offset - MidPtVal))
                                {
                                    pos = i - 1;
                                }
                                else
                                {
                                    pos = i;
                                }
                            }
                            else
                                pos = i;

                            // The first counted crossing fixes FirstPos, and every later one moves
                            // LastPos.
                            if (PrevPosition < 0)
                                FirstPos = pos;
                            else
                                LastPos = pos;

                            // PrevPosition starts at -1, so after n counted crossings it holds n -
                            // 1, the whole cycles between FirstPos and LastPos.
                            PrevPosition++;
                            MidD = TopD = false;
                        }
                    }
                    else
                        if ((MidA == true) && (TopD == false))
                        {
                            // After a counted crossing, the next downward one counts only once the
                            // signal has fallen past TopPtVal from above, so noise near MidPtVal
                            // is not counted.
                            if ((Sample <= TopPtVal) && (PreviousSample > TopPtVal))
                            {
                                TopD = true;
                                MidD = false;
                            }
                        }
                        else
                            if ((MidA == true) && (MidD == false) && (Sample <= LowPtVal) && (PreviousSample > LowPtVal))
                            {
                                TopD = false;
                                MidD = true;
                            }
                }
            }
            else
            {
                for (i = start; i < end; i++)
                {
                    PreviousSample = Sample;
                    Sample = Buf[i] - offset;
                    if ((MidA == false) || (TopD == true) || (MidD == true))
                    {
                        if ((Sample > MidPtVal) && (MidD == true || PreviousSample <= MidPtVal))
                        {
                            MidA = true;
                            if (i > start)
                            {
                                if (Math.Abs(Buf[i] - offset - MidPtVal) > Math.Abs(Buf[i - 1] - offset - MidPtVal))
                                {
                                    pos = i - 1;
                                }
                                else
                                {
                                    pos = i;
                                }
                            }
                            else
                                pos = i;

                            if (PrevPosition < 0)
                                FirstPos = pos;
                            else
                                LastPos = pos;
                            MidD = TopD = false;
                            PrevPosition++;
                        }
                    }
                    else
                        if ((MidA == true) && (MidD == false))
                        {
                            // After a counted crossing, the next upward one counts only once the
                            // signal has risen past LowPtVal from below.
                            if ((Sample >= LowPtVal) && (PreviousSample < LowPtVal))
                            {
                                TopD = false;
                                MidD = true;
                            }
                        }
                        else
                            if ((MidA == true))
                            {
                                if ((TopD == true) && (Sample <= TopPtVal) && (PreviousSample > TopPtVal))
                                {
                                    TopD = true;
                                    MidD = false;
                                }
                            }
                }
            }
            Diff = LastPos - FirstPos;
            // With no crossing, the cycle count becomes 0, so every result below is 0.
            if (PrevPosition == -1)
                PrevPosition = 0;

            // Any other test value returns 0 and leaves fStg as passed in.
            switch (test)
            {
                case  'P':
                {
                    // Integer division truncates the period to whole samples, e.g. crossings at
                    // 10, 110 and 212 give Diff 202 over 2 cycles, 101 samples, shown as "404ns"
                    // at an interval of 4.
                    if ((PrevPosition == 0) || (Diff == 0))
                        a = 0;
                        else
                            a = Diff / PrevPosition;
                    fStg = ((a * SampleInterval)).ToString() + "ns";
                    break;
                }
                case 'F':
                {
                    // Cycles divided by the span in seconds, with SampleInterval in ns, e.g. 2
                    // cycles over Diff 200 at 4 ns span 800 ns, giving 2500000, shown as
                    // "2.500MHz".
                    if ((PrevPosition == 0) || (Diff == 0))
                        a = 0;
                    else
                        a = PrevPosition / ((double)((double)Diff * (double)SampleInterval / (1000000000)));

                    if (a < 1000)
                        fStg = (String.Format("{0:F3}", a))+"Hz";
                    else
                        if (a < 1000000)
                            fStg = (String.Format("{0:F3}", a / 1000))+"KHz";
                        else
                            if (a < 1000000000)
                                fStg = (String.Format("{0:F3}", a / 1000000))+"MHz";

                    break;
                }
                case 'C':
                {
                    // This counts whole cycles between the first and last counted crossing, not
                    // crossings.
                    a = PrevPosition;
                    fStg = a.ToString();
                    break;
                }
            }
            return a;
        }

        private void chkCurA_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkCurAB_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkCurB_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
