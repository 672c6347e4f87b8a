namespace Neptune_Option_Board_CPS
{
    partial class UserControlTextMessage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlTextMessage));
            this.lblTextMsgIcon = new System.Windows.Forms.Label();
            this.txtTextMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblTextMsgIcon
            // 
            this.lblTextMsgIcon.AutoSize = true;
            this.lblTextMsgIcon.Image = ((System.Drawing.Image)(resources.GetObject("lblTextMsgIcon.Image")));
            this.lblTextMsgIcon.Location = new System.Drawing.Point(14, 4);
            this.lblTextMsgIcon.Name = "lblTextMsgIcon";
            this.lblTextMsgIcon.Size = new System.Drawing.Size(0, 13);
            this.lblTextMsgIcon.TabIndex = 0;
            // 
            // txtTextMessage
            // 
            this.txtTextMessage.Location = new System.Drawing.Point(17, 4);
            this.txtTextMessage.MaxLength = 138;
            this.txtTextMessage.MinimumSize = new System.Drawing.Size(4, 20);
            this.txtTextMessage.Multiline = true;
            this.txtTextMessage.Name = "txtTextMessage";
            this.txtTextMessage.Size = new System.Drawing.Size(534, 40);
            this.txtTextMessage.TabIndex = 0;
            // 
            // UserControlTextMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.txtTextMessage);
            this.Controls.Add(this.lblTextMsgIcon);
            this.Name = "UserControlTextMessage";
            this.Size = new System.Drawing.Size(554, 47);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTextMsgIcon;
        private System.Windows.Forms.TextBox txtTextMessage;
    }
}
