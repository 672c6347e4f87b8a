using System;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    public partial class UserControlRepeater : UserControl
    {
        /// <summary>
        /// One row of the repeaters table: radio ID, Tx and Rx frequency in MHz, colour code and
        /// control channel. The editors are direct children, so the Form1 handlers reach this row
        /// through their Parent. A frequency of 0 means an unused channel, so the lowest value of
        /// each frequency editor stays 0 and the band minimum is kept in its Tag.
        /// </summary>
        public UserControlRepeater()
        {
            InitializeComponent();
        }

        public void RadioId(byte index)
        {
            lblRadioId.Text = index.ToString();
        }

        /// <summary>
        /// The channel index of this row: radio ID 1 is channel 0.
        /// </summary>
        public int RadioIndex()
        {
            return int.Parse(lblRadioId.Text) - 1;
        }

        public void SetTxFreqMax(decimal max)
        {
            numRptTblTxFreq.Maximum = max;
        }

        public void SetTxFreqMin(decimal min)
        {
            numRptTblTxFreq.Tag = min;
        }

        public void SetRxFreqMax(decimal max)
        {
            numRptTblRxFreq.Maximum = max;
        }

        public void SetRxFreqMin(decimal min)
        {
            numRptTblRxFreq.Tag = min;
        }

        /// <summary>
        /// Takes the frequency in Hz and shows it in MHz.
        /// </summary>
        public void TxFreq(double freq)
        {
            numRptTblTxFreq.Value = (decimal)freq / 1000000;
        }

        public void RxFreq(double freq)
        {
            numRptTblRxFreq.Value = (decimal)freq / 1000000;
        }

        public void ColorCode(byte colorCode)
        {
            numRptTblColorCode.Value = colorCode;
        }

        public void IsCc(bool isCc)
        {
            chkRptTblControlChannel.Checked = isCc;
        }

        public void AddRepeaterEventHandlers(EventHandler txFreq, EventHandler rxFreq, EventHandler colorCode, EventHandler isCc)
        {
            numRptTblTxFreq.ValueChanged += txFreq;
            numRptTblRxFreq.ValueChanged += rxFreq;
            numRptTblColorCode.ValueChanged += colorCode;
            chkRptTblControlChannel.CheckedChanged += isCc;
        }

        public void AddLeaveEventHandlers(EventHandler txFreq, EventHandler rxFreq, EventHandler colorCode)
        {
            numRptTblTxFreq.Leave += txFreq;
            numRptTblRxFreq.Leave += rxFreq;
            numRptTblColorCode.Leave += colorCode;
        }
    }
}
