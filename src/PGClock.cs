/*
 * Dialog for a pattern generator clock: the caller sets StartMode, shows it, and after OK reads
 * StartMode, NumLow and NumHigh. Each text edit reparses its count.
 */
using System;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class PGClock : Form
    {
        /// <summary>
        /// 0 starts with low, 1 with high, matching the combo item order.
        /// </summary>
        public int StartMode;
        public int NumLow;
        public int NumHigh;
        public PGClock()
        {
            InitializeComponent();
        }

        private void PGClock_Load(object sender, EventArgs e)
        {
            // StartMode must be set before the form loads, since it picks the combo entry.
            cbStartMode.SelectedIndex = StartMode;
        }

        private void cbStartMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            StartMode = cbStartMode.SelectedIndex;
        }

        private void tbLow_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty or out-of-range text throws, so "" or "99999999999" gives 0.
                NumLow = Convert.ToInt32(tbLow.Text);
            }
            catch 
            {
                NumLow = 0;
            }

        }

        private void tbHigh_TextChanged(object sender, EventArgs e)
        {
            try
            {
                NumHigh = Convert.ToInt32(tbHigh.Text);
            }
            catch
            {
                NumHigh = 0;
            }
        }

        private void tbLow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Code 8 is backspace, kept so digits can be deleted.
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                if (e.KeyChar != 8)
                    e.Handled = true;
        }

        private void tbHigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                if (e.KeyChar != 8)
                    e.Handled = true;
        }
    }
}
