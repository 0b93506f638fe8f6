/*
 * Draws the spectrum (FFT) view of the oscilloscope form and handles the run/stop button.
 * DisplayFFT works out the frequency step per bin and the vertical scale, draws the grid, then the
 * text readouts, then plots each enabled trace for every channel through DisplayFFTBody. All of
 * these read shared state in Hardware.vars.DSOD[ActiveMSO] and Disp, such as cursor positions,
 * scroll offsets and the text font. The readout pass clamps the cursor positions before the plot
 * pass draws the cursors. GoCap_Click toggles Hardware.vars.GoStat and then either calls
 * Hardware's start and stop routines or runs timer1 itself, and GoCapButtonSetup makes the button
 * show the new GoStat.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MSO1800
{
  public partial class frmDSO : Form
  {
    #region Display Methods



    #region Display FFT

    /// <summary>
    /// Writes the legend and cursor readouts down the left margin, one text row per Line step, and
    /// returns the next free row through Line. It has three blocks: a label for each enabled trace,
    /// then cursor A's frequency and one value per enabled trace, then the same for cursor B.
    /// Values are read in the same trace order as the labels, so the n-th value under a cursor
    /// matches the n-th label. A row is drawn only if it ends above hScrollBar1.Top. Rows that
    /// don't fit are skipped rather than wrapped.
    /// </summary>
    public void DisplayFFTMeasurements(Graphics ggg, int dispLeft, int dispTop, int GridLeft, int GridHeight, ref int Line, double HorzZoom, int ScrollPos, ref double vdivStgMult, string vdivUnits, ref double vdiv, double deltaF, Pen hGridPen, Pen vGridPen, double fact)
    {
      // Row y positions are baseLine + Line * font height. DisplayFFT passes Line as 0, so
      // baseLine equals dispTop and row n sits at dispTop + n * height.
      int baseLine = dispTop + (Line * Disp.FontText.Height);
      string s = "";
      string s1 = "";
      // The buffers are read at CurAPos + 1 and CurBPos + 1. Capping the positions at 511 keeps
      // those reads at index 512 or below. The scrollbar value is set as well so the control
      // matches the clamped position.
      if (Disp.CurAPos >= 512) { sbTimeCurA.Value = Disp.CurAPos = 511; }
      if (Disp.CurBPos >= 512) { sbTimeCurB.Value = Disp.CurBPos = 511; }
      CalcFreqString(Disp.CurAPos, deltaF, ref s1, ref s);
      // The label fit tests use the fixed baseLine rather than the current Line. Labels therefore
      // keep being drawn for as long as the first row clears the scrollbar.
      if ((Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[0]) && ((baseLine + Disp.FontText.Height) < hScrollBar1.Top))
      {
        // With one channel the label has no A1 suffix, because there is no second channel to tell
        // it apart from.
        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh < 2)
        {
          ggg.DrawString("FFT", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        }
        else
        {
          ggg.DrawString("FFT A1", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        }

        Line++;
      }
      if ((Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[1]) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && ((baseLine + Disp.FontText.Height) < hScrollBar1.Top))
      {
        ggg.DrawString("FFT A2", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if ((Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[0]) && ((baseLine + Disp.FontText.Height) < hScrollBar1.Top))
      {
        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh < 2)
        {
          ggg.DrawString("FFTAvg", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        }
        else
        {
          ggg.DrawString("FFTAvg A1", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        }
        Line++;
      }
      if ((Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[1]) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && ((baseLine + Disp.FontText.Height) < hScrollBar1.Top))
      {
        ggg.DrawString("FFTAvg A2", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if ((Hardware.vars.DSOD[ActiveMSO].FFTDispMem[0]) && ((baseLine + Disp.FontText.Height) < hScrollBar1.Top))
      {
        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh < 2)
        {
          ggg.DrawString("FFTMem", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        }
        else
        {
          ggg.DrawString("FFTMem A1", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        }
        Line++;
      }
      if ((Hardware.vars.DSOD[ActiveMSO].FFTDispMem[1]) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && ((baseLine + Disp.FontText.Height) < hScrollBar1.Top))
      {
        ggg.DrawString("FFTMem A2", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (Hardware.vars.DSOD[ActiveMSO].FFTMath[0] == 1)
      {
        if ((baseLine + Disp.FontText.Height) < hScrollBar1.Top)
        {
          if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh < 2)
          {
            ggg.DrawString("FFTMath", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
          }
          Line++;
        }
      }
      else if (Hardware.vars.DSOD[ActiveMSO].FFTMath[0] == 2)
      {
        if ((baseLine + Disp.FontText.Height) < hScrollBar1.Top)
        {
          if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh < 2)
          {
            ggg.DrawString("FFTMath", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
          }
          else
          {
            ggg.DrawString("FFTMath A1", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
          }

          Line++;
        }
      }
      if ((Hardware.vars.DSOD[ActiveMSO].FFTMath[1] == 1) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1))
      {
        if ((baseLine + Disp.FontText.Height) < hScrollBar1.Top)
        {
          ggg.DrawString("FFTMath A2", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
          Line++;
        }
      }
      else if ((Hardware.vars.DSOD[ActiveMSO].FFTMath[1] == 2) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1))
      {
        if ((baseLine + Disp.FontText.Height) < hScrollBar1.Top)
        {
          ggg.DrawString("FFTMath A2", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));

          Line++;
        }
      }
      // Leaves one blank row between the legend and the cursor A block.
      Line++;

      // Needs room for two rows, the "A" label and the frequency text under it. Only the first of
      // its two rows advances Line inside the block.
      if ((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top)
      {
        ggg.DrawString("A", Disp.FontText, Setup.GetBrush(0, 0, (int)frmSetup.ColorListDef.CurA), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
        ggg.DrawString(s1 + s, Disp.FontText, Setup.GetBrush(0, 0, (int)frmSetup.ColorListDef.CurA), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
      }
      // Steps past the frequency row. This runs even when the A block was skipped, so the
      // following values keep their place.
      Line++;
      // Each value is the bin at CurAPos + 1, which matches DisplayFFTBody plotting screen point n
      // from bin ScrollPos + 1 + n.
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[0]))
      {
        // The raw buffer value is scaled by vdivStgMult from CalcFFTFact and then formatted with
        // vdivUnits. For example, a multiplier of 1000 shows 0.0025 as 2.5 in the chosen unit.
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTDataRe[0][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && (Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[1]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTDataRe[1][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[0]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[0][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && (Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[1]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[1][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].FFTDispMem[0]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMemRe[0][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && (Hardware.vars.DSOD[ActiveMSO].FFTDispMem[1]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMemRe[1][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      // FFTMathBuf is refilled in DisplayFFT only after this method returns. The math values shown
      // here therefore come from the buffer left by the previous repaint.
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && ((Hardware.vars.DSOD[ActiveMSO].FFTMath[0] == 1) || (Hardware.vars.DSOD[ActiveMSO].FFTMath[0] == 2)))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[0][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && ((Hardware.vars.DSOD[ActiveMSO].FFTMath[1] == 1) || (Hardware.vars.DSOD[ActiveMSO].FFTMath[1] == 2)))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[1][Disp.CurAPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }

      Line++;
      // Reuses s1 and s for cursor B's frequency, replacing cursor A's text, which has already
      // been drawn.
      CalcFreqString(Disp.CurBPos, deltaF, ref s1, ref s);
      // Unlike the A block, this block moves Line past both of its rows itself. Nothing is added
      // after it.
      if ((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top)
      {
        ggg.DrawString("B", Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.CurB), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
        ggg.DrawString(s1 + s, Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.CurB), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[0]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTDataRe[0][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && (Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[1]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTDataRe[1][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFT2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[0]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[0][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && (Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[1]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[1][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].FFTDispMem[0]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMemRe[0][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && (Hardware.vars.DSOD[ActiveMSO].FFTDispMem[1]))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMemRe[1][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }

      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && ((Hardware.vars.DSOD[ActiveMSO].FFTMath[0] == 1) || (Hardware.vars.DSOD[ActiveMSO].FFTMath[0] == 2)))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[0][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      if (((baseLine + ((Line + 1) * Disp.FontText.Height)) < hScrollBar1.Top) && (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1) && ((Hardware.vars.DSOD[ActiveMSO].FFTMath[1] == 1) || (Hardware.vars.DSOD[ActiveMSO].FFTMath[1] == 2)))
      {
        ggg.DrawString(FmtFFTNumStg(Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[1][Disp.CurBPos + 1] * vdivStgMult, vdivUnits, 3), Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath2), dispLeft - Disp.MarginLeft, baseLine + (Line * Disp.FontText.Height));
        Line++;
      }
      Line++;
    }

    /// <summary>
    /// Paints the whole FFT view. It computes deltaF and the vertical extent, sets the units and
    /// scale through CalcFFTFact, then draws the grid, the readouts and the traces, in that order.
    /// For each channel up to NumDSOCh it plots the live FFT, the average and the memory buffers
    /// when they are enabled. When math mode is on, it first fills FFTMathBuf as a difference of
    /// the average and memory buffers, then plots it.
    /// </summary>
    public void DisplayFFT(Graphics ggg, int dispLeft, int dispTop, int Width, int Height, double HorzZoom, int ScrollPos, Pen hGridPen, Pen vGridPen, Brush TextBrush)
    {
      // X Axis
      int i;
      double deltaF = 0;
      // deltaT is 1e3 divided by the effective sample interval, which is sampleInterval /
      // RisFactor. deltaF spreads that over FFTSamples bins. For example, an interval of 10 with
      // RisFactor 1 gives deltaT 100, and with 1024 samples deltaF is about 0.0977 per bin.
      double deltaT = 1e3 / ((double)Hardware.vars.sampleInterval / (double)Hardware.vars.RisFactor);
      deltaF = deltaT / (double)Hardware.vars.DSOD[ActiveMSO].FFTSamples;
      int FFTDispLeft = dispLeft + Disp.MarginLeftFFT;
      // Despite its name, this is the plot's vertical extent in pixels. It is the panel height
      // minus one text row and a 5-pixel gap, and it is passed on as the grid and plot height.
      int FFTDispRight = Height - Disp.FontText.Height - 5;
      int divCount = 50;
      // One graticule division is 50 pixels. For a height of 1000 and a 15-pixel font, 980 / 50
      // gives 19 divisions, which is capped at 17, and the extent becomes 17 * 50 = 850. At a
      // height of 600 with a 13-pixel font you get 587 / 50 = 11 divisions, and the extent stays
      // 587.
      int DisplayGraticuleCountY = (int)FFTDispRight / divCount;
      if (DisplayGraticuleCountY > 17)
      {
        DisplayGraticuleCountY = 17;
        FFTDispRight = DisplayGraticuleCountY * divCount;
      }

      byte FFTCH = 0;
      double fact = 1;

      // fact is -1 going into CalcFFTFact, which may change it through ref. DisplayFFTBody divides
      // by fact, so its sign decides which way larger values move on screen.
      fact = -1;

      double vdiv = 1;
      string vdivUnits = "mV";

      double vdivStgMult = 1;

      // Modes 0 and 1 use dBm and modes 2 and 3 use mV. Any other value keeps the default mV.
      // CalcFFTFact can still change the units string.
      switch ((int)Hardware.vars.DSOD[ActiveMSO].FFTMode)
      {
        case 0:
        case 1:
          vdivUnits = "dBm";
          break;
        case 2:
        case 3:
          vdivUnits = "mV";
          break;
      }
      // Sets fact, vdivStgMult, vdivUnits and vdiv together from the division count and size. The
      // grid, readouts and traces below all depend on these values.
      CalcFFTFact(ref fact, DisplayGraticuleCountY, ref vdivStgMult, ref vdivUnits, ref vdiv, divCount);
      int Line = 0;
      // Negative cursor or trigger positions are raised to 0 here. The upper clamp to 511 happens
      // in DisplayFFTMeasurements.
      if (Disp.CurAPos < 0) Disp.CurAPos = 0;
      if (Disp.CurBPos < 0) Disp.CurBPos = 0;
      if (Hardware.vars.TrigPosition < 0) Hardware.vars.TrigPosition = 0;
      Line = 0;
      // Shows the current horizontal scroll offset, in bins, at the scrollbar's top edge.
      ggg.DrawString(ScrollPos.ToString(), Disp.FontText, TextBrush, dispLeft - Disp.MarginLeft, hScrollBar1.Top);
      DisplayFFTGrid(ggg, hGridPen, vGridPen, TextBrush, dispTop, FFTDispLeft, FFTDispRight, divCount, DisplayGraticuleCountY, vdiv, vdivUnits, deltaF, ScrollPos);
      // The readouts run before the channel loop. This is why the math values they show can lag
      // one repaint behind the plotted math trace.
      DisplayFFTMeasurements(ggg, dispLeft, dispTop, FFTDispLeft, FFTDispRight, ref Line, HorzZoom, ScrollPos, ref vdivStgMult, vdivUnits, ref vdiv, deltaF, hGridPen, vGridPen, fact); for (FFTCH = 0; FFTCH < Hardware.vars.DSOD[ActiveMSO].NumDSOCh; FFTCH++)
      {
        // The live FFT takes its pen from the channel index. GetFFTBuf supplies the buffer for
        // this MSO and channel.
        if (Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[FFTCH])
          DisplayFFTBody(ggg, GetFFTBuf(ActiveMSO, FFTCH), Setup.GetPen(FFTCH, ActiveMSO, (int)frmSetup.ColorListDef.FFT), FFTDispLeft, dispTop, Width, FFTDispRight, HorzZoom, ScrollPos, fact);
        if (Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[FFTCH])
          DisplayFFTBody(ggg, Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[FFTCH], Setup.GetPen(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTAvg), FFTDispLeft, dispTop, Width, FFTDispRight, HorzZoom, ScrollPos, fact);
        if (Hardware.vars.DSOD[ActiveMSO].FFTDispMem[FFTCH])
          DisplayFFTBody(ggg, Hardware.vars.DSOD[ActiveMSO].FFTMemRe[FFTCH], Setup.GetPen(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMem), FFTDispLeft, dispTop, Width, FFTDispRight, HorzZoom, ScrollPos, fact);

        // Mode 1 is average minus memory, computed bin by bin over all FFTSamples entries. For
        // example, an average of -20 and a memory value of -35 give 15.
        if (Hardware.vars.DSOD[ActiveMSO].FFTMath[FFTCH] == 1)
        {
          for (i = 0; i < Hardware.vars.DSOD[ActiveMSO].FFTSamples; i++)
          {
            Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[FFTCH][i] = Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[FFTCH][i] - Hardware.vars.DSOD[ActiveMSO].FFTMemRe[FFTCH][i];
          }
          DisplayFFTBody(ggg, Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[FFTCH], Setup.GetPen(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), FFTDispLeft, dispTop, Width, FFTDispRight, HorzZoom, ScrollPos, fact);
        }
        else if (Hardware.vars.DSOD[ActiveMSO].FFTMath[FFTCH] == 2)
        {
          // Mode 2 is the reverse difference, memory minus average. The same bins give -15.
          for (i = 0; i < Hardware.vars.DSOD[ActiveMSO].FFTSamples; i++)
          {
            Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[FFTCH][i] = Hardware.vars.DSOD[ActiveMSO].FFTMemRe[FFTCH][i] - Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[FFTCH][i];
          }
          DisplayFFTBody(ggg, Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[FFTCH], Setup.GetPen(0, ActiveMSO, (int)frmSetup.ColorListDef.FFTMath), FFTDispLeft, dispTop, Width, FFTDispRight, HorzZoom, ScrollPos, fact);
        }
      }
    }

    /// <summary>
    /// Plots one spectrum buffer as a polyline into the pointsA array, then draws the A and B
    /// cursor lines if they fall in the visible range. It also labels demo mode. Only the lower
    /// half of the bins, FFTSamples / 2, can be plotted. The plot starts at bin ScrollPos + 1 and
    /// places bins HorzZoom pixels apart.
    /// </summary>
    public void DisplayFFTBody(Graphics ggg, double[] FFTBuf, Pen DataPen, int dispLeft, int dispTop, int Width, int Height, double HorzZoom, int ScrollPos, double fact)
    {
      int itemp = 0;
      // Activate Anti-Alias (strong)
      ggg.SmoothingMode = SmoothingMode.HighQuality;

      GraphicsPath pathA = new GraphicsPath();
      GraphicsPath pathB = new GraphicsPath();
      GraphicsPath pathCurATime = new GraphicsPath();
      GraphicsPath pathCurBTime = new GraphicsPath();
      string s = " ";
      float FontS;
      // In demo mode, "Demo Mode" is drawn at the top of the plot, starting at its horizontal
      // midpoint.
      if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_DEMO_MODE)
      {
        s = "Demo Mode";
        FontS = dispLeft + Width / 2;

        ggg.DrawString(s, Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.Text), FontS, dispTop);
      }

      int centerVertical;
      centerVertical = Height / 2;
      int HorzPlotPointCnt;

      // This is the count of visible bins. It is the bins left after the scroll offset if they fit
      // in Width pixels, otherwise Width. With 1024 samples, scroll 0 and Width 800, you get 512.
      // With Width 400 you get 400.
      if ((Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2) - ScrollPos <= Width)
      {
        HorzPlotPointCnt = (Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2) - Disp.ScrollPos;
      }
      else
      {
        HorzPlotPointCnt = Width;
      }

      // Adds one point so the line reaches the right edge. In the Width 400 case this gives 401,
      // while 512 becomes 513 and is cut back below.
      if ((HorzPlotPointCnt + ScrollPos) < Hardware.vars.DSOD[ActiveMSO].FFTSamples)
      {
        HorzPlotPointCnt++;
      }

      if (HorzPlotPointCnt < 1) { HorzPlotPointCnt = 1; }
      // Keeps the count between 1 and half the sample count. This stops the plotting loop from
      // reading past the half-spectrum.
      if (HorzPlotPointCnt > Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2)
      {
        HorzPlotPointCnt = Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2;
      }
      // calculate the max and min values of the waveform
      // over the zoom/pan/scroll range
      int i;
      double maxtemp = -9.99999999e8;
      double mintemp = 9.99999999e8;
      // Scans bins ScrollPos up to FFTSamples / 2 - 1. If ScrollPos is at or past that half, the
      // loop doesn't run and the starting values stay in place.
      for (i = 0, itemp = ScrollPos; (i < (Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2)) && (itemp < (Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2)); i++)
      {
        if (maxtemp < FFTBuf[itemp])
        { maxtemp = FFTBuf[itemp]; }
        if (mintemp > FFTBuf[itemp])
        { mintemp = FFTBuf[itemp]; }
        itemp++;
      }
      // calculate all the points on the screen
      for (int a = 0, position = ScrollPos + 1, cnt = 0; a < Hardware.vars.DSOD[ActiveMSO].FFTSamples && a < 1000; a++)
      {
        // Real points are limited to the visible count. All remaining entries of pointsA still
        // need filling, because AddLines uses the whole array.
        if (a < HorzPlotPointCnt && a < (Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2))
        {
          // cnt grows together with a, so point n is placed n * HorzZoom pixels right of dispLeft.
          pointsA[a].X = dispLeft + (int)(cnt * HorzZoom);
          // The baseline is the plot bottom. The value is divided by fact and shifted by
          // VertScrollPos. With dispTop 20, Height 587, fact -1 and a value of 300, Y = 20 + 587 -
          // 300 = 307. A value of -40 gives 647, which is clamped to 607.
          pointsA[a].Y = dispTop + Height + (int)(FFTBuf[position] / fact) + Disp.VertScrollPos;
          // Clamps Y into the plot band, dispTop to dispTop + Height, so out-of-range values are
          // drawn on the edge.
          if (pointsA[a].Y < dispTop) pointsA[a].Y = dispTop;
          if (pointsA[a].Y > (dispTop + Height)) pointsA[a].Y = dispTop + Height;
        }
        else
        {
          // Gets here only when the position is past the visible count or the half-spectrum.
          if (a == 0)
          { // if no data at all then plot a horz line

            pointsA[a].X = dispLeft;
            pointsA[a].Y = dispTop + Height + Disp.VertScrollPos;
            HorzPlotPointCnt = 1;
          }
          else
          { // if past end then repeat the last value
            // Each trailing point repeats the last real point, so the rest of the polyline
            // collapses onto one spot and draws no extra segments.
            pointsA[a].X = pointsA[HorzPlotPointCnt - 1].X;
            pointsA[a].Y = pointsA[HorzPlotPointCnt - 1].Y;
          }
        }
        position++;
        cnt++;
      }
      // plot the waveform
      pathA.AddLines(pointsA);
      // DataPen sets the trace color. DisplayFFT chooses it per buffer kind.
      ggg.DrawPath(DataPen, pathA);

      // plot the A cursor
      SizeF stringSize = new SizeF();
      // Cursor A is drawn only when it is inside the visible bin window. With ScrollPos 100, Width
      // 800 and HorzZoom 2, that window is bins 100 to 499. CurAPos 150 then lands at dispLeft +
      // 100.
      if (Disp.CurAPos >= Disp.ScrollPos && Disp.CurAPos < (Disp.ScrollPos + Width / HorzZoom))
      {
        pointsCurATime[0].X = dispLeft + (int)((Disp.CurAPos - ScrollPos) * HorzZoom);
        // The line starts one text row down, which leaves space for the "A" label drawn at
        // dispTop.
        pointsCurATime[0].Y = dispTop + Disp.FontText.Height;
        pointsCurATime[1].X = pointsCurATime[0].X;
        pointsCurATime[1].Y = dispTop + Height;
        pathCurATime.AddLines(pointsCurATime);
        ggg.DrawPath(Setup.GetPen(0, ActiveMSO, (int)frmSetup.ColorListDef.CurA), pathCurATime);
        s = "A";
        stringSize = ggg.MeasureString(s, Disp.FontText);
        // The label is centered over the line by subtracting half of its measured width.
        ggg.DrawString(s, Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.CurA), pointsCurATime[0].X - stringSize.Width / 2, dispTop);
      }
      // plot the B cursor
      if (Disp.CurBPos >= ScrollPos && Disp.CurBPos < (ScrollPos + Width / HorzZoom))
      {
        // Cursor B is placed the same way, as dispLeft plus its offset from ScrollPos times
        // HorzZoom.
        pointsCurBTime[0].X = dispLeft + (int)((Disp.CurBPos - ScrollPos) * HorzZoom);
        pointsCurBTime[0].Y = dispTop + Disp.FontText.Height;
        pointsCurBTime[1].X = pointsCurBTime[0].X;
        pointsCurBTime[1].Y = dispTop + Height;
        pathCurBTime.AddLines(pointsCurBTime);
        ggg.DrawPath(Setup.GetPen(0, ActiveMSO, (int)frmSetup.ColorListDef.CurB), pathCurBTime);
        s = "B";
        stringSize = ggg.MeasureString(s, Disp.FontText);
        ggg.DrawString(s, Disp.FontText, Setup.GetBrush(0, ActiveMSO, (int)frmSetup.ColorListDef.CurB), pointsCurBTime[0].X - stringSize.Width / 2, dispTop);
      }
    }
    #endregion

#region Display LA

    /// <summary>
    /// Returns 1 when bit bitPos of logVal is set, otherwise 0. For example, logVal 5 with bitPos 2
    /// gives mask 4, and 5 &amp; 4 equals 4, so the result is 1. bitPos 1 gives mask 2, and the
    /// result is 0.
    /// </summary>
    private int LABitVal(byte logVal, byte bitPos)
    {
      int result;
      byte mask;
      // The cast to byte drops bits above bit 7. For bitPos 8 to 31 the mask becomes 0, and the
      // equality holds, so the result is 1.
      mask = (byte)(1 << bitPos);
      result = Convert.ToByte((logVal & mask) == mask);
      return result;
    }

    /// <summary>
    /// Returns the inverse of LABitVal: 0 for a set bit and 1 for a clear bit. With logVal 5,
    /// bitPos 2 gives 0 and bitPos 1 gives 1.
    /// </summary>
    private int TraceVal(byte logVal, byte bitPos)
    {
      int result;
      if (LABitVal(logVal, bitPos) == 0)
      {
        result = 1;
      }
      else
      {
        result = 0;
      }
      return result;
    }
    #endregion


    #endregion
    #region Setup Methods

    /// <summary>
    /// Makes the button show the run state. GoStat 0 shows a green GO, and any other value shows a
    /// red STOP. Callers change GoStat first and then call this.
    /// </summary>
    void GoCapButtonSetup()
    {
      if (Hardware.vars.GoStat == 0)
      { // then Go found!
        GoCap.Text = "GO";
        GoCap.BackColor = Color.Green;
      }
      else
      { // should show Stop
        GoCap.Text = "STOP";
        GoCap.BackColor = Color.Red;
      }
    }
    #endregion

    #region Actions

    /// <summary>
    /// Toggles between running and stopped. When DSOD[0] reports the hardware as found, it hands
    /// the work to Hardware.GoHit or Hardware.StopHit. Otherwise it starts or stops timer1 itself
    /// after clearing each MSO's capture state. A GoStat value other than 0 or 1 leaves everything
    /// as it is.
    /// </summary>
    private void GoCap_Click(object sender, EventArgs e)
    {

      // Resets the help keyword on the trigger word box on every click.
      helpProvider1.SetHelpKeyword(tbTrigWord, "1005");
      // Only MSO 0's hardware status decides which path is taken, whatever ActiveMSO is.
      if (Hardware.vars.DSOD[0].HardwareStatus == Hardware.vars.HARDWARE_FOUND)
      {
        if (Hardware.vars.GoStat == 1)
        { // we are running now so stop
          // GoStat is cleared before the button update so the button shows GO. Auto setup is
          // switched off when stopping.
          Hardware.vars.GoStat = 0;
          AutoSetupMode = false;
          GoCapButtonSetup();
          Hardware.StopHit(frmDSO.timer1);
        }
        else if (Hardware.vars.GoStat == 0)
        { // we are not runnging so start
          // TDR mode needs SetupTDR to run before capture starts.
          if (Disp.DisplayMode == (byte)DispModes.DISP_TDR)
          {
            SetupTDR();
          }
          Hardware.vars.GoStat = 1;
          GoCapButtonSetup();
          tbTriggerStatus.BackColor = Color.White;
          tbTriggerStatus.Text = "Wait for Trig ";
          // Starting is handed to Hardware.GoHit, which is given timer1.
          Hardware.GoHit(frmDSO.timer1);
        }
      }
      else
      {
        // Without found hardware, the form's own timer1 drives capture.
        if (Hardware.vars.GoStat == 1)
        { // we are running now so stop
          Hardware.vars.GoStat = 0;
          AutoSetupMode = false;
          GoCapButtonSetup();
          timer1.Stop();
        }
        else if (Hardware.vars.GoStat == 0)
        { // we are not runnging so start
          Hardware.vars.GoStat = 1;
          GoCapButtonSetup();
          tbTriggerStatus.BackColor = Color.White;
          tbTriggerStatus.Text = "Wait for Trig ";
          // set the capture completed flags so no errors occur
          for (int i = 0; i < Hardware.vars.TotalMSO; i++)
          {
            // Before restarting, each MSO's data is marked invalid and its trigger count is
            // zeroed.
            Hardware.vars.DSOD[i].DataValid = false;
            Hardware.vars.DSOD[i].TriggerCnt = 0;
            // Averaging channels get their capture count and average buffer reset, so a new
            // average doesn't mix with earlier runs.
            if (Hardware.vars.DSOD[i].FFTAvgStat[0])
            {
              Hardware.vars.DSOD[i].FFTAVGCaptureCount[0] = 0;
              Hardware.vars.FFTResetBuffer(Hardware.vars.DSOD[i].FFTAvgRe[0]);
            }

            if (Hardware.vars.DSOD[i].FFTAvgStat[1])
            {
              Hardware.vars.DSOD[i].FFTAVGCaptureCount[1] = 0;
              Hardware.vars.FFTResetBuffer(Hardware.vars.DSOD[i].FFTAvgRe[1]);
            }
          }
          // The timer is started only after all the resets above, so no tick sees the old state.
          timer1.Start();
        }
      }
    }

    #endregion
  }
}
