namespace Neptune_Option_Board_CPS
{
    partial class UserControlContact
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
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.numId = new System.Windows.Forms.NumericUpDown();
            this.chRcvTone = new System.Windows.Forms.CheckBox();
            this.lblContactNum = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(4, 7);
            this.txtName.Margin = new System.Windows.Forms.Padding(4);
            this.txtName.MaxLength = 16;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(169, 22);
            this.txtName.TabIndex = 0;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(260, 11);
            this.lblType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(40, 17);
            this.lblType.TabIndex = 99;
            this.lblType.Text = "Type";
            // 
            // numId
            // 
            this.numId.Location = new System.Drawing.Point(400, 7);
            this.numId.Margin = new System.Windows.Forms.Padding(4);
            this.numId.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
            this.numId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numId.Name = "numId";
            this.numId.Size = new System.Drawing.Size(103, 22);
            this.numId.TabIndex = 1;
            this.numId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chRcvTone
            // 
            this.chRcvTone.AutoSize = true;
            this.chRcvTone.Location = new System.Drawing.Point(561, 10);
            this.chRcvTone.Margin = new System.Windows.Forms.Padding(4);
            this.chRcvTone.Name = "chRcvTone";
            this.chRcvTone.Size = new System.Drawing.Size(18, 17);
            this.chRcvTone.TabIndex = 2;
            this.chRcvTone.UseVisualStyleBackColor = true;
            this.chRcvTone.Leave += new System.EventHandler(this.chRcvTone_Leave);
            this.chRcvTone.Enter += new System.EventHandler(this.chRcvTone_Enter);
            // 
            // lblContactNum
            // 
            this.lblContactNum.AutoSize = true;
            this.lblContactNum.Location = new System.Drawing.Point(591, 7);
            this.lblContactNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblContactNum.Name = "lblContactNum";
            this.lblContactNum.Size = new System.Drawing.Size(0, 17);
            this.lblContactNum.TabIndex = 4;
            this.lblContactNum.Visible = false;
            // 
            // UserControlContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblContactNum);
            this.Controls.Add(this.chRcvTone);
            this.Controls.Add(this.numId);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.txtName);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlContact";
            this.Size = new System.Drawing.Size(620, 37);
            ((System.ComponentModel.ISupportInitialize)(this.numId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.NumericUpDown numId;
        private System.Windows.Forms.CheckBox chRcvTone;
        private System.Windows.Forms.Label lblContactNum;
    }
}
