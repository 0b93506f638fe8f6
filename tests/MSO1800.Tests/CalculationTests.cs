using System;
using MSO1800;
using Xunit;

namespace MSO1800.Tests
{
    // The maths the FFT view rests on.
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

        // The magnitude through the rectangular window is the amplitude in volts: 200 codes at 2 mV
        // per code is 0.4 V.
        [Fact]
        public void FftPutsTheSinePeakInItsBinForEveryWindowAndMode()
        {
            var data = Sine(64, 200);
            for (int window = 0; window <= 6; window++)
                foreach (int mode in new[] { 0, 4 })
                {
                    var re = Spectrum((ushort[])data.Clone(), window, mode);
                    Assert.Equal(64 + 1, PeakIndex(re));
                    if (window == 0 && mode == 4) Assert.Equal(0.4, re[65], 3);
                }
        }

        // In dB the DC bin is the linear DC bin in dB: the one-sided doubling is taken off as 6 dB.
        [Fact]
        public void FftDcBinInDbIsTheLinearDcBinInDb()
        {
            var data = Sine(64, 200);
            for (int i = 0; i < N; i++) data[i] += 100;
            double linear = Spectrum((ushort[])data.Clone(), 0, 4)[1];
            Assert.Equal(20 * Math.Log10(linear / 0.316), Spectrum(data, 0, 0)[1], 3);
        }

        [Fact]
        public void FftAverageIsTheRunningMeanOfTheCaptures()
        {
            var avg = new double[] { 4, 10 };
            new FFTCalc().CalcAVG(new double[] { 8, 2 }, avg, null, 3, 2);
            Assert.Equal(new double[] { 5, 8 }, avg);
        }
    }
}
