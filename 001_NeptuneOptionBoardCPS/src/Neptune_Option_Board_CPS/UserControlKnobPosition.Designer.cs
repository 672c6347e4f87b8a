namespace Neptune_Option_Board_CPS
{
    partial class UserControlKnobPosition
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblKnobPosition = new System.Windows.Forms.Label();
            this.cbKnobContactName = new System.Windows.Forms.ComboBox();
            this.lblKnobContactCallId = new System.Windows.Forms.Label();
            this.chkKnobRxOnly = new System.Windows.Forms.CheckBox();
            this.cbKnobRegistrationGroup = new System.Windows.Forms.ComboBox();
            this.lblKnobRegistrationGroupCallId = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblKnobPosition
            // 
            this.lblKnobPosition.AutoSize = true;
            this.lblKnobPosition.Location = new System.Drawing.Point(4, 5);
            this.lblKnobPosition.Name = "lblKnobPosition";
            this.lblKnobPosition.Size = new System.Drawing.Size(24, 13);
            this.lblKnobPosition.TabIndex = 0;
            this.lblKnobPosition.Text = "pos";
            // 
            // cbKnobContactName
            // 
            this.cbKnobContactName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKnobContactName.FormattingEnabled = true;
            this.cbKnobContactName.Location = new System.Drawing.Point(52, 1);
            this.cbKnobContactName.MaxDropDownItems = 50;
            this.cbKnobContactName.Name = "cbKnobContactName";
            this.cbKnobContactName.Size = new System.Drawing.Size(121, 21);
            this.cbKnobContactName.TabIndex = 1;
            // 
            // lblKnobContactCallId
            // 
            this.lblKnobContactCallId.AutoSize = true;
            this.lblKnobContactCallId.Location = new System.Drawing.Point(198, 5);
            this.lblKnobContactCallId.Name = "lblKnobContactCallId";
            this.lblKnobContactCallId.Size = new System.Drawing.Size(0, 13);
            this.lblKnobContactCallId.TabIndex = 2;
            // 
            // chkKnobRxOnly
            // 
            this.chkKnobRxOnly.AutoSize = true;
            this.chkKnobRxOnly.Location = new System.Drawing.Point(508, 4);
            this.chkKnobRxOnly.Name = "chkKnobRxOnly";
            this.chkKnobRxOnly.Size = new System.Drawing.Size(15, 14);
            this.chkKnobRxOnly.TabIndex = 2;
            this.chkKnobRxOnly.UseVisualStyleBackColor = true;
            this.chkKnobRxOnly.Leave += new System.EventHandler(this.chkKnobRxOnly_Leave);
            this.chkKnobRxOnly.Enter += new System.EventHandler(this.chkKnobRxOnly_Enter);
            // 
            // cbKnobRegistrationGroup
            // 
            this.cbKnobRegistrationGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKnobRegistrationGroup.FormattingEnabled = true;
            this.cbKnobRegistrationGroup.Location = new System.Drawing.Point(257, 1);
            this.cbKnobRegistrationGroup.MaxDropDownItems = 50;
            this.cbKnobRegistrationGroup.Name = "cbKnobRegistrationGroup";
            this.cbKnobRegistrationGroup.Size = new System.Drawing.Size(121, 21);
            this.cbKnobRegistrationGroup.TabIndex = 4;
            // 
            // lblKnobRegistrationGroupCallId
            // 
            this.lblKnobRegistrationGroupCallId.AutoSize = true;
            this.lblKnobRegistrationGroupCallId.Location = new System.Drawing.Point(431, 2);
            this.lblKnobRegistrationGroupCallId.Name = "lblKnobRegistrationGroupCallId";
            this.lblKnobRegistrationGroupCallId.Size = new System.Drawing.Size(0, 13);
            this.lblKnobRegistrationGroupCallId.TabIndex = 5;
            // 
            // UserControlKnobPosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblKnobRegistrationGroupCallId);
            this.Controls.Add(this.cbKnobRegistrationGroup);
            this.Controls.Add(this.chkKnobRxOnly);
            this.Controls.Add(this.lblKnobContactCallId);
            this.Controls.Add(this.cbKnobContactName);
            this.Controls.Add(this.lblKnobPosition);
            this.Name = "UserControlKnobPosition";
            this.Size = new System.Drawing.Size(550, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label lblKnobPosition;
        public System.Windows.Forms.ComboBox cbKnobContactName;
        public System.Windows.Forms.Label lblKnobContactCallId;
        public System.Windows.Forms.CheckBox chkKnobRxOnly;
        public System.Windows.Forms.ComboBox cbKnobRegistrationGroup;
        public System.Windows.Forms.Label lblKnobRegistrationGroupCallId;
    }
}
