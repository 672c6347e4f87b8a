/*
 * Edits one row of a zone table. InitializeComponent builds the row's controls and their ranges,
 * the public setters load a zone's values into them, and ZonePosition and ZoneAlias() read back
 * the only two values this class returns. The owner sees every other edit through the handlers it
 * passes to AddZoneTableEventHandlers. Each setter writes NumericUpDown.Value or CheckBox.Checked
 * directly, so a number outside the range set in InitializeComponent throws
 * ArgumentOutOfRangeException. Once handlers are attached, a setter that changes a value also
 * raises that handler, so loading values before attaching them avoids firing them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS {
    public partial class UserControlZone : UserControl {
        public UserControlZone() {
          InitializeComponent();
        }

        /// <summary>
        /// Backed by the label's text, which starts as "0"; byte.Parse throws if that text is not a
        /// whole number from 0 to 255.
        /// </summary>
        public byte ZonePosition {
          get {
            return byte.Parse(lblZoneTblPos.Text);
          }
          set {
            lblZoneTblPos.Text = value.ToString();
          }
        }
        /// <summary>
        /// Tab order is spaced three apart per row, so row 4 gets TabIndex 12. MaxLength 16 limits
        /// only typing, so a longer name set here is kept whole.
        /// </summary>
        public void ZoneAlias(string name, byte rowNum) {
          txtZoneTblAlias.Text = name;
          txtZoneTblAlias.TabIndex = (short)(rowNum * 3);
        }
        public string ZoneAlias() {
          return txtZoneTblAlias.Text;
        }
        /// <summary>
        /// Range 1..6 from InitializeComponent, so 0 or 7 throws.
        /// </summary>
        public void PreferredSiteId(byte id) {
          nudZoneTblPrefSiteId.Value = id;
        }
        public void PreferLastRegistered(bool chk) {
          chkZoneTblPrefLastReg.Checked = chk;
        }
        public void DisableRoam(bool chk) {
          chkZoneTblDisRoam.Checked = chk;
        }
        /// <summary>
        /// Range 600..30000. The 120 step applies only to the spin buttons, so any value in range,
        /// such as 650, is accepted.
        /// </summary>
        public void CsbkRoamDelayTime(ushort time) {
          numZoneTbCsbklRoamDelayTime.Value = time;
        }
        /// <summary>
        /// Range 240..1200; the default 240 is also the floor.
        /// </summary>
        public void RoamDwellTime(ushort time) {
          numZoneTblRoamDwellTime.Value = time;
        }
        /// <summary>
        /// No minimum is set, so 0..600 is accepted.
        /// </summary>
        public void ReacquireTime(ushort time) {
          numZoneTblReacquireTime.Value = time;
        }
        /// <summary>
        /// Range 15..495, default 60.
        /// </summary>
        public void PttTimeoutTime(ushort time) {
          numZoneTblPttTimeOutTime.Value = time;
        }
        public void BsiWaitTime(ushort time) {
          numZoneTblBsiWaitTime.Value = time;
        }
        public void RemoteMonitorDurationTime(ushort time) {
          numZoneTblRemoteMonitorDurationTime.Value = time;
        }
        public void UnconfirmedFileXferDwellTime(ushort time) {
          numZoneTblUnconfirmedFileXferDwellTime.Value = time;
        }
        /// <summary>
        /// Range 1..255 and not read-only, unlike most of the timing fields, so the user can type a
        /// value.
        /// </summary>
        public void FileTransferAttemptIntervalTime(ushort time) {
          numZoneTblFileTransferAttemptIntervalTime.Value = time;
        }
        /// <summary>
        /// The designer's decimals carry the sign bit, making this range -127..-40; any positive
        /// value throws.
        /// </summary>
        public void RssiPreferred(int val) {
          numZoneTblRssiPreferred.Value = val;
        }
        /// <summary>
        /// Range -128..-40, one below RssiPreferred's floor; nothing here checks that the minimum
        /// stays under the preferred value.
        /// </summary>
        public void RssiMinimum(int val) {
          numZoneTblRssiMinimum.Value = val;
        }
        public void RssiRoamDelayTime(ushort val) {
          numZoneTblRssiRoamDelayTime.Value = val;
        }
        public void EnableOtaFileTransfer(bool chk) {
          chkZoneTblEnableOtaFileTransfer.Checked = chk;
        }
        public void OtaUpdateOnCompletion(bool chk) {
          chkZoneTblOtaUpdateOnCompletion.Checked = chk;
        }
        public void HighPower(bool chk) {
          chkZoneTblPowerLevel.Checked = chk;
        }
  
        /// <summary>
        /// Each handler is added, not swapped in, so calling this twice makes every event run its
        /// handler twice. The alias box gets three of them: Enter, Leave and TextChanged.
        /// </summary>
        public void AddZoneTableEventHandlers(EventHandler aliasEnter, 
                                              EventHandler aliasLeave, 
                                              EventHandler prefSiteChange, 
                                              EventHandler prefLastChange, 
                                              EventHandler disRoamChange, 
                                              EventHandler roamDelayChange, 
                                              EventHandler roamDwellChange, 
                                              EventHandler reacquireChange, 
                                              EventHandler pttTimeOutChange, 
                                              EventHandler bsiChange, 
                                              EventHandler remoteMonChange, 
                                              EventHandler unconfChange, 
                                              EventHandler fileXferChange, 
                                              EventHandler rssiPrefChange, 
                                              EventHandler rssiMinChange, 
                                              EventHandler rssiDelayChange, 
                                              EventHandler enableOtaFileTransferChange, 
                                              EventHandler otaUpdateChange, 
                                              EventHandler powerLevelChange,
                                              EventHandler aliasChanged
                                              ) {
          txtZoneTblAlias.Enter += aliasEnter;
          txtZoneTblAlias.Leave += aliasLeave;
          nudZoneTblPrefSiteId.ValueChanged += prefSiteChange;
          chkZoneTblPrefLastReg.CheckedChanged += prefLastChange;
          chkZoneTblDisRoam.CheckedChanged += disRoamChange;
          numZoneTbCsbklRoamDelayTime.ValueChanged += roamDelayChange;
          numZoneTblRoamDwellTime.ValueChanged += roamDwellChange;
          numZoneTblReacquireTime.ValueChanged += reacquireChange;
          numZoneTblPttTimeOutTime.ValueChanged += pttTimeOutChange;
          numZoneTblBsiWaitTime.ValueChanged += bsiChange;
          numZoneTblRemoteMonitorDurationTime.ValueChanged += remoteMonChange;
          numZoneTblUnconfirmedFileXferDwellTime.ValueChanged += unconfChange;
          numZoneTblFileTransferAttemptIntervalTime.ValueChanged += fileXferChange;
          numZoneTblRssiPreferred.ValueChanged += rssiPrefChange;
          numZoneTblRssiMinimum.ValueChanged += rssiMinChange;
          numZoneTblRssiRoamDelayTime.ValueChanged += rssiDelayChange;
          chkZoneTblEnableOtaFileTransfer.CheckedChanged += enableOtaFileTransferChange;
          chkZoneTblOtaUpdateOnCompletion.CheckedChanged += otaUpdateChange;
          chkZoneTblPowerLevel.CheckedChanged += powerLevelChange;
          txtZoneTblAlias.TextChanged += aliasChanged;
        }

        /// <summary>
        /// Affects three controls only; the enable-OTA checkbox itself stays enabled, and the
        /// disabled controls keep their values.
        /// </summary>
        public void OtaSettingsEnable(bool enableOta) {
          chkZoneTblOtaUpdateOnCompletion.Enabled = enableOta;
          numZoneTblUnconfirmedFileXferDwellTime.Enabled = enableOta;
          numZoneTblFileTransferAttemptIntervalTime.Enabled = enableOta;
        }

        /// <summary>
        /// Designer-wired focus highlight: Enter shades the checkbox DarkGray and Leave sets
        /// Color.Empty, which makes it take the parent's background again.
        /// </summary>
        private void chkZoneTblPowerLevel_Enter(object sender, EventArgs e) {
          chkZoneTblPowerLevel.BackColor = Color.DarkGray;
        }
        private void chkZoneTblPowerLevel_Leave(object sender, EventArgs e) {
          chkZoneTblPowerLevel.BackColor = Color.Empty;
        }
        private void chkZoneTblEnableOtaFileTransfer_Enter(object sender, System.EventArgs e) {
          chkZoneTblEnableOtaFileTransfer.BackColor = Color.DarkGray;
        }
        private void chkZoneTblEnableOtaFileTransfer_Leave(object sender, System.EventArgs e) {
          chkZoneTblEnableOtaFileTransfer.BackColor = Color.Empty;
        }
        private void chkZoneTblOtaUpdateOnCompletion_Enter(object sender, EventArgs e) {
          chkZoneTblOtaUpdateOnCompletion.BackColor = Color.DarkGray;
        }
        private void chkZoneTblOtaUpdateOnCompletion_Leave(object sender, EventArgs e) {
          chkZoneTblOtaUpdateOnCompletion.BackColor = Color.Empty;
        }
        /// <summary>
        /// Same Enter/Leave highlight pair; the numeric fields and alias box have no such handlers
        /// here.
        /// </summary>
        private void chkZoneTblDisRoam_Enter(object sender, EventArgs e) {
          chkZoneTblDisRoam.BackColor = Color.DarkGray;
        }
        private void chkZoneTblDisRoam_Leave(object sender, EventArgs e) {
          chkZoneTblDisRoam.BackColor = Color.Empty;
        }
        private void chkZoneTblPrefLastReg_Enter(object sender, EventArgs e) {
          chkZoneTblPrefLastReg.BackColor = Color.DarkGray;
        }
        private void chkZoneTblPrefLastReg_Leave(object sender, EventArgs e) {
          chkZoneTblPrefLastReg.BackColor = Color.Empty;
        }
    }
}
