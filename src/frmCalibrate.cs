using System;
using System.Windows.Forms;

namespace MSO1800
{
    /// <summary>
    /// Probe-calibration dialog. frmDSO creates it once, sets Text ("Calibrate Ch 1"...) and shows
    /// it modally while the pattern generator drives a square wave and capture runs; the caller
    /// restores its own settings after ShowDialog returns (CalibrateProbe19 in
    /// frmDSO.CalibrationAndFFTMenus.cs).
    /// </summary>
    public partial class frmCalibrate : Form
    {
        public frmCalibrate()
        {
            InitializeComponent();
        }
    }
}
