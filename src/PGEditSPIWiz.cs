/*
 * Edits a list of SPI bytes for the active MSO's pattern generator and the SPI timing settings
 * that go with them. Load rounds the stored samples-per-clock value to an even number of at least
 * 2 and copies the stored settings into the controls. The SI and SO buttons append a hex byte to
 * the parallel arrays SPICommandList and SPICommandListMode, and DsoForm.Disp.SPICommandListCount
 * holds the count. The move and delete handlers change both arrays together, and RefreshScreen
 * then rebuilds the list box from them. Done writes the settings back, lowers samples per clock if
 * the commands would run past 1024 samples, and can rename the logic channels.
 */
using System;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class PGEditSPIWiz : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because Load and every handler read through
        /// it without a null check.
        /// </summary>
        public DsoForm DsoForm = null;
        public PGEditSPIWiz()
        {
            InitializeComponent();
        }

        private void PGEditSPIWiz_Load(object sender, EventArgs e)
        {
            // The combo box holds only even values from 2 to 50, so an odd value is rounded down
            // first; for example 7 becomes 6.
            if (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock % 2 == 1)
            {
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock--;
            }
            // Catches 0, and also 1, which the step above has already turned into 0.
            if (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock < 2)
            {
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock = 2;
            }
            // Maps the value to a combo index as value/2 - 1, so 2 gives index 0 and 8 gives index
            // 3.
            cbSPISamplesPerClock.SelectedIndex = (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock / 2) - 1;
            // The combo box lists modes 0 to 3 in order, so the mode number is used directly as
            // its index.
            cbSPIMode.SelectedIndex = (int)DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGSpiMode;
            chkCSActiveLow.Checked = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGSPiCsActiveLow;
            chkCSSetUnusedBits.Checked = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGSPiCsSetInactiveSamples;
            RefreshScreen();
        }

        private void btnSOAppend_Click(object sender, EventArgs e)
        {
            byte bval;
            // The KeyPress filter and MaxLength of 2 hold the text to at most two hex digits, so
            // base-16 conversion yields 0 to FF.
            if (tbSOData.Text != "")
            {
                bval = Convert.ToByte(tbSOData.Text, 16);
                // The list is capped at 249 entries; at the cap the byte is not added, but the
                // list is still redrawn.
                if (DsoForm.Disp.SPICommandListCount < 249)
                {
                    DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[DsoForm.Disp.SPICommandListCount] = bval;
                    // Mode 5 tags the entry as SO, which RefreshScreen shows as "SO: XX".
                    DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[DsoForm.Disp.SPICommandListCount] = 5;
                    DsoForm.Disp.SPICommandListCount++;
                }
                RefreshScreen();
            }
            else
            {
                MessageBox.Show("Error: Data field must be between 0 and FF");
            }
        }

        private void btnSIAppend_Click(object sender, EventArgs e)
        {
            byte bval;

            if (tbSIData.Text != "")
            {

                bval = Convert.ToByte(tbSIData.Text, 16);
                if (DsoForm.Disp.SPICommandListCount < 249)
                {
                    DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[DsoForm.Disp.SPICommandListCount] = bval;
                    // Mode 4 tags the entry as SI, which RefreshScreen shows as "SI: XX".
                    DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[DsoForm.Disp.SPICommandListCount] = 4;
                    DsoForm.Disp.SPICommandListCount++;
                }
                RefreshScreen();
            }
            else
            {
                MessageBox.Show("Error: Data field must be between 0 and FF");
            }

        }

        /// <summary>
        /// Only modes 4 and 5 produce a row, so for entries added by this form each row index
        /// equals its array index, which the move and delete handlers rely on.
        /// </summary>
        void RefreshScreen()
        {
            int i;
            lbSPICommands.Items.Clear();
            for (i = 0; i < DsoForm.Disp.SPICommandListCount; i++)
            {
                if (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[i] == 4)
                {
                    // "X2" gives two uppercase hex digits; for example 10 shows as "0A".
                    lbSPICommands.Items.Add("SI: " + DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[i].ToString("X2"));
                }
                else if (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[i] == 5)
                {
                    lbSPICommands.Items.Add("SO: " + DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[i].ToString("X2"));
                }

            }
        }

        private void btnMoveUP_Click(object sender, EventArgs e)
        {
            int index;
            byte bval;
            index = lbSPICommands.SelectedIndex;
            // Index 0 has nothing above it, and -1 means nothing is selected.
            if (index >= 1)
            {

                // The byte and its mode are swapped together so each value keeps its SI or SO tag.
                bval = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index] = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index - 1];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index - 1] = bval;

                bval = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index] = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index - 1];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index - 1] = bval;

                RefreshScreen();
                // Clearing the list in RefreshScreen drops the selection, so it is set again to
                // follow the moved entry.
                lbSPICommands.SelectedIndex = index - 1;
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int index;
            byte bval;
            index = lbSPICommands.SelectedIndex;
            // The last entry cannot move down, and -1 means nothing is selected.
            if ((index >= 0) && ( index < (DsoForm.Disp.SPICommandListCount - 1)))
            {

                bval = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index] = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index + 1];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[index + 1] = bval;

                bval = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index] = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index + 1];
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[index + 1] = bval;

                RefreshScreen();
                lbSPICommands.SelectedIndex = index + 1;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index;
            int i;

            index = lbSPICommands.SelectedIndex;
            if (index >= 0)
            {
                // Later entries shift left over the deleted one; with 4 entries, deleting index 1
                // moves entries 2 and 3 into slots 1 and 2, and the count becomes 3.
                for (i = index; i < DsoForm.Disp.SPICommandListCount - 1; i++)
                {
                    DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[i] = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandList[i + 1];
                    DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[i] = DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPICommandListMode[i + 1];
                }
                DsoForm.Disp.SPICommandListCount--;
                RefreshScreen();
                // The selection stays at the same position, moves to the new last row if the tail
                // was deleted, or is left empty if no entries remain.
                if (index < DsoForm.Disp.SPICommandListCount)
                {
                    lbSPICommands.SelectedIndex = index;
                }
                else
                {
                    if (DsoForm.Disp.SPICommandListCount > 0)
                    {
                        lbSPICommands.SelectedIndex = DsoForm.Disp.SPICommandListCount - 1;
                    }
                }
            }
        }

        private void tbSOData_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbSIData_TextChanged(object sender, EventArgs e)
        {
        }

        private void tbSOData_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through hex digits in either case and backspace (character 8); setting Handled
            // discards any other key.
            if (!((e.KeyChar >= '0') && (e.KeyChar <= '9') || (e.KeyChar >= 'a') && (e.KeyChar <= 'f') || (e.KeyChar >= 'A') && (e.KeyChar <= 'F') || (e.KeyChar == 8)))
            {
                e.Handled = true;
            }

        }

        private void tbSIData_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!((e.KeyChar >= '0') && (e.KeyChar <= '9') || (e.KeyChar >= 'a') && (e.KeyChar <= 'f') || (e.KeyChar >= 'A') && (e.KeyChar <= 'F') || (e.KeyChar == 8)))
            {
                e.Handled = true;
            }
        }

        private void lbSPICommands_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // With no selection the value defaults to 2; otherwise the index is turned back into a
            // value, so index 3 gives 8.
            if (cbSPISamplesPerClock.SelectedIndex < 0)
            {
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock = 2;
                cbSPISamplesPerClock.SelectedIndex = 0;
            }
            else
            {
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock = (ushort)((cbSPISamplesPerClock.SelectedIndex + 1) * 2);
            }
            if (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock < 2)
            {
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock = 2;
            }
            DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGSpiMode = (byte)cbSPIMode.SelectedIndex;
            DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGSPiCsActiveLow = chkCSActiveLow.Checked;
            DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGSPiCsSetInactiveSamples = chkCSSetUnusedBits.Checked;
            // Each byte takes 8 clocks of pgSPISamplesPerClock samples plus 10 more samples; with
            // start 100, 3 bytes and 40 samples, 100 + 960 + 10 = 1070, which is over 1024.
            if ((DsoForm.Disp.PGSelectionStartAddr + DsoForm.Disp.SPICommandListCount * 8 * DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock + (8 + 1 + 1)) > 1024)
            {
                // For that example, (1024 - 100 - 20) / 24 = 37 by integer division. With no
                // commands the result is 2, and Math.Max keeps the value at least 2 even when the
                // start address leaves less room.
                int fit = (DsoForm.Disp.SPICommandListCount > 0) ? (1024 - DsoForm.Disp.PGSelectionStartAddr - 20) / (8 * DsoForm.Disp.SPICommandListCount) : 2;
                DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock = (ushort)Math.Max(2, fit);
                // A result of exactly 2 means the data cannot be made to fit by lowering the rate,
                // so the second message is shown instead.
                if (DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock > 2)
                {
                    MessageBox.Show("Samples per SPI clock value was too large for the data to fit in the buffer.  Value changed to " +DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].pgSPISamplesPerClock.ToString());
                }
                else
                {
                    MessageBox.Show("Samples per SPI clock value was too large for the data to fit in the buffer. Reduce number of SPI commands and or change selection area in PG editor.");
                }
            }
            // Channel numbers match the CS/CLK/SI/SO hint label on the form. For i from 4 to 7 no
            // branch matches, so channel and str keep their previous values and channel 3 is set
            // to "SPI SO" again; channels 4 to 7 are not changed.
            if (chkRenameChannels.Checked)
            {
                int i,channel,CLK,CS,SI,SO;
                string str;
                CLK = 1;
                CS = 0;
                SI = 2;
                SO = 3;
                channel = 0;
                str = "";
                for (i = 0; i < 8; i++)
                {
                    if (i == CLK)
                    {
                        channel = i;
                        str = "SPI CLK";
                    }
                    else
                    {
                        if (i == CS)
                        {
                            channel = i;
                            str = "SPI CS";
                        }
                        else
                        {
                            if (i == SO)
                            {
                                channel = i;
                                str = "SPI SO";
                            }
                            else
                            {
                                if (i == SI)
                                {
                                    channel = i;
                                    str = "SPI SI";
                                }
                            }
                        }
                    }
                    // The names are indexed first by the active MSO and then by the channel
                    // number.
                    DsoForm.Setup.NameLA[DsoForm.ActiveMSO][channel] = str;
                }

            }
        }

    }
}
