// Stand-in for the knob control library the main window uses: a round knob that selects a
// step index (Value) between Minimum and Maximum, draws its scale and pointer, and can show the
// label of the current step (ItemStgList[Value]). It is written from the program's calls
// (InitializeComponent in frmDSO.Designer.cs, SetupKnobRate in frmDSO.RatesAndPositions.cs,
// the Setup*Knob methods and key handling in frmDSO.KeysMouseKnobs.cs, the knob style reload
// in frmDSO.FileOpen.cs and frmDSO.CalibrationAndFFTMenus.cs).
// The knob turns by mouse drag, mouse wheel and arrow/page keys. Every change of Value, from
// the user or from code, is clamped to Minimum..Maximum and raises ValueChanged.

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace KnobControl
{
    public delegate void ValueChangedEventHandler(object Sender);

    public class KnobControl : System.Windows.Forms.UserControl
    {
        // The scale covers 270 degrees, starting at the bottom left (135 degrees, measured
        // clockwise from the right on screen) and ending at the bottom right.
        private const float StartAngle = 135.0f;
        private const float SweepAngle = 270.0f;

        private int mValue = 0;
        private int mMinimum = 0;
        private int mMaximum = 10;
        private int mSmallChange = 1;
        private int mLargeChange = 5;
        private string[] mItemStgList = new string[0];
        private bool mShowSmallScale = true;
        private bool mShowLargeScale = true;
        private bool mShowValue = false;

        // Knob body brush and the colour and shading it was made from.
        private Brush mKnobBrush = null;
        private Color mBodyColor = SystemColors.Control;
        private int mBodyShade = 55;

        // Geometry, recomputed by setDimensions from the control's size.
        private PointF mCenter;
        private float mScaleRadius;
        private float mKnobRadius;
        private float mTickLength;
        private int mLabelHeight;

        private bool mDragging = false;

        public event ValueChangedEventHandler ValueChanged;

        public KnobControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            setDimensions();
        }

        /// <summary>Current step, always within Minimum..Maximum. Raises ValueChanged when it changes.</summary>
        public int Value
        {
            get { return mValue; }
            set
            {
                int v = Clamp(value);
                if (v == mValue)
                    return;
                mValue = v;
                if (ValueChanged != null)
                    ValueChanged(this);
                Invalidate();
            }
        }

        public int Minimum
        {
            get { return mMinimum; }
            set
            {
                mMinimum = value;
                if (mMaximum < mMinimum)
                    mMaximum = mMinimum;
                Value = mValue;     // pull Value back into the range
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return mMaximum; }
            set
            {
                mMaximum = value;
                if (mMinimum > mMaximum)
                    mMinimum = mMaximum;
                Value = mValue;
                Invalidate();
            }
        }

        public int SmallChange { get { return mSmallChange; } set { mSmallChange = Math.Max(1, value); Invalidate(); } }
        public int LargeChange { get { return mLargeChange; } set { mLargeChange = Math.Max(1, value); Invalidate(); } }

        /// <summary>Label per step. The getter returns the live array, so callers may change items in place.</summary>
        public string[] ItemStgList { get { return mItemStgList; } set { mItemStgList = value; Invalidate(); } }

        public bool ShowSmallScale { get { return mShowSmallScale; } set { mShowSmallScale = value; Invalidate(); } }
        public bool ShowLargeScale { get { return mShowLargeScale; } set { mShowLargeScale = value; Invalidate(); } }
        public bool ShowValue { get { return mShowValue; } set { mShowValue = value; setDimensions(); } }

        /// <summary>Brush that paints the knob body; replaced by SetKnobBodyColor and setDimensions.</summary>
        public Brush bKnob { get { return mKnobBrush; } }

        /// <summary>
        /// Makes a new knob body brush: a gradient from the colour lightened by shade (0-255, top
        /// left) to the colour darkened by shade (bottom right). The old brush is disposed.
        /// </summary>
        public void SetKnobBodyColor(Color color, int shade)
        {
            mBodyColor = color;
            mBodyShade = Math.Max(0, Math.Min(255, shade));
            if (mKnobBrush != null)
                mKnobBrush.Dispose();
            float d = Math.Max(1.0f, 2 * mKnobRadius);
            RectangleF r = new RectangleF(mCenter.X - d / 2, mCenter.Y - d / 2, d, d);
            mKnobBrush = new LinearGradientBrush(r, Shift(color, mBodyShade), Shift(color, -mBodyShade), 45.0f);
            Invalidate();
        }

        /// <summary>Recomputes the knob geometry from the current size and repaints.</summary>
        public void setDimensions()
        {
            mLabelHeight = mShowValue ? Font.Height : 0;
            float side = Math.Min(ClientSize.Width, ClientSize.Height - mLabelHeight);
            if (side < 8)
                side = 8;
            mCenter = new PointF(ClientSize.Width / 2.0f, side / 2.0f);
            mScaleRadius = side / 2.0f - 1;
            mTickLength = Math.Max(3.0f, side / 10.0f);
            mKnobRadius = Math.Max(2.0f, mScaleRadius - mTickLength - 2);
            SetKnobBodyColor(mBodyColor, mBodyShade);
        }

        protected override void OnResize(EventArgs e)
        {
            setDimensions();
            base.OnResize(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            setDimensions();
            base.OnFontChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;

            using (Pen tickPen = new Pen(fore, 1.0f))
            {
                if (mShowSmallScale)
                    DrawTicks(g, tickPen, mSmallChange, mTickLength / 2);
                if (mShowLargeScale)
                {
                    tickPen.Width = 2.0f;
                    DrawTicks(g, tickPen, mLargeChange, mTickLength);
                }
            }

            RectangleF body = new RectangleF(mCenter.X - mKnobRadius, mCenter.Y - mKnobRadius, 2 * mKnobRadius, 2 * mKnobRadius);
            if (mKnobBrush != null)
                g.FillEllipse(mKnobBrush, body);
            using (Pen rimPen = new Pen(SystemColors.ControlDarkDark, 1.0f))
                g.DrawEllipse(rimPen, body);

            using (Pen pointerPen = new Pen(fore, 2.0f))
                g.DrawLine(pointerPen, PointAt(AngleOf(mValue), mKnobRadius * 0.25f), PointAt(AngleOf(mValue), mKnobRadius * 0.9f));

            if (mShowValue)
            {
                string text;
                if (mItemStgList != null && mValue >= 0 && mValue < mItemStgList.Length)
                    text = mItemStgList[mValue] ?? "";
                else
                    text = mValue.ToString();
                // Bottom-aligned, so a second line (e.g. "RIS") grows up into the gap of the scale.
                RectangleF r = new RectangleF(0, 0, ClientSize.Width, ClientSize.Height);
                using (StringFormat sf = new StringFormat())
                using (Brush textBrush = new SolidBrush(fore))
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    g.DrawString(text, Font, textBrush, r, sf);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                mDragging = true;
                SetValueFromPoint(e.X, e.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mDragging)
                SetValueFromPoint(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mDragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int notches = e.Delta / 120;
            if (notches == 0)
                notches = Math.Sign(e.Delta);
            Value = Clamp(mValue + notches * mSmallChange);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            if (k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || k == Keys.PageUp || k == Keys.PageDown)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int step = 0;
            switch (e.KeyCode)
            {
                case Keys.Up: case Keys.Right: step = mSmallChange; break;
                case Keys.Down: case Keys.Left: step = -mSmallChange; break;
                case Keys.PageUp: step = mLargeChange; break;
                case Keys.PageDown: step = -mLargeChange; break;
            }
            if (step != 0)
            {
                Value = Clamp(mValue + step);
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mKnobBrush != null)
            {
                mKnobBrush.Dispose();
                mKnobBrush = null;
            }
            base.Dispose(disposing);
        }

        private int Clamp(int v)
        {
            if (v < mMinimum)
                return mMinimum;
            if (v > mMaximum)
                return mMaximum;
            return v;
        }

        // Screen angle in degrees of the pointer for step v.
        private float AngleOf(int v)
        {
            if (mMaximum <= mMinimum)
                return StartAngle;
            return StartAngle + SweepAngle * (v - mMinimum) / (mMaximum - mMinimum);
        }

        private PointF PointAt(float angle, float radius)
        {
            double a = angle * Math.PI / 180.0;
            return new PointF(mCenter.X + (float)(radius * Math.Cos(a)), mCenter.Y + (float)(radius * Math.Sin(a)));
        }

        // Ticks every step values from Minimum, plus one at Maximum so both ends are marked.
        private void DrawTicks(Graphics g, Pen pen, int step, float length)
        {
            int v = mMinimum;
            while (true)
            {
                float a = AngleOf(v);
                g.DrawLine(pen, PointAt(a, mScaleRadius - length), PointAt(a, mScaleRadius));
                if (v >= mMaximum)
                    break;
                v = Math.Min(v + step, mMaximum);
            }
        }

        // Turns the knob to the step nearest the mouse direction; the gap at the bottom snaps to
        // the nearer end of the scale.
        private void SetValueFromPoint(int x, int y)
        {
            double dx = x - mCenter.X;
            double dy = y - mCenter.Y;
            if (dx * dx + dy * dy < 9)
                return;
            double rel = Math.Atan2(dy, dx) * 180.0 / Math.PI - StartAngle;
            while (rel < 0)
                rel += 360.0;
            if (rel > SweepAngle)
                rel = (rel < SweepAngle + (360.0 - SweepAngle) / 2) ? SweepAngle : 0.0;
            Value = mMinimum + (int)Math.Round(rel / SweepAngle * (mMaximum - mMinimum));
        }

        // Lightens (amount > 0) or darkens (amount < 0) a colour, keeping each part in 0..255.
        private static Color Shift(Color c, int amount)
        {
            return Color.FromArgb(c.A,
                Math.Max(0, Math.Min(255, c.R + amount)),
                Math.Max(0, Math.Min(255, c.G + amount)),
                Math.Max(0, Math.Min(255, c.B + amount)));
        }
    }
}
