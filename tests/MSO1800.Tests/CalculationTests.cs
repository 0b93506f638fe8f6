using System;
using MSO1800;
using Xunit;

namespace MSO1800.Tests
{
    // The maths the FFT view and the measurement readouts rest on.
    public class CalculationTests
    {
        const int N = 1024;

        static ushort[] Sine(int bin, double amplitudeCodes)
        {
            var data = new ushort[N + 1];
            for (int i = 0; i < N; i++)
                data[i] = (ushort)Math.Round(512 - amplitudeCodes * Math.Sin(2 * Math.PI * bin * i / N));
            return data;
        }

        static double[] Spectrum(ushort[] data, int window, int mode)
        {
            var re = new double[N + 2];
            var im = new double[N + 2];
            double dc = 0;
            new FFTCalc().FFTR2Dif(data, re, im, new double[N + 2], new double[N + 2], false, 512, window, N, 2.0, 500, ref dc, mode, 1000, 0, false);
            return re;
        }

        static int PeakIndex(double[] re)
        {
            int peak = 2;
            for (int i = 2; i <= N / 2; i++)
                if (re[i] > re[peak]) peak = i;
            return peak;
        }

        [Fact]
        public void FftPutsTheSinePeakInItsBinForEveryWindowAndMode()
        {
            var data = Sine(64, 200);
            for (int window = 0; window <= 6; window++)
                foreach (int mode in new[] { 0, 4 })
                    Assert.Equal(64 + 1, PeakIndex(Spectrum((ushort[])data.Clone(), window, mode)));
        }

        [Fact]
        public void FftMagnitudeOfRectangularWindowIsTheAmplitudeInVolts()
        {
            // 200 codes at 2 mV per code is 0.4 V.
            var re = Spectrum(Sine(64, 200), 0, 4);
            Assert.Equal(0.4, re[65], 3);
        }

        [Fact]
        public void FftAverageIsTheRunningMeanOfTheCaptures()
        {
            var avg = new double[] { 4, 10 };
            new FFTCalc().CalcAVG(new double[] { 8, 2 }, avg, null, 3, 2);
            Assert.Equal(new double[] { 5, 8 }, avg);
        }

        static double[] Trapezoid()
        {
            // Period 100: rises 0..1000 over samples 0..10, high to 30, falls to 40, low to 100.
            var buf = new double[1024];
            for (int i = 0; i < buf.Length; i++)
            {
                int p = i % 100;
                buf[i] = p < 10 ? p * 100 : p < 30 ? 1000 : p < 40 ? 1000 - (p - 30) * 100 : 0;
            }
            return buf;
        }

        [Fact]
        public void MeasurementsOfAKnownWaveform()
        {
            var m = new frmMeasureSetup();
            var buf = Trapezoid();
            Assert.Equal(0, m.GetMin(buf, 0, 1000, 0));
            Assert.Equal(1000, m.GetMax(buf, 0, 1000, 0));
            Assert.Equal(900, m.GetMax(buf, 0, 1000, 100));
            Assert.Equal(8, m.GetRiseT(buf, 0, 999, 100, 900, 0));
            Assert.Equal(8, m.GetFallT(buf, 0, 999, 100, 900, 0));
            // A square wave of 0 and 1000 deviates 500 from its midpoint everywhere.
            var square = new double[1000];
            for (int i = 0; i < square.Length; i++) square[i] = (i / 50) % 2 == 0 ? 0 : 1000;
            Assert.Equal(500, m.GetACRMS(square, 0, 999, 0, 0, 1000), 6);
            int first = 0, last = 0;
            string text = "";
            double period = m.GetPeriodOrCycles(buf, 0, 1000, 500, 200, 800, 'P', 1000, 1000, ref first, ref last, ref text, 0);
            Assert.Equal(100, period, 6);
        }
    }
}
