/*
 * Declares, for one part of the frmDSO form, its control fields, the Windows device-notification
 * constants, the static state shared by every instance, and the disposal logic. The control fields
 * are plain references that stay null until something creates and assigns them. The public ones
 * can be read or changed by any class that holds a frmDSO reference, while the private ones are
 * reachable only inside the class. The static members are the active unit number, version and
 * model strings, file version, three dialog references, two flags and timer1. They exist once per
 * process rather than once per form, so other classes can use them without an instance. Dispose
 * releases what was registered in components and then runs the Form base cleanup; nothing here
 * releases the static members.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Principal;

using KnobControl;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// Container whose contents Dispose releases below; while it stays null, the disposing
        /// branch is skipped and only the base class cleanup runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Status;
        /// <summary>
        /// Public, unlike most controls here, so code outside frmDSO can read or change this button
        /// through a form reference.
        /// </summary>
        public System.Windows.Forms.Button GoCap;
        private System.Windows.Forms.Label tbTriggerStatus;
        private System.Windows.Forms.GroupBox gbTrigChan;
        private System.Windows.Forms.ToolStripSeparator toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.GroupBox gbHorizontal;
        private System.Windows.Forms.TextBox tbTrigWord;
        /// <summary>
        /// KnobControl instances from the imported KnobControl namespace; knobOffset2 and knobVDiv2
        /// further down are two more of the same type.
        /// </summary>
        private KnobControl.KnobControl knobOffset;
        private KnobControl.KnobControl knobTriggerLevel;
        private KnobControl.KnobControl knobRate;
        private KnobControl.KnobControl knobVDiv;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Button btnAuto;
        private System.Windows.Forms.Button btnNormal;
        private System.Windows.Forms.Button btnSingle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSerialWd1;
        private System.Windows.Forms.TextBox tbSerialWd2;
        private System.Windows.Forms.TextBox tbSerialWd3;
        private System.Windows.Forms.TextBox tbSerialWd4;
        public System.Windows.Forms.ComboBox cbSPIMode;
        private System.Windows.Forms.ComboBox cbPulseWidth;
        private System.Windows.Forms.Label txtPulseWidthTitle;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbTrigDelay;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem asdfaasdfToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripDropDownButton TrigSource;
        /// <summary>
        /// TrigSourceDSO and, further down, TrigSourceDSO2 are public, while TrigSourceLA,
        /// TrigSourceSPI and TrigSourceI2C are private, so only the two public items can be reached
        /// from outside the form.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem TrigSourceDSO;
        private System.Windows.Forms.ToolStripMenuItem TrigSourceLA;
        private System.Windows.Forms.ToolStripMenuItem TrigSourceSPI;
        private System.Windows.Forms.ToolStripMenuItem TrigSourceI2C;
        private System.Windows.Forms.ToolStripDropDownButton TrigEdgeList;
        /// <summary>
        /// Eight menu items hang under TrigEdgeList; the WGE, WLT, FT and TF suffixes are kept
        /// exactly as named.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeRising;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeFalling;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeRisingWGE;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeRisingWLT;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeFallingWGE;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeFallingWLT;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeFT;
        private System.Windows.Forms.ToolStripMenuItem TrigEdgeTF;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripDropDownButton ZoomControl;
        private System.Windows.Forms.ToolStripMenuItem ZoomFit;
        private System.Windows.Forms.ToolStripMenuItem Zoom1to1;
        private System.Windows.Forms.ToolStripMenuItem Zoom1to2;
        /// <summary>
        /// Public, so other classes can reach this FFT setup strip directly, as with
        /// toolStripFFTSetup2 and its labels further down.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolStripFFTSetup;
        private System.Windows.Forms.ToolStripDropDownButton toolStripFFT;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Button btnCalibrateStop;
        public System.Windows.Forms.TextBox tbCalData;
        private System.Windows.Forms.Button btnCalVbit;
        private System.Windows.Forms.Label labelSerialWord2;
        private System.Windows.Forms.Label labelSerialWord1;
        private System.Windows.Forms.Label labelSerialWord4;
        private System.Windows.Forms.Label labelSerialWord3;
        private System.Windows.Forms.ToolStripComboBox toolStripFFTWindow;
        private System.Windows.Forms.ToolStripComboBox toolStripFFTType;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem FFToolStripAvgOn;
        private System.Windows.Forms.ToolStripMenuItem FFTToolStripAVGreset;
        private System.Windows.Forms.ToolStripMenuItem resetAfterNCapturesToolStripMenuItem1;
        /// <summary>
        /// Five reset-count menu items: four carry a number in their name and FFTResetOff is the
        /// fifth.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem FFTReset10;
        private System.Windows.Forms.ToolStripMenuItem FFTReset20;
        private System.Windows.Forms.ToolStripMenuItem FFTReset50;
        private System.Windows.Forms.ToolStripMenuItem FFTReset100;
        private System.Windows.Forms.ToolStripMenuItem FFTResetOff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem storeFFTToMemoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem storeAverageToMemoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox cbFFTVertscale;
        private System.Windows.Forms.ToolStripMenuItem FFTDispAvg;
        private System.Windows.Forms.ToolStripMenuItem FFTDispMemory;
        private System.Windows.Forms.ToolStripMenuItem FFTDispFFT;
        private System.Windows.Forms.ToolStripMenuItem Zoom1to10;
        private System.Windows.Forms.ToolStripMenuItem Zoom1to5;
        private System.Windows.Forms.Button btnPG_GO_STOP;
        private System.Windows.Forms.ToolStrip toolStripTDR;
        private System.Windows.Forms.ToolStripButton TDRstep;
        private System.Windows.Forms.ToolStripButton TDRpulse;
        private System.Windows.Forms.ToolStripLabel VOP;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxVOP;
        private System.Windows.Forms.ToolStripButton btnSaveFile;
        private System.Windows.Forms.ToolStripButton menuDropDownSetup;
        public System.Windows.Forms.ToolStripButton toolStripEditPG;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton btnTimingMSO;
        private System.Windows.Forms.ToolStripButton btnTimingDSO;
        private System.Windows.Forms.ToolStripButton btnTimingLA;
        private System.Windows.Forms.ToolStripButton btnFFT;
        private System.Windows.Forms.ToolStripButton btnTDR;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        public System.Windows.Forms.ToolStripButton btnStatelist;
        public System.Windows.Forms.ToolStripButton btnSPI;
        public System.Windows.Forms.ToolStripButton btnI2C;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton btnAutoSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btnScreenCapture;
        private System.Windows.Forms.ToolStripLabel btnCalibrateProbe;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownMemoryBtn;
        private System.Windows.Forms.ToolStripMenuItem copyDSODataToMemoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayDSOMemoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem copyLADataToMemoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayLAMemoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem differenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FFTDispAVGminusMEM;
        private System.Windows.Forms.ToolStripMenuItem FFTDispMEMminusAVG;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.VScrollBar sbVoltCurB;
        private System.Windows.Forms.HScrollBar sbTimeCurB;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Cursor A's vertical and horizontal scroll bars are public while cursor B's pair above is
        /// private, so only cursor A can be moved or read from another class.
        /// </summary>
        public System.Windows.Forms.VScrollBar sbVoltCurA;
        public System.Windows.Forms.HScrollBar sbTimeCurA;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.CheckBox checkboxScrollmode;
        private System.Windows.Forms.Label lLSB;
        private System.Windows.Forms.ToolStripButton btnDataLogMinus;
        private System.Windows.Forms.ToolStripButton btnDataLogPlus;
        private System.Windows.Forms.Label lbSampleRate;
        public System.Windows.Forms.Button btnCalVbit200;
        public System.Windows.Forms.Button btnCalibrate200;
        public System.Windows.Forms.Button CalOffsetBoth;
        public System.Windows.Forms.TextBox tbCalData200;
        /// <summary>
        /// Eight public radio buttons, rdMSO0 through rdMSO7; because they are public, another
        /// class can read or set which one is checked.
        /// </summary>
        public System.Windows.Forms.RadioButton rdMSO0;
        public System.Windows.Forms.RadioButton rdMSO1;
        public System.Windows.Forms.RadioButton rdMSO2;
        public System.Windows.Forms.RadioButton rdMSO3;
        public System.Windows.Forms.RadioButton rdMSO4;
        public System.Windows.Forms.RadioButton rdMSO5;
        public System.Windows.Forms.RadioButton rdMSO6;
        public System.Windows.Forms.RadioButton rdMSO7;
        public System.Windows.Forms.VScrollBar vScrollBarLA;
        private System.Windows.Forms.ToolStripMenuItem CurAPosStart;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCurATime;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripsbTimeCurB;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripsbVoltCurA;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripsbVoltCurB;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripDropDownButton toolStripProbe;
        private System.Windows.Forms.ToolStripMenuItem toolStripProb1x;
        private System.Windows.Forms.ToolStripMenuItem toolStripProb10x;
        private System.Windows.Forms.ToolStripDropDownButton toolStripCouple;
        private System.Windows.Forms.ToolStripMenuItem toolStripCoupleAC;
        private System.Windows.Forms.ToolStripMenuItem toolStripCoupleDC;
        public System.Windows.Forms.ToolStripMenuItem TrigSourceDSO2;
        public System.Windows.Forms.ToolStripLabel toolStripFFT1Label;
        /// <summary>
        /// The members ending in 2 or _2 after this point repeat by name the FFT display, memory,
        /// averaging and reset items declared above, with five reset items again.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolStripFFTSetup2;
        public System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem FFTDispFFT2;
        private System.Windows.Forms.ToolStripMenuItem FFTDispMemory2;
        private System.Windows.Forms.ToolStripMenuItem FFTDispAvg2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem FFTDispAVGminusMEM2;
        private System.Windows.Forms.ToolStripMenuItem FFTDispMEMminusAVG2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripMenuItem storeFFTToMemoryToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem storeAverageToMemoryToolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton5;
        private System.Windows.Forms.ToolStripMenuItem FFToolStripAvgOn2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem FFTToolStripAVGreset2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem FFTResetOff2;
        private System.Windows.Forms.ToolStripMenuItem FFTReset10_2;
        private System.Windows.Forms.ToolStripMenuItem FFTReset20_2;
        private System.Windows.Forms.ToolStripMenuItem FFTReset50_2;
        private System.Windows.Forms.ToolStripMenuItem FFTReset100_2;
        private System.Windows.Forms.Button bReadEprom;
        private System.Windows.Forms.Button bWriteEEP;
        /// <summary>
        /// Tab control whose CH1 and CH2 pages are declared just below; toolStrip5 and the second
        /// probe and coupling items repeat the first channel's set for the second.
        /// </summary>
        private System.Windows.Forms.TabControl tabVertical;
        private System.Windows.Forms.TabPage CH1;
        private System.Windows.Forms.TabPage CH2;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripDropDownButton toolStripProbe2;
        private System.Windows.Forms.ToolStripMenuItem toolStripProb1x2;
        private System.Windows.Forms.ToolStripMenuItem toolStripProb10x2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripCouple2;
        private System.Windows.Forms.ToolStripMenuItem toolStripCoupleAC2;
        private System.Windows.Forms.ToolStripMenuItem toolStripCoupleDC2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private KnobControl.KnobControl knobOffset2;
        private KnobControl.KnobControl knobVDiv2;
        private System.Windows.Forms.Button btnCH1;
        private System.Windows.Forms.Button btnCH2;
        private System.Windows.Forms.ToolStripButton btnFileOpen;
        private System.Windows.Forms.Button btnCalVbit10;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.Button btnCalVbit10_CH2;
        private System.Windows.Forms.Label labelCalCH1;
        private System.Windows.Forms.Label labelCalCH2;
        private System.Windows.Forms.Button btnCalVbit_CH2;
        private System.Windows.Forms.Button btnCalibrate_CH2;
        /// <summary>
        /// Per-channel calibration text boxes, public so another class holding the form can fill or
        /// read them.
        /// </summary>
        public System.Windows.Forms.TextBox tbCalVbit10_CH1;
        public System.Windows.Forms.TextBox tbCalVbit10_CH2;
        public System.Windows.Forms.TextBox tbCalVbit_CH1;
        public System.Windows.Forms.TextBox tbCalVbit_CH2;
        public System.Windows.Forms.TextBox tbCalOffset10_CH1;
        public System.Windows.Forms.TextBox tbCalOffset10_CH2;
        public System.Windows.Forms.TextBox tbCalVbit200msa_CH1;
        public System.Windows.Forms.TextBox tbCalOffset_CH1;
        public System.Windows.Forms.TextBox tbCalOffset_CH2;
        private System.Windows.Forms.Button bEraseEPP;
        public System.Windows.Forms.TextBox ebSerialNum;
        private System.Windows.Forms.Label labelCALSN;
        private System.Windows.Forms.Button bClearStatBoxes;
        private System.Windows.Forms.Label label_offset10_CH1;
        private System.Windows.Forms.Label label_offset10_CH2;
        private System.Windows.Forms.ToolStripDropDownButton CH1Display;
        private System.Windows.Forms.ToolStripMenuItem CH1DispOn;
        private System.Windows.Forms.ToolStripMenuItem CH1DispOff;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton6;
        private System.Windows.Forms.ToolStripMenuItem CH2DispOn;
        private System.Windows.Forms.ToolStripMenuItem CH2DispOff;
        private System.Windows.Forms.ToolStripButton btnXY;
        private System.Windows.Forms.Button bWriteEEPUser;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbUserCal;
        private System.Windows.Forms.Button bUpUser;
        private System.Windows.Forms.Button bDownUser;
        private System.Windows.Forms.Label lUser1;
        private System.Windows.Forms.Label lUser2;

        #region Variables/Constants
        // receives data from a broadcast - messages, control change
        // to enable a device to provide status and power management events, detects the cable connecting and disconnecting
        const int BROADCAST_QUERY_DENY = 0x424D5144;

        // http://msdn.microsoft.com/en-us/library/aa363480(v=vs.85).aspx
        // this represents an event being notified...
        const int WM_DEVICECHANGE = 0x0219; // notifys a change occuring within the hardware

        // http://msdn.microsoft.com/en-us/library/aa363432(v=vs.85).aspx
        const int DBT_DEVICEARRIVAL = 0x8000; // a device or piece of media has been inserted
        /// <summary>
        /// Windows sends this event in the wParam of WM_DEVICECHANGE before a removal; the window
        /// answers TRUE to allow it or BROADCAST_QUERY_DENY to refuse it.
        /// </summary>
        const int DBT_DEVICEQUERYREMOVE = 0x8001; // The user is attempting to stop the device
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // a device or peice of media has been removed
        /// <summary>
        /// These device-type codes are compared with the device-type field of the DEV_BROADCAST_HDR
        /// header that lParam points to on arrival and removal events. That comparison tells a
        /// volume, handle or device-interface notification apart.
        /// </summary>
        const int DBT_DEVTYP_VOLUME = 0x00000002; // logical volume
        const int DBT_DEVTYP_HANDLE = 6; // file system handle
        const int DBT_DEVTYP_DEVICEINTERFACE = 5; // functions as a class for a device
        #endregion

        /// <summary>
        /// Static, so all frmDSO instances share one value; as an int field it reads 0 until some
        /// code assigns it.
        /// </summary>
        public static int ActiveMSO;
        /// <summary>
        /// Static strings that start as null, so any reader that runs before they are assigned gets
        /// null rather than an empty string.
        /// </summary>
        public static string VersionNum;
        public static string ModelStg;
        /// <summary>
        /// Static int shared by every instance, 0 until assigned.
        /// </summary>
        public static int FileVersion;


        /// <summary>
        /// FFTDlg, I2CDlg and SPIDlg are static, one reference each for the whole process.
        /// StatelistDlg on the next line is a private per-instance field. All four are null until
        /// assigned.
        /// </summary>
        public static FFTCalc FFTDlg;
        Statelist StatelistDlg;
        public static I2C I2CDlg;
        public static SpiDecoderForm SPIDlg;


        /// <summary>
        /// Two static flags shared by all instances; both start false.
        /// </summary>
        public static bool tmpReadStat;
        public static bool tmpTimerStat;

        /// <summary>
        /// Per-instance path string, null until assigned.
        /// </summary>
        string FilePath;
        /// <summary>
        /// Protected, so classes derived from frmDSO can read and write it; the explicit 0 matches
        /// the default a double field would get anyway.
        /// </summary>
        protected double m_value = 0;


        /// <summary>
        /// Per-instance flag that starts false.
        /// </summary>
        bool AutoSetupMode;

        #region Private Variables (Positions of controls in C1DSOPanel control)
        /// <summary>
        /// Per-instance string, null until assigned.
        /// </summary>
        private string SimulateDataStg;
        //
        public frmSetup Setup;
        /// <summary>
        /// Public per-instance references to other forms and to the mso19multi object; each is null
        /// until assigned, so code that uses them depends on the assignment having happened first.
        /// </summary>
        public mso19multi Hardware;
        public frmCalibrate Calibrate;
        public frmMeasureSetup MeasureSetup;

        /// <summary>
        /// Imports the Win32 GetKeyState function. The high-order bit of its 16-bit result is set
        /// while the key is down, and the low-order bit follows the toggle state of keys such as
        /// Caps Lock. The Keys value is passed as the virtual-key code, so a key code such as
        /// Keys.ShiftKey fits this call, while a modifier flag such as Keys.Shift is not a
        /// virtual-key code.
        /// </summary>
        [DllImportAttribute("user32.dll")]
       private static extern int GetKeyState(System.Windows.Forms.Keys key);
        #endregion


        /// <summary>
        /// Static Windows Forms timer created at type initialization and shared by all instances.
        /// It raises Tick on the UI thread's message loop only after it is enabled or started, and
        /// it is created without a container, so components does not hold it.
        /// </summary>
        public static System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();


        /// <summary>
        /// Overrides Form disposal. When disposing is true, the contents of components are released
        /// before the base cleanup runs; on the finalizer path (disposing false), managed objects
        /// are left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both tests are needed: disposing guards against touching managed objects from the
            // finalizer path, and the null check covers a form whose container was never created.
            if (disposing && (components != null))
            {
                // Exceptions thrown while releasing the components are caught and discarded, so
                // base.Dispose on the last line still runs whatever a component throws.
                try
                {
                    components.Dispose();
                }
                catch (Exception)
                { }
            }
            // Runs last, after the components have been handled, and is called in both the
            // disposing and non-disposing cases so the Form base class always does its own
            // cleanup.
            base.Dispose(disposing);
        }




    }
}
