using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    partial class UserControlOneTouchCall
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.lblOneTouchCall = new System.Windows.Forms.Label();
            this.cbOneTouchContactName = new System.Windows.Forms.ComboBox();
            this.cbOneTouchCallType = new System.Windows.Forms.ComboBox();
            this.cbOneTouchCallTextMessage = new System.Windows.Forms.ComboBox();
            this.cbOneTouchZoneName = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblOneTouchCall
            // 
            this.lblOneTouchCall.AutoSize = true;
            this.lblOneTouchCall.Location = new System.Drawing.Point(7, 4);
            this.lblOneTouchCall.Name = "lblOneTouchCall";
            this.lblOneTouchCall.Size = new System.Drawing.Size(35, 13);
            this.lblOneTouchCall.TabIndex = 4;
            this.lblOneTouchCall.Text = "label1";
            // 
            // cbOneTouchContactName
            // 
            this.cbOneTouchContactName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOneTouchContactName.FormattingEnabled = true;
            this.cbOneTouchContactName.Location = new System.Drawing.Point(200, 1);
            this.cbOneTouchContactName.MaxDropDownItems = 100;
            this.cbOneTouchContactName.Name = "cbOneTouchContactName";
            this.cbOneTouchContactName.Size = new System.Drawing.Size(115, 21);
            this.cbOneTouchContactName.TabIndex = 1;
            // 
            // cbOneTouchCallType
            // 
            this.cbOneTouchCallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOneTouchCallType.FormattingEnabled = true;
            this.cbOneTouchCallType.Location = new System.Drawing.Point(327, 1);
            this.cbOneTouchCallType.Name = "cbOneTouchCallType";
            this.cbOneTouchCallType.Size = new System.Drawing.Size(91, 21);
            this.cbOneTouchCallType.TabIndex = 2;
            // 
            // cbOneTouchCallTextMessage
            // 
            this.cbOneTouchCallTextMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOneTouchCallTextMessage.FormattingEnabled = true;
            this.cbOneTouchCallTextMessage.Items.AddRange(new object[] {
            " "});
            this.cbOneTouchCallTextMessage.Location = new System.Drawing.Point(440, 1);
            this.cbOneTouchCallTextMessage.MaxDropDownItems = 10;
            this.cbOneTouchCallTextMessage.Name = "cbOneTouchCallTextMessage";
            this.cbOneTouchCallTextMessage.Size = new System.Drawing.Size(240, 21);
            this.cbOneTouchCallTextMessage.TabIndex = 3;
            // 
            // cbOneTouchZoneName
            // 
            this.cbOneTouchZoneName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOneTouchZoneName.FormattingEnabled = true;
            this.cbOneTouchZoneName.Location = new System.Drawing.Point(73, 1);
            this.cbOneTouchZoneName.Name = "cbOneTouchZoneName";
            this.cbOneTouchZoneName.Size = new System.Drawing.Size(115, 21);
            this.cbOneTouchZoneName.TabIndex = 0;
            // 
            // UserControlOneTouchCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbOneTouchZoneName);
            this.Controls.Add(this.cbOneTouchCallTextMessage);
            this.Controls.Add(this.cbOneTouchCallType);
            this.Controls.Add(this.cbOneTouchContactName);
            this.Controls.Add(this.lblOneTouchCall);
            this.Name = "UserControlOneTouchCall";
            this.Size = new System.Drawing.Size(700, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOneTouchCall;
        private System.Windows.Forms.ComboBox cbOneTouchContactName;
        private System.Windows.Forms.ComboBox cbOneTouchCallType;
        private System.Windows.Forms.ComboBox cbOneTouchCallTextMessage;
        private System.Windows.Forms.ComboBox cbOneTouchZoneName;

    }
}
