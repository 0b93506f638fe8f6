/*
 * Computes a windowed, scaled radix-2 FFT of one block of raw ADC samples. It then converts the
 * first half of the spectrum in place to dB, power-corrected dB, linear magnitude, raw complex or
 * imaginary-only output. FFTR2Dif first calls CalcAVG when averaging is on, then windows the
 * samples into FFTDataRe/FFTDataIm. It reorders them by bit reversal, runs the butterfly passes,
 * scales the bins and applies the FFTMode conversion. The transform itself uses indexes 1 through
 * FFTSamples of both arrays.
 */
using System;
namespace MSO1800
{
	public class FFTCalc
	{
		private const double pi = 3.141592653589793D;
		private const double pi2 = 6.283185307179586D;
		private const double pi4 = 12.566370614359172D;
		public FFTCalc()
		{
		}
		/// <summary>
		/// Keeps a running mean: with count n each bin becomes (old·n + new)/(n+1). For old 4, n 3
		/// and new 8 that is (12+8)/4 = 5. Indexes run from 0 to FFTSamples − 1, and FFTMemRe is
		/// not read.
		/// </summary>
		public void CalcAVG(double[] FFTDataRe, double[] FFTAvgRe, double[] FFTMemRe, int FFTAVGCaptureCount, int FFTSamples)
		{
			int a;
			for (a = 0; a < FFTSamples; a++)
				FFTAvgRe[a] = (FFTAvgRe[a] * (double)FFTAVGCaptureCount + FFTDataRe[a]) / (double)(FFTAVGCaptureCount + 1);
		}
		public void CalcDif(double[] FFTAvgRe, double[] FFTMemRe)
		{
		}
		/// <summary>
		/// Assumes FFTSamples is a power of two, since the bit reversal halves it and the butterfly
		/// stages double up to it. Results replace FFTDataRe/FFTDataIm, and only bins 1 through
		/// (FFTSamples + 4) / 2 are scaled and converted, e.g. 514 bins for 1024 samples.
		/// </summary>
		public void FFTR2Dif(ushort[] AnalogData, double[] FFTDataRe, double[] FFTDataIm, double[] FFTAvgRe, double[] FFTMemRe, bool FFTDCSuppression, ushort OffsetVG, int FFTwindow, int FFTSamples, double vBit, double vDiv, ref double FFTDCComp, int FFTMode, double sampleInterval, int FFTAVGCaptureCount, bool FFTAvgStat)
		{
			int FFTBrowser;
			// The average is updated from whatever FFTDataRe holds on entry, which is the result
			// of the previous call, before this call overwrites it.
			if (FFTAvgStat)
			{
				CalcAVG(FFTDataRe, FFTAvgRe, FFTMemRe, FFTAVGCaptureCount, FFTSamples);
			}
			double coeff = 1D, pwrCorrect = 1D, winFactor = 1D;
			ushort offset = 0;
			double sampleInterv = 0.0D;
			offset = OffsetVG;
			int a = FFTSamples;
			// A zero first sample is replaced by the second one, and this writes into the caller's
			// AnalogData buffer.
			if (AnalogData[0] == 0)
				AnalogData[0] = AnalogData[1];
			int LengthTwo = 0;
			int LengthOne = 0, i = 0, j;
			double c, s;
			double Temp1, Temp2, sn, sm;
			long k, halffftsize, m;
			double corFact;
			// Each case stores (offset − sample) times the window weight at index i + 1. It sets
			// coeff for amplitude scaling and winFactor for the mode 1 power correction. An
			// FFTwindow outside 0–6 writes no samples, so the transform runs on whatever the
			// arrays already hold.
			switch (FFTwindow)
			{
				case 0:
				{
					coeff = 1D;
					winFactor = 1D;
					for (i = 0; i < a; i++)
					{
						FFTDataRe[i + 1] = (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
				case 1:
				{
					coeff = 1.1111111111111112D;
					winFactor = 1D;
					// Only the first and last tenth are tapered with 0.5 − 0.5·cos(10πi/N). The
					// weight reaches 1 at i = 0.1N (cos π = −1) and again at 0.9N (cos 9π), so the
					// tapers join the flat middle, then it falls toward 0 as i nears N.
					for (i = 0; i < 0.1 * (double)a; i++)
					{
						FFTDataRe[i + 1] = (0.5D + -0.5D * Math.Cos(31.41592653589793D * i / (double)FFTSamples) + 0D) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					for (i = (int)(0.1 * (double)a); i < (int)(0.9 * (double)a); i++)
					{
						FFTDataRe[i + 1] = (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					for (i = (int)(0.9 * (double)a); i < a; i++)
					{
						FFTDataRe[i + 1] = (0.5D + -0.5D * Math.Cos(31.41592653589793D * i / (double)FFTSamples) + 0D) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
				case 2:
				{
					coeff = 2D;
					winFactor = 1.35D;
					// Triangular weight: 2i/N rising to 1 at N/2, then 2 − 2i/N falling toward 0
					// at N.
					for (i = 0; i < a / 2; i++)
					{
						FFTDataRe[i + 1] = 2D * (double)i / (double)FFTSamples * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					for (i = a / 2; i < a; i++)
					{
						FFTDataRe[i + 1] = (-2D * (double)i / (double)FFTSamples + 2D) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
				case 4:
				{
					coeff = 2D;
					winFactor = 1.5D;
					for (i = 0; i < a; i++)
					{
						FFTDataRe[i + 1] = (0.5D + -0.5D * Math.Cos(6.283185307179586D * (double)i / (double)FFTSamples)) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
				case 3:
				{
					coeff = 1.8518518518518516D;
					winFactor = 1.36D;
					for (i = 0; i < a; i++)
					{
						FFTDataRe[i + 1] = (0.53836D + -0.46164D * Math.Cos(6.283185307179586D * (double)i / (double)FFTSamples) + 0D) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
				case 5:
				{
					coeff = 3.516513906D;
					winFactor = 2.96D;
					for (i = 0; i < a; i++)
					{
						FFTDataRe[i + 1] = (0.281D + -0.521D * Math.Cos(6.283185307179586D * (double)i / (double)FFTSamples) + 0.198D * Math.Cos(12.566370614359172D * (double)i / (double)FFTSamples)) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
				case 6:
				{
					coeff = 2.380952380952381D;
					winFactor = 1.71D;
					for (i = 0; i < a; i++)
					{
						FFTDataRe[i + 1] = (0.426590714D + -0.496560619D * Math.Cos(6.283185307179586D * (double)i / (double)FFTSamples) + 0.076848667D * Math.Cos(12.566370614359172D * (double)i / (double)FFTSamples)) * (double)(offset - AnalogData[i]);
						FFTDataIm[i + 1] = 0D;
					}
					break;
				}
			}
			for (i = a; i < FFTSamples; i++)
				FFTDataRe[i + 1] = FFTDataIm[i + 1] = 0D;

			a = FFTSamples;
			LengthOne = 1;
			LengthTwo = 0;
			i = 0;
			// halffftsize holds the bit-reversed 1-based partner of k, starting at N/2 + 1 as the
			// partner of 2. Swapping only when k is smaller handles each pair once. The inner loop
			// clears high set bits and adds the first clear one, a reversed increment; for N = 8
			// the swaps are 2↔5 and 4↔7.
			halffftsize = a / 2 + 1;
			for (k = 2L; k < (long)a; k++)
			{
				if (k < halffftsize)
				{
					Temp1 = FFTDataRe[k];
					Temp2 = FFTDataIm[k];
					FFTDataRe[k] = FFTDataRe[halffftsize];
					FFTDataIm[k] = FFTDataIm[halffftsize];
					FFTDataRe[halffftsize] = Temp1;
					FFTDataIm[halffftsize] = Temp2;
				}
				for (m = (long)(a / 2); m < halffftsize; m /= 2L)
					halffftsize -= m;
				halffftsize += m;
			}
			while (LengthOne < a)
			{
				LengthTwo = LengthOne;
				LengthOne *= 2;
				// c and s are the cosine and negated sine of π/LengthTwo, and the negative sine
				// gives the forward direction. sm and sn carry the current twiddle factor, rotated
				// by this angle after each FFTBrowser pass instead of calling Cos and Sin per
				// butterfly.
				c = Math.Cos(3.141592653589793D / (double)LengthTwo);
				s = -Math.Sin(3.141592653589793D / (double)LengthTwo);
				sm = 1D;
				sn = 0D;
				for (FFTBrowser = 1; FFTBrowser <= LengthTwo; FFTBrowser++)
				{
					j = FFTBrowser;
					// Each butterfly multiplies the element LengthTwo ahead by the twiddle and
					// stores difference and sum. Index i reaches at most FFTSamples.
					while (j <= a)
					{
						i = j + LengthTwo;
						Temp1 = FFTDataRe[i] * sm - FFTDataIm[i] * sn;
						Temp2 = FFTDataRe[i] * sn + FFTDataIm[i] * sm;
						FFTDataRe[i] = FFTDataRe[j] - Temp1;
						FFTDataIm[i] = FFTDataIm[j] - Temp2;
						FFTDataRe[j] = FFTDataRe[j] + Temp1;
						FFTDataIm[j] = FFTDataIm[j] + Temp2;
						j += LengthOne;
					}
					Temp1 = sm;
					sm = sm * c - sn * s;
					sn = Temp1 * s + sn * c;
				}
			}

			// Bins are divided by N and multiplied by vBit/1000, the window coeff and 2 for a
			// one-sided spectrum. With coeff 1 and vBit 1000, a cosine of amplitude A in counts
			// gives A in its bin.
			corFact = vBit / 1000D * coeff * 2D;
			for (i = 1; i <= (FFTSamples + 4) / 2; i++)
			{
				FFTDataRe[i] = FFTDataRe[i] / (double)FFTSamples * corFact;
				FFTDataIm[i] = FFTDataIm[i] / (double)FFTSamples * corFact;
			}
			// FFTDCComp receives the scaled real DC bin before any mode conversion.
			FFTDCComp = FFTDataRe[1];
			switch (FFTMode)
			{
				case 0:
				{
					// Magnitude in dB relative to 0.316; zero-magnitude bins stay 0 instead of
					// taking the log of zero.
					for (i = 0; i < (FFTSamples + 4) / 2; i++)
					{
						Temp1 = Math.Pow(FFTDataRe[i + 1], 2D) + Math.Pow(FFTDataIm[i + 1], 2D);
						if (Temp1 > 0D)
						{
							Temp1 = Math.Sqrt(Temp1);
							FFTDataRe[i + 1] = 20D * Math.Log10(Temp1 / 0.316D);
						}
					}
					// The DC bin is lowered by a factor of two (6 dB) to undo the one-sided doubling
					// applied above.
					if (FFTDCComp != 0D || FFTDataIm[1] != 0D)
						FFTDataRe[1] -= 20D * Math.Log10(2D);
					break;
				}
				case 1:
				{
					// The interval is rescaled by size: 200 becomes 200 000 000 and 5000 becomes 5
					// 000 000, while 1 000 000 or more is kept. pwrCorrect,
					// 10·log10(interval/N·winFactor), is subtracted from each dB bin; for 1 000
					// 000, N 1000 and winFactor 1 that is 30 dB.
					sampleInterv = (double)sampleInterval;
					if (sampleInterv < 1000D)
						sampleInterv *= 1000000D;
					else if (sampleInterv < 1000000D)
						sampleInterv *= 1000D;
					pwrCorrect = 10D * Math.Log10(sampleInterv / (double)FFTSamples * winFactor);
					for (i = 0; i < (FFTSamples + 4) / 2; i++)
					{
						Temp1 = Math.Pow(FFTDataRe[i + 1], 2D) + Math.Pow(FFTDataIm[i + 1], 2D);
						if (Temp1 > 0D)
						{
							FFTDataRe[i + 1] = Math.Sqrt(Temp1);
							FFTDataRe[i + 1] = 20D * Math.Log10(FFTDataRe[i + 1] / 0.316D) - pwrCorrect;
						}
					}
					if (FFTDCComp != 0D || FFTDataIm[1] != 0D)
						FFTDataRe[1] -= 20D * Math.Log10(2D);
					break;
				}
				case 2:
				{
					// Mode 2 leaves the scaled complex bins as they are.
					break;
				}
				case 3:
				{
					// Mode 3 copies the imaginary part of each bin into FFTDataRe.
					for (i = 0; i < (FFTSamples + 4) / 2; i++)
					{
						FFTDataRe[i + 1] = FFTDataIm[i + 1];
					}
					break;
				}
				default:
				{
					// Any other mode gives linear magnitude, with the DC bin halved to undo the
					// one-sided doubling.
					for (i = 0; i < (FFTSamples + 4) / 2; i++)
					{
						Temp1 = Math.Pow(FFTDataRe[i + 1], 2D) + Math.Pow(FFTDataIm[i + 1], 2D);
						if (Temp1 > 0D)
						{
							FFTDataRe[i + 1] = Math.Sqrt(Temp1);
						}
					}
					if (FFTDataRe[1] > 0D)
						FFTDataRe[1] = FFTDataRe[1] / 2D;
					break;
				}
			}
		}
	}
}
