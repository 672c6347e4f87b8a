namespace Neptune_Option_Board_CPS
{
    partial class UserControlKnobHeadings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblKnobPositionHeading = new System.Windows.Forms.Label();
            this.lblContactNameHeading = new System.Windows.Forms.Label();
            this.lblContactCallIdHeading = new System.Windows.Forms.Label();
            this.lblRxOnlyHeading = new System.Windows.Forms.Label();
            this.lblRegistrationGroupNameHeading = new System.Windows.Forms.Label();
            this.lblGroupRegistrationIdHeading = new System.Windows.Forms.Label();
            
            this.SuspendLayout();
            // 
            // lblKnobPositionHeading
            // 
            this.lblKnobPositionHeading.AutoSize = true;
            this.lblKnobPositionHeading.Location = new System.Drawing.Point(0, 2);
            this.lblKnobPositionHeading.Name = "lblKnobPositionHeading";
            this.lblKnobPositionHeading.Size = new System.Drawing.Size(44, 13);
            this.lblKnobPositionHeading.TabIndex = 0;
            this.lblKnobPositionHeading.Text = "Position";
            // 
            // lblContactNameHeading
            // 
            this.lblContactNameHeading.AutoSize = true;
            this.lblContactNameHeading.Location = new System.Drawing.Point(66, 2);
            this.lblContactNameHeading.Name = "lblContactNameHeading";
            this.lblContactNameHeading.Size = new System.Drawing.Size(75, 13);
            this.lblContactNameHeading.TabIndex = 1;
            this.lblContactNameHeading.Text = "Contact Name";
            // 
            // lblContactCallIdHeading
            // 
            this.lblContactCallIdHeading.AutoSize = true;
            this.lblContactCallIdHeading.Location = new System.Drawing.Point(176, 2);
            this.lblContactCallIdHeading.Name = "lblContactCallIdHeading";
            this.lblContactCallIdHeading.Size = new System.Drawing.Size(58, 13);
            this.lblContactCallIdHeading.TabIndex = 2;
            this.lblContactCallIdHeading.Text = "Contact ID";
            // 
            // lblRxOnlyHeading
            // 
            this.lblRxOnlyHeading.AutoSize = true;
            this.lblRxOnlyHeading.Location = new System.Drawing.Point(493, 2);
            this.lblRxOnlyHeading.Name = "lblRxOnlyHeading";
            this.lblRxOnlyHeading.Size = new System.Drawing.Size(46, 13);
            this.lblRxOnlyHeading.TabIndex = 3;
            this.lblRxOnlyHeading.Text = "RX Only";
            // 
            // lblRegistrationGroupNameHeading
            // 
            this.lblRegistrationGroupNameHeading.AutoSize = true;
            this.lblRegistrationGroupNameHeading.Location = new System.Drawing.Point(256, 2);
            this.lblRegistrationGroupNameHeading.Name = "lblRegistrationGroupNameHeading";
            this.lblRegistrationGroupNameHeading.Size = new System.Drawing.Size(126, 13);
            this.lblRegistrationGroupNameHeading.TabIndex = 4;
            this.lblRegistrationGroupNameHeading.Text = "Registration Group Name";
            // 
            // lblGroupRegistrationIdHeading
            // 
            this.lblGroupRegistrationIdHeading.AutoSize = true;
            this.lblGroupRegistrationIdHeading.Location = new System.Drawing.Point(399, 2);
            this.lblGroupRegistrationIdHeading.Name = "lblGroupRegistrationIdHeading";
            this.lblGroupRegistrationIdHeading.Size = new System.Drawing.Size(77, 13);
            this.lblGroupRegistrationIdHeading.TabIndex = 5;
            this.lblGroupRegistrationIdHeading.Text = "Registration ID";
            
            // 
            // UserControlKnobHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblGroupRegistrationIdHeading);
            this.Controls.Add(this.lblRegistrationGroupNameHeading);
            this.Controls.Add(this.lblRxOnlyHeading);
            this.Controls.Add(this.lblContactCallIdHeading);
            this.Controls.Add(this.lblContactNameHeading);
            this.Controls.Add(this.lblKnobPositionHeading);
            this.Name = "UserControlKnobHeadings";
            this.Size = new System.Drawing.Size(550, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblKnobPositionHeading;
        private System.Windows.Forms.Label lblContactNameHeading;
        private System.Windows.Forms.Label lblContactCallIdHeading;
        private System.Windows.Forms.Label lblRxOnlyHeading;
        private System.Windows.Forms.Label lblRegistrationGroupNameHeading;
        private System.Windows.Forms.Label lblGroupRegistrationIdHeading;
    }
}
