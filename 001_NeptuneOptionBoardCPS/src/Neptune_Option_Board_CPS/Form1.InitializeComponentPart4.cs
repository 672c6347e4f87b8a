/*
 * Lays out button-action combos, press-duration spinners and utility checkboxes, wiring their
 * change handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
    	/// <summary>
    	/// Both long-press spinners are read-only, stepping 1000 to 3750 by 250.
    	/// </summary>
    	private void InitializeComponentPart4()
        {
			// 
            // cbAcc2DotBtnLongPortable
            // 
			this.cbAcc2DotBtnLongPortable.FormattingEnabled = true;
            this.cbAcc2DotBtnLongPortable.Location = new System.Drawing.Point(561, 124);
            this.cbAcc2DotBtnLongPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc2DotBtnLongPortable.Name = "cbAcc2DotBtnLongPortable";
            this.cbAcc2DotBtnLongPortable.Size = new System.Drawing.Size(219, 24);
            this.cbAcc2DotBtnLongPortable.TabIndex = 20;
            this.cbAcc2DotBtnLongPortable.SelectedIndexChanged += new System.EventHandler(this.cbAcc2DotBtnLong_SelectedIndexChanged);
            // 
            // cbAccOrangeBtnLong
            // 
            this.cbAccOrangeBtnLong.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAccOrangeBtnLong.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccOrangeBtnLong.FormattingEnabled = true;
            this.cbAccOrangeBtnLong.Location = new System.Drawing.Point(561, 25);
            this.cbAccOrangeBtnLong.Margin = new System.Windows.Forms.Padding(4);
            this.cbAccOrangeBtnLong.Name = "cbAccOrangeBtnLong";
            this.cbAccOrangeBtnLong.Size = new System.Drawing.Size(219, 24);
            this.cbAccOrangeBtnLong.TabIndex = 14;
            this.cbAccOrangeBtnLong.SelectedIndexChanged += new System.EventHandler(this.cbAccOrangeBtnLong_SelectedIndexChanged);
            // 
            // cbAcc1DotBtnLongPortable
            // 
            this.cbAcc1DotBtnLongPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc1DotBtnLongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc1DotBtnLongPortable.FormattingEnabled = true;
            this.cbAcc1DotBtnLongPortable.Location = new System.Drawing.Point(561, 91);
            this.cbAcc1DotBtnLongPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc1DotBtnLongPortable.Name = "cbAcc1DotBtnLongPortable";
            this.cbAcc1DotBtnLongPortable.Size = new System.Drawing.Size(219, 24);
            this.cbAcc1DotBtnLongPortable.TabIndex = 18;
            this.cbAcc1DotBtnLongPortable.SelectedIndexChanged += new System.EventHandler(this.cbAcc1DotBtnLong_SelectedIndexChanged);
            // 
            // cbAccNoDotBtnShortPortable
            // 
            this.cbAccNoDotBtnShortPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAccNoDotBtnShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccNoDotBtnShortPortable.FormattingEnabled = true;
            this.cbAccNoDotBtnShortPortable.Location = new System.Drawing.Point(325, 59);
            this.cbAccNoDotBtnShortPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbAccNoDotBtnShortPortable.Name = "cbAccNoDotBtnShortPortable";
            this.cbAccNoDotBtnShortPortable.Size = new System.Drawing.Size(219, 24);
            this.cbAccNoDotBtnShortPortable.TabIndex = MAX_CHANNELS_PER_SITE;
            this.cbAccNoDotBtnShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbAccNoDotBtnShort_SelectedIndexChanged);
            // 
            // cbAccNoDotBtnLongPortable
            // 
            this.cbAccNoDotBtnLongPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAccNoDotBtnLongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccNoDotBtnLongPortable.FormattingEnabled = true;
            this.cbAccNoDotBtnLongPortable.Location = new System.Drawing.Point(561, 59);
            this.cbAccNoDotBtnLongPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbAccNoDotBtnLongPortable.Name = "cbAccNoDotBtnLongPortable";
            this.cbAccNoDotBtnLongPortable.Size = new System.Drawing.Size(219, 24);
            this.cbAccNoDotBtnLongPortable.TabIndex = 16;
            this.cbAccNoDotBtnLongPortable.SelectedIndexChanged += new System.EventHandler(this.cbAccNoDotBtnLong_SelectedIndexChanged);
            // 
            // cbAcc1DotBtnShortPortable
            // 
            this.cbAcc1DotBtnShortPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc1DotBtnShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc1DotBtnShortPortable.FormattingEnabled = true;
            this.cbAcc1DotBtnShortPortable.Location = new System.Drawing.Point(325, 91);
            this.cbAcc1DotBtnShortPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc1DotBtnShortPortable.Name = "cbAcc1DotBtnShortPortable";
            this.cbAcc1DotBtnShortPortable.Size = new System.Drawing.Size(219, 24);
            this.cbAcc1DotBtnShortPortable.TabIndex = 17;
            this.cbAcc1DotBtnShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbAcc1DotBtnShort_SelectedIndexChanged);
            // 
            // cbAcc2DotBtnShortPortable
            // 
            this.cbAcc2DotBtnShortPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc2DotBtnShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc2DotBtnShortPortable.FormattingEnabled = true;
            this.cbAcc2DotBtnShortPortable.Location = new System.Drawing.Point(325, 124);
            this.cbAcc2DotBtnShortPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc2DotBtnShortPortable.Name = "cbAcc2DotBtnShortPortable";
            this.cbAcc2DotBtnShortPortable.Size = new System.Drawing.Size(219, 24);
            this.cbAcc2DotBtnShortPortable.TabIndex = 19;
            this.cbAcc2DotBtnShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbAcc2DotBtnShort_SelectedIndexChanged);
            // 
            // panelTopPortable
            //
            this.panelTopPortable.AutoSize = true;
            this.panelTopPortable.Controls.Add(this.lblErShortPressTimePotable);
            this.panelTopPortable.Controls.Add(this.numErShortPressDurationPortable);
            this.panelTopPortable.Controls.Add(this.lblErShorPressDurationPotable);
            this.panelTopPortable.Controls.Add(this.lblLongPressDur);
            this.panelTopPortable.Controls.Add(this.lblShortPress);
            this.panelTopPortable.Controls.Add(this.lblLongPress);
            this.panelTopPortable.Controls.Add(this.lblOrangeBtn);
            this.panelTopPortable.Controls.Add(this.lblSideBtn1);
            this.panelTopPortable.Controls.Add(this.label69);
            this.panelTopPortable.Controls.Add(this.lblSideBtn3);
            this.panelTopPortable.Controls.Add(this.numLongPressDurationPortable);
            this.panelTopPortable.Controls.Add(this.lblSideBtn2);
            this.panelTopPortable.Controls.Add(this.lblFrontBtn1);
            this.panelTopPortable.Controls.Add(this.lblFrontBtn2);
            this.panelTopPortable.Controls.Add(this.cbOrangeBtnShort);
            this.panelTopPortable.Controls.Add(this.cbOrangeBtnLong);
            this.panelTopPortable.Controls.Add(this.cbSideBtn1Short);
            this.panelTopPortable.Controls.Add(this.cbSideBtn2Short);
            this.panelTopPortable.Controls.Add(this.cbSideBtn3Short);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn1ShortPortable);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn2ShortPortable);
            this.panelTopPortable.Controls.Add(this.cbSideBtn1Long);
            this.panelTopPortable.Controls.Add(this.cbSideBtn2Long);
            this.panelTopPortable.Controls.Add(this.cbSideBtn3Long);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn1LongPortable);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn2LongPortable);
            this.panelTopPortable.Location = new System.Drawing.Point(0, 31);
            this.panelTopPortable.Margin = new System.Windows.Forms.Padding(4);
            this.panelTopPortable.Name = "panelTopPortable";
            this.panelTopPortable.Size = new System.Drawing.Size(999, 283);
            this.panelTopPortable.TabIndex = MAX_CONTACTS;
            //
            // lblErShortPressTimePotable
            //
            this.lblErShortPressTimePotable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblErShortPressTimePotable.AutoSize = true;
            this.lblErShortPressTimePotable.Location = new System.Drawing.Point(552, 14);
            this.lblErShortPressTimePotable.Margin = new Padding(4, 0, 4, 0);
            this.lblErShortPressTimePotable.Name = "lblErShortPressTimePotable";
            this.lblErShortPressTimePotable.Size = new System.Drawing.Size(84, 17);
            this.lblErShortPressTimePotable.TabIndex = 48;
            this.lblErShortPressTimePotable.Text = "milliseconds";
            //
            // numErShortPressDurationPortable
            //
            this.numErShortPressDurationPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.numErShortPressDurationPortable.BackColor = System.Drawing.SystemColors.Window;
            this.numErShortPressDurationPortable.Increment = new decimal(new int[] {MAX_CONTACTS,0,0,0});
            this.numErShortPressDurationPortable.Location = new System.Drawing.Point(477, 9);
            this.numErShortPressDurationPortable.Margin = new Padding(4);
            this.numErShortPressDurationPortable.Maximum = new decimal(new int[] {750,0,0,0});
            this.numErShortPressDurationPortable.Minimum = new decimal(new int[] {MAX_CONTACTS,0,0,0});
            this.numErShortPressDurationPortable.Name = "numErShortPressDurationPortable";
            this.numErShortPressDurationPortable.ReadOnly = true;
            this.numErShortPressDurationPortable.Size = new System.Drawing.Size(65, 22);
            this.numErShortPressDurationPortable.TabIndex = 47;
            this.numErShortPressDurationPortable.Value = new decimal(new int[] {100,0,0,0});
            this.numErShortPressDurationPortable.ValueChanged += new System.EventHandler(this.numErShortPressDuration_ValueChanged);
            //
            // lblErShorPressDurationPotable
            //
            this.lblErShorPressDurationPotable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblErShorPressDurationPotable.AutoSize = true;
            this.lblErShorPressDurationPotable.Location = new System.Drawing.Point(257, 14);
            this.lblErShorPressDurationPotable.Margin = new Padding(4, 0, 4, 0);
            this.lblErShorPressDurationPotable.Name = "lblErShorPressDurationPotable";
            this.lblErShorPressDurationPotable.Size = new System.Drawing.Size(215, 17);
            this.lblErShorPressDurationPotable.TabIndex = 46;
            this.lblErShorPressDurationPotable.Text = "Emergency Short Press Duration";
            //
            // lblLongPressDur
            //
            this.lblLongPressDur.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblLongPressDur.AutoSize = true;
            this.lblLongPressDur.Location = new System.Drawing.Point(333, 38);
            this.lblLongPressDur.Margin = new Padding(4, 0, 4, 0);
            this.lblLongPressDur.Name = "lblLongPressDur";
            this.lblLongPressDur.Size = new System.Drawing.Size(138, 17);
            this.lblLongPressDur.TabIndex = 5;
            this.lblLongPressDur.Text = "Long Press Duration";
            //
            // lblShortPress
            //
            this.lblShortPress.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblShortPress.AutoSize = true;
            this.lblShortPress.Location = new System.Drawing.Point(381, 63);
            this.lblShortPress.Margin = new Padding(4, 0, 4, 0);
            this.lblShortPress.Name = "lblShortPress";
            this.lblShortPress.Size = new System.Drawing.Size(82, 17);
            this.lblShortPress.TabIndex = 7;
            this.lblShortPress.Text = "Short Press";
            //
            // lblLongPress
            //
            this.lblLongPress.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblLongPress.AutoSize = true;
            this.lblLongPress.Location = new System.Drawing.Point(600, 63);
            this.lblLongPress.Margin = new Padding(4, 0, 4, 0);
            this.lblLongPress.Name = "lblLongPress";
            this.lblLongPress.Size = new System.Drawing.Size(80, 17);
            this.lblLongPress.TabIndex = 8;
            this.lblLongPress.Text = "Long Press";
            //
            // lblOrangeBtn
            //
            this.lblOrangeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblOrangeBtn.AutoSize = true;
            this.lblOrangeBtn.Location = new System.Drawing.Point(217, 86);
            this.lblOrangeBtn.Margin = new Padding(4, 0, 4, 0);
            this.lblOrangeBtn.Name = "lblOrangeBtn";
            this.lblOrangeBtn.Size = new System.Drawing.Size(101, 17);
            this.lblOrangeBtn.TabIndex = 9;
            this.lblOrangeBtn.Text = "Orange Button";
            //
            // lblSideBtn1
            //
            this.lblSideBtn1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblSideBtn1.AutoSize = true;
            this.lblSideBtn1.Location = new System.Drawing.Point(224, 119);
            this.lblSideBtn1.Margin = new Padding(4, 0, 4, 0);
            this.lblSideBtn1.Name = "lblSideBtn1";
            this.lblSideBtn1.Size = new System.Drawing.Size(93, 17);
            this.lblSideBtn1.TabIndex = MAX_TEXT_MESSAGES;
            this.lblSideBtn1.Text = "Side Button 1";
            //
            // label69
            //
            this.label69.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(552, 39);
            this.label69.Margin = new Padding(4, 0, 4, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(84, 17);
            this.label69.TabIndex = 45;
            this.label69.Text = "milliseconds";
            //
            // lblSideBtn3
            //
            this.lblSideBtn3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblSideBtn3.AutoSize = true;
            this.lblSideBtn3.Location = new System.Drawing.Point(224, 186);
            this.lblSideBtn3.Margin = new Padding(4, 0, 4, 0);
            this.lblSideBtn3.Name = "lblSideBtn3";
            this.lblSideBtn3.Size = new System.Drawing.Size(93, 17);
            this.lblSideBtn3.TabIndex = 11;
            this.lblSideBtn3.Text = "Side Button 3";
            //
            // numLongPressDurationPortable
            //
            this.numLongPressDurationPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.numLongPressDurationPortable.BackColor = System.Drawing.SystemColors.Window;
            this.numLongPressDurationPortable.Increment = new decimal(new int[] {250,0,0,0});
            this.numLongPressDurationPortable.Location = new System.Drawing.Point(477, 36);
            this.numLongPressDurationPortable.Margin = new Padding(4);
            this.numLongPressDurationPortable.Maximum = new decimal(new int[] {3750,0,0,0});
            this.numLongPressDurationPortable.Minimum = new decimal(new int[] {1000,0,0,0});
            this.numLongPressDurationPortable.Name = "numLongPressDurationPortable";
            this.numLongPressDurationPortable.ReadOnly = true;
            this.numLongPressDurationPortable.Size = new System.Drawing.Size(67, 22);
            this.numLongPressDurationPortable.TabIndex = 0;
            this.numLongPressDurationPortable.Value = new decimal(new int[] {1000,0,0,0});
            this.numLongPressDurationPortable.ValueChanged += new System.EventHandler(this.numLongPressDuration_ValueChanged);
            //
            // lblSideBtn2
            //
            this.lblSideBtn2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblSideBtn2.AutoSize = true;
            this.lblSideBtn2.Location = new System.Drawing.Point(224, 153);
            this.lblSideBtn2.Margin = new Padding(4, 0, 4, 0);
            this.lblSideBtn2.Name = "lblSideBtn2";
            this.lblSideBtn2.Size = new System.Drawing.Size(93, 17);
            this.lblSideBtn2.TabIndex = 12;
            this.lblSideBtn2.Text = "Side Button 2";
            //
            // lblFrontBtn1
            //
            this.lblFrontBtn1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblFrontBtn1.AutoSize = true;
            this.lblFrontBtn1.Location = new System.Drawing.Point(220, 220);
            this.lblFrontBtn1.Margin = new Padding(4, 0, 4, 0);
            this.lblFrontBtn1.Name = "lblFrontBtn1";
            this.lblFrontBtn1.Size = new System.Drawing.Size(98, 17);
            this.lblFrontBtn1.TabIndex = 13;
            this.lblFrontBtn1.Text = "Front Button 1";
            //
            // lblFrontBtn2
            //
            this.lblFrontBtn2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblFrontBtn2.AutoSize = true;
            this.lblFrontBtn2.Location = new System.Drawing.Point(220, REVERT_ZONE_MULTIGROUP);
            this.lblFrontBtn2.Margin = new Padding(4, 0, 4, 0);
            this.lblFrontBtn2.Name = "lblFrontBtn2";
            this.lblFrontBtn2.Size = new System.Drawing.Size(98, 17);
            this.lblFrontBtn2.TabIndex = 14;
            this.lblFrontBtn2.Text = "Front Button 2";
            //
            // cbOrangeBtnShort
            //
            this.cbOrangeBtnShort.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbOrangeBtnShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrangeBtnShort.FormattingEnabled = true;
            this.cbOrangeBtnShort.Location = new System.Drawing.Point(325, 82);
            this.cbOrangeBtnShort.Margin = new System.Windows.Forms.Padding(4);
            this.cbOrangeBtnShort.Name = "cbOrangeBtnShort";
            this.cbOrangeBtnShort.Size = new System.Drawing.Size(219, 24);
            this.cbOrangeBtnShort.TabIndex = 1;
            this.cbOrangeBtnShort.SelectedIndexChanged += new System.EventHandler(this.cbOrangeBtnShort_SelectedIndexChanged);
            //
            // cbOrangeBtnLong
            //
            this.cbOrangeBtnLong.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbOrangeBtnLong.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrangeBtnLong.FormattingEnabled = true;
            this.cbOrangeBtnLong.Location = new System.Drawing.Point(561, 81);
            this.cbOrangeBtnLong.Margin = new System.Windows.Forms.Padding(4);
            this.cbOrangeBtnLong.Name = "cbOrangeBtnLong";
            this.cbOrangeBtnLong.Size = new System.Drawing.Size(219, 24);
            this.cbOrangeBtnLong.TabIndex = 2;
            this.cbOrangeBtnLong.SelectedIndexChanged += new System.EventHandler(this.cbOrangeBtnLong_SelectedIndexChanged);
            //
            // cbSideBtn1Short
            //
            this.cbSideBtn1Short.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbSideBtn1Short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn1Short.FormattingEnabled = true;
            this.cbSideBtn1Short.Location = new System.Drawing.Point(325, 116);
            this.cbSideBtn1Short.Margin = new System.Windows.Forms.Padding(4);
            this.cbSideBtn1Short.Name = "cbSideBtn1Short";
            this.cbSideBtn1Short.Size = new System.Drawing.Size(219, 24);
            this.cbSideBtn1Short.TabIndex = 3;
            this.cbSideBtn1Short.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn1Short_SelectedIndexChanged);
            //
            // cbSideBtn2Short
            //
            this.cbSideBtn2Short.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbSideBtn2Short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn2Short.FormattingEnabled = true;
            this.cbSideBtn2Short.Location = new System.Drawing.Point(325, 149);
            this.cbSideBtn2Short.Margin = new System.Windows.Forms.Padding(4);
            this.cbSideBtn2Short.Name = "cbSideBtn2Short";
            this.cbSideBtn2Short.Size = new System.Drawing.Size(219, 24);
            this.cbSideBtn2Short.TabIndex = 5;
            this.cbSideBtn2Short.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn2Short_SelectedIndexChanged);
            //
            // cbSideBtn3Short
            //
            this.cbSideBtn3Short.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbSideBtn3Short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn3Short.FormattingEnabled = true;
            this.cbSideBtn3Short.Location = new System.Drawing.Point(325, 182);
            this.cbSideBtn3Short.Margin = new System.Windows.Forms.Padding(4);
            this.cbSideBtn3Short.Name = "cbSideBtn3Short";
            this.cbSideBtn3Short.Size = new System.Drawing.Size(219, 24);
            this.cbSideBtn3Short.TabIndex = 7;
            this.cbSideBtn3Short.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn3Short_SelectedIndexChanged);
            //
            // cbFrontBtn1ShortPortable
            //
            this.cbFrontBtn1ShortPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn1ShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn1ShortPortable.FormattingEnabled = true;
            this.cbFrontBtn1ShortPortable.Location = new System.Drawing.Point(325, 217);
            this.cbFrontBtn1ShortPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn1ShortPortable.Name = "cbFrontBtn1ShortPortable";
            this.cbFrontBtn1ShortPortable.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn1ShortPortable.TabIndex = 9;
            this.cbFrontBtn1ShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn1Short_SelectedIndexChanged);
            //
            // cbFrontBtn2ShortPortable
            //
            this.cbFrontBtn2ShortPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn2ShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn2ShortPortable.FormattingEnabled = true;
            this.cbFrontBtn2ShortPortable.Location = new System.Drawing.Point(325, 250);
            this.cbFrontBtn2ShortPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn2ShortPortable.Name = "cbFrontBtn2ShortPortable";
            this.cbFrontBtn2ShortPortable.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn2ShortPortable.TabIndex = 11;
            this.cbFrontBtn2ShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn2Short_SelectedIndexChanged);
            //
            // cbSideBtn1Long
            //
            this.cbSideBtn1Long.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbSideBtn1Long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn1Long.FormattingEnabled = true;
            this.cbSideBtn1Long.Location = new System.Drawing.Point(561, 116);
            this.cbSideBtn1Long.Margin = new System.Windows.Forms.Padding(4);
            this.cbSideBtn1Long.Name = "cbSideBtn1Long";
            this.cbSideBtn1Long.Size = new System.Drawing.Size(219, 24);
            this.cbSideBtn1Long.TabIndex = 4;
            this.cbSideBtn1Long.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn1Long_SelectedIndexChanged);
            //
            // cbSideBtn2Long
            //
            this.cbSideBtn2Long.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbSideBtn2Long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn2Long.FormattingEnabled = true;
            this.cbSideBtn2Long.Location = new System.Drawing.Point(561, 149);
            this.cbSideBtn2Long.Margin = new System.Windows.Forms.Padding(4);
            this.cbSideBtn2Long.Name = "cbSideBtn2Long";
            this.cbSideBtn2Long.Size = new System.Drawing.Size(219, 24);
            this.cbSideBtn2Long.TabIndex = 6;
            this.cbSideBtn2Long.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn2Long_SelectedIndexChanged);
            //
            // cbSideBtn3Long
            //
            this.cbSideBtn3Long.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbSideBtn3Long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn3Long.FormattingEnabled = true;
            this.cbSideBtn3Long.Location = new System.Drawing.Point(561, 182);
            this.cbSideBtn3Long.Margin = new System.Windows.Forms.Padding(4);
            this.cbSideBtn3Long.Name = "cbSideBtn3Long";
            this.cbSideBtn3Long.Size = new System.Drawing.Size(219, 24);
            this.cbSideBtn3Long.TabIndex = 8;
            this.cbSideBtn3Long.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn3Long_SelectedIndexChanged);
            //
            // cbFrontBtn1LongPortable
            //
            this.cbFrontBtn1LongPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn1LongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn1LongPortable.FormattingEnabled = true;
            this.cbFrontBtn1LongPortable.Location = new System.Drawing.Point(561, 217);
            this.cbFrontBtn1LongPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn1LongPortable.Name = "cbFrontBtn1LongPortable";
            this.cbFrontBtn1LongPortable.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn1LongPortable.TabIndex = MAX_TEXT_MESSAGES;
            this.cbFrontBtn1LongPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn1Long_SelectedIndexChanged);
            //
            // cbFrontBtn2LongPortable
            //
            this.cbFrontBtn2LongPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn2LongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn2LongPortable.FormattingEnabled = true;
            this.cbFrontBtn2LongPortable.Location = new System.Drawing.Point(561, 250);
            this.cbFrontBtn2LongPortable.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn2LongPortable.Name = "cbFrontBtn2LongPortable";
            this.cbFrontBtn2LongPortable.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn2LongPortable.TabIndex = 12;
            this.cbFrontBtn2LongPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn2Long_SelectedIndexChanged);
            //
            // panelButtonsMobile
            //
            this.panelButtonsMobile.AutoScroll = true;
            this.panelButtonsMobile.Controls.Add(this.panelOtcMobile);
            this.panelButtonsMobile.Controls.Add(this.lblOtcMobile);
            this.panelButtonsMobile.Controls.Add(this.panelAccMobile);
            this.panelButtonsMobile.Controls.Add(this.lblAccessoryButtonsMobile);
            this.panelButtonsMobile.Controls.Add(this.panelTopMobile);
            this.panelButtonsMobile.Controls.Add(this.lblButtonsMobile);
            this.panelButtonsMobile.Controls.Add(this.lblOneTouchCallMobile);
            this.panelButtonsMobile.Controls.Add(this.label96);
            this.panelButtonsMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtonsMobile.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsMobile.Margin = new System.Windows.Forms.Padding(4);
            this.panelButtonsMobile.Name = "panelButtonsMobile";
            this.panelButtonsMobile.Size = new System.Drawing.Size(1000, 684);
            this.panelButtonsMobile.TabIndex = 117;
            //
            // panelOtcMobile
            //
            this.panelOtcMobile.AutoScroll = true;
            this.panelOtcMobile.Controls.Add(this.tblOneTouchCallMobile);
            this.panelOtcMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOtcMobile.Location = new System.Drawing.Point(0, 487);
            this.panelOtcMobile.Margin = new System.Windows.Forms.Padding(4);
            this.panelOtcMobile.Name = "panelOtcMobile";
            this.panelOtcMobile.Size = new System.Drawing.Size(1000, 197);
            this.panelOtcMobile.TabIndex = 58;
            //
            // tblOneTouchCallMobile
            //
            this.tblOneTouchCallMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.tblOneTouchCallMobile.AutoScroll = true;
            this.tblOneTouchCallMobile.AutoSize = true;
            this.tblOneTouchCallMobile.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblOneTouchCallMobile.ColumnCount = 1;
            this.tblOneTouchCallMobile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblOneTouchCallMobile.Location = new System.Drawing.Point(12, 11);
            this.tblOneTouchCallMobile.Margin = new System.Windows.Forms.Padding(4);
            this.tblOneTouchCallMobile.Name = "tblOneTouchCallMobile";
            this.tblOneTouchCallMobile.RowCount = 1;
            this.tblOneTouchCallMobile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tblOneTouchCallMobile.Size = new System.Drawing.Size(877, 83);
            this.tblOneTouchCallMobile.TabIndex = 46;
            //
            // lblOtcMobile
            //
            this.lblOtcMobile.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblOtcMobile.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOtcMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOtcMobile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOtcMobile.Location = new System.Drawing.Point(0, 456);
            this.lblOtcMobile.Margin = new Padding(4, 0, 4, 0);
            this.lblOtcMobile.Name = "lblOtcMobile";
            this.lblOtcMobile.Size = new System.Drawing.Size(1000, 31);
            this.lblOtcMobile.TabIndex = 49;
            this.lblOtcMobile.Text = "One Touch Access";
            this.lblOtcMobile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // panelAccMobile
            //
            this.panelAccMobile.Controls.Add(this.label74);
            this.panelAccMobile.Controls.Add(this.label73);
            this.panelAccMobile.Controls.Add(this.label71);
            this.panelAccMobile.Controls.Add(this.label70);
            this.panelAccMobile.Controls.Add(this.label51);
            this.panelAccMobile.Controls.Add(this.cbAccNoDotBtnShortMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc1DotBtnShortMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc2DotBtnLongMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc2DotBtnShortMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc1DotBtnLongMobile);
            this.panelAccMobile.Controls.Add(this.cbAccNoDotBtnLongMobile);
            this.panelAccMobile.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAccMobile.Location = new System.Drawing.Point(0, 300);
            this.panelAccMobile.Margin = new System.Windows.Forms.Padding(4);
            this.panelAccMobile.Name = "panelAccMobile";
            this.panelAccMobile.Size = new System.Drawing.Size(1000, 156);
            this.panelAccMobile.TabIndex = 57;
            //
            // label74
            //
            this.label74.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(395, 12);
            this.label74.Margin = new Padding(4, 0, 4, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(82, 17);
            this.label74.TabIndex = 28;
            this.label74.Text = "Short Press";
            //
            // label73
            //
            this.label73.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(629, 12);
            this.label73.Margin = new Padding(4, 0, 4, 0);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(80, 17);
            this.label73.TabIndex = 29;
            this.label73.Text = "Long Press";
            //
            // label71
            //
            this.label71.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(217, 43);
            this.label71.Margin = new Padding(4, 0, 4, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(97, 17);
            this.label71.TabIndex = 31;
            this.label71.Text = "No Dot Button";
            //
            // label70
            //
            this.label70.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(228, 114);
            this.label70.Margin = new Padding(4, 0, 4, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(88, 17);
            this.label70.TabIndex = 32;
            this.label70.Text = "2-Dot Button";
            //
            // label51
            //
            this.label51.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(228, 79);
            this.label51.Margin = new Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(88, 17);
            this.label51.TabIndex = 33;
            this.label51.Text = "1-Dot Button";
            //
            // cbAccNoDotBtnShortMobile
            //
            this.cbAccNoDotBtnShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAccNoDotBtnShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccNoDotBtnShortMobile.FormattingEnabled = true;
            this.cbAccNoDotBtnShortMobile.Location = new System.Drawing.Point(325, 39);
            this.cbAccNoDotBtnShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbAccNoDotBtnShortMobile.Name = "cbAccNoDotBtnShortMobile";
            this.cbAccNoDotBtnShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbAccNoDotBtnShortMobile.TabIndex = 9;
            this.cbAccNoDotBtnShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbAccNoDotBtnShortMobile_SelectedIndexChanged);
            //
            // cbAcc1DotBtnShortMobile
            //
            this.cbAcc1DotBtnShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc1DotBtnShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc1DotBtnShortMobile.FormattingEnabled = true;
            this.cbAcc1DotBtnShortMobile.Location = new System.Drawing.Point(325, 75);
            this.cbAcc1DotBtnShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc1DotBtnShortMobile.Name = "cbAcc1DotBtnShortMobile";
            this.cbAcc1DotBtnShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbAcc1DotBtnShortMobile.TabIndex = 11;
            this.cbAcc1DotBtnShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbAcc1DotBtnShortMobile_SelectedIndexChanged);
            //
            // cbAcc2DotBtnLongMobile
            //
            this.cbAcc2DotBtnLongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc2DotBtnLongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc2DotBtnLongMobile.FormattingEnabled = true;
            this.cbAcc2DotBtnLongMobile.Location = new System.Drawing.Point(559, 111);
            this.cbAcc2DotBtnLongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc2DotBtnLongMobile.Name = "cbAcc2DotBtnLongMobile";
            this.cbAcc2DotBtnLongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbAcc2DotBtnLongMobile.TabIndex = 14;
            this.cbAcc2DotBtnLongMobile.SelectedIndexChanged += new System.EventHandler(this.cbAcc2DotBtnLongMobile_SelectedIndexChanged);
            //
            // cbAcc2DotBtnShortMobile
            //
            this.cbAcc2DotBtnShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc2DotBtnShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc2DotBtnShortMobile.FormattingEnabled = true;
            this.cbAcc2DotBtnShortMobile.Location = new System.Drawing.Point(325, 111);
            this.cbAcc2DotBtnShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc2DotBtnShortMobile.Name = "cbAcc2DotBtnShortMobile";
            this.cbAcc2DotBtnShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbAcc2DotBtnShortMobile.TabIndex = 13;
            this.cbAcc2DotBtnShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbAcc2DotBtnShortMobile_SelectedIndexChanged);
            //
            // cbAcc1DotBtnLongMobile
            //
            this.cbAcc1DotBtnLongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAcc1DotBtnLongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcc1DotBtnLongMobile.FormattingEnabled = true;
            this.cbAcc1DotBtnLongMobile.Location = new System.Drawing.Point(559, 75);
            this.cbAcc1DotBtnLongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbAcc1DotBtnLongMobile.Name = "cbAcc1DotBtnLongMobile";
            this.cbAcc1DotBtnLongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbAcc1DotBtnLongMobile.TabIndex = 12;
            this.cbAcc1DotBtnLongMobile.SelectedIndexChanged += new System.EventHandler(this.cbAcc1DotBtnLongMobile_SelectedIndexChanged);
            //
            // cbAccNoDotBtnLongMobile
            //
            this.cbAccNoDotBtnLongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbAccNoDotBtnLongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccNoDotBtnLongMobile.FormattingEnabled = true;
            this.cbAccNoDotBtnLongMobile.Location = new System.Drawing.Point(559, 39);
            this.cbAccNoDotBtnLongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbAccNoDotBtnLongMobile.Name = "cbAccNoDotBtnLongMobile";
            this.cbAccNoDotBtnLongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbAccNoDotBtnLongMobile.TabIndex = MAX_TEXT_MESSAGES;
            this.cbAccNoDotBtnLongMobile.SelectedIndexChanged += new System.EventHandler(this.cbAccNoDotBtnLongMobile_SelectedIndexChanged);
            //
            // lblAccessoryButtonsMobile
            //
            this.lblAccessoryButtonsMobile.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblAccessoryButtonsMobile.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccessoryButtonsMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblAccessoryButtonsMobile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblAccessoryButtonsMobile.Location = new System.Drawing.Point(0, 269);
            this.lblAccessoryButtonsMobile.Margin = new Padding(4, 0, 4, 0);
            this.lblAccessoryButtonsMobile.Name = "lblAccessoryButtonsMobile";
            this.lblAccessoryButtonsMobile.Size = new System.Drawing.Size(1000, 31);
            this.lblAccessoryButtonsMobile.TabIndex = 47;
            this.lblAccessoryButtonsMobile.Text = "Accessory Buttons";
            this.lblAccessoryButtonsMobile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // panelTopMobile
            //
            this.panelTopMobile.Controls.Add(this.lblErPressTime);
            this.panelTopMobile.Controls.Add(this.numErShortPressDurationMobile);
            this.panelTopMobile.Controls.Add(this.lblErShortPressDuration);
            this.panelTopMobile.Controls.Add(this.label95);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn4LongMobile);
            this.panelTopMobile.Controls.Add(this.label94);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn3LongMobile);
            this.panelTopMobile.Controls.Add(this.label93);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn4ShortMobile);
            this.panelTopMobile.Controls.Add(this.label86);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn3ShortMobile);
            this.panelTopMobile.Controls.Add(this.label82);
            this.panelTopMobile.Controls.Add(this.lblFrontBtn4);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn1ShortMobile);
            this.panelTopMobile.Controls.Add(this.lblFrontBtn3);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn2ShortMobile);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn1LongMobile);
            this.panelTopMobile.Controls.Add(this.cbFrontBtn2LongMobile);
            this.panelTopMobile.Controls.Add(this.numLongPressDurationMobile);
            this.panelTopMobile.Controls.Add(this.label47);
            this.panelTopMobile.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopMobile.Location = new System.Drawing.Point(0, 31);
            this.panelTopMobile.Margin = new System.Windows.Forms.Padding(4);
            this.panelTopMobile.Name = "panelTopMobile";
            this.panelTopMobile.Size = new System.Drawing.Size(1000, 238);
            this.panelTopMobile.TabIndex = 56;
            //
            // lblErPressTime
            //
            this.lblErPressTime.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblErPressTime.AutoSize = true;
            this.lblErPressTime.Location = new System.Drawing.Point(557, 17);
            this.lblErPressTime.Margin = new Padding(4, 0, 4, 0);
            this.lblErPressTime.Name = "lblErPressTime";
            this.lblErPressTime.Size = new System.Drawing.Size(84, 17);
            this.lblErPressTime.TabIndex = 58;
            this.lblErPressTime.Text = "milliseconds";
            //
            // numErShortPressDurationMobile
            //
            this.numErShortPressDurationMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.numErShortPressDurationMobile.BackColor = System.Drawing.SystemColors.Window;
            this.numErShortPressDurationMobile.Increment = new decimal(new int[] {MAX_CONTACTS,0,0,0});
            this.numErShortPressDurationMobile.Location = new System.Drawing.Point(483, 12);
            this.numErShortPressDurationMobile.Margin = new Padding(4);
            this.numErShortPressDurationMobile.Maximum = new decimal(new int[] {750,0,0,0});
            this.numErShortPressDurationMobile.Minimum = new decimal(new int[] {MAX_CONTACTS,0,0,0});
            this.numErShortPressDurationMobile.Name = "numErShortPressDurationMobile";
            this.numErShortPressDurationMobile.ReadOnly = true;
            this.numErShortPressDurationMobile.Size = new System.Drawing.Size(67, 22);
            this.numErShortPressDurationMobile.TabIndex = 57;
            this.numErShortPressDurationMobile.Value = new decimal(new int[] {100,0,0,0});
            this.numErShortPressDurationMobile.ValueChanged += new System.EventHandler(this.numErShortPressDuration_ValueChanged);
            //
            // lblErShortPressDuration
            //
            this.lblErShortPressDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblErShortPressDuration.AutoSize = true;
            this.lblErShortPressDuration.Location = new System.Drawing.Point(260, 17);
            this.lblErShortPressDuration.Margin = new Padding(4, 0, 4, 0);
            this.lblErShortPressDuration.Name = "lblErShortPressDuration";
            this.lblErShortPressDuration.Size = new System.Drawing.Size(219, 17);
            this.lblErShortPressDuration.TabIndex = 56;
            this.lblErShortPressDuration.Text = "Emergency  Short Press Duration";
            //
            // label95
            //
            this.label95.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(340, 48);
            this.label95.Margin = new Padding(4, 0, 4, 0);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(138, 17);
            this.label95.TabIndex = 5;
            this.label95.Text = "Long Press Duration";
            //
            // cbFrontBtn4LongMobile
            //
            this.cbFrontBtn4LongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn4LongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn4LongMobile.FormattingEnabled = true;
            this.cbFrontBtn4LongMobile.Location = new System.Drawing.Point(559, 198);
            this.cbFrontBtn4LongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn4LongMobile.Name = "cbFrontBtn4LongMobile";
            this.cbFrontBtn4LongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn4LongMobile.TabIndex = 8;
            this.cbFrontBtn4LongMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn4LongMobile_SelectedIndexChanged);
            //
            // label94
            //
            this.label94.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(395, 66);
            this.label94.Margin = new Padding(4, 0, 4, 0);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(82, 17);
            this.label94.TabIndex = 7;
            this.label94.Text = "Short Press";
            //
            // cbFrontBtn3LongMobile
            //
            this.cbFrontBtn3LongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn3LongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn3LongMobile.FormattingEnabled = true;
            this.cbFrontBtn3LongMobile.Location = new System.Drawing.Point(559, 162);
            this.cbFrontBtn3LongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn3LongMobile.Name = "cbFrontBtn3LongMobile";
            this.cbFrontBtn3LongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn3LongMobile.TabIndex = 6;
            this.cbFrontBtn3LongMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn3LongMobile_SelectedIndexChanged);
            //
            // label93
            //
            this.label93.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(629, 66);
            this.label93.Margin = new Padding(4, 0, 4, 0);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(80, 17);
            this.label93.TabIndex = 8;
            this.label93.Text = "Long Press";
            //
            // cbFrontBtn4ShortMobile
            //
            this.cbFrontBtn4ShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn4ShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn4ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn4ShortMobile.Location = new System.Drawing.Point(325, 198);
            this.cbFrontBtn4ShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn4ShortMobile.Name = "cbFrontBtn4ShortMobile";
            this.cbFrontBtn4ShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn4ShortMobile.TabIndex = 7;
            this.cbFrontBtn4ShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn4ShortMobile_SelectedIndexChanged);
            //
            // label86
            //
            this.label86.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(219, 94);
            this.label86.Margin = new Padding(4, 0, 4, 0);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(98, 17);
            this.label86.TabIndex = 13;
            this.label86.Text = "Front Button 1";
            //
            // cbFrontBtn3ShortMobile
            //
            this.cbFrontBtn3ShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn3ShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn3ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn3ShortMobile.Location = new System.Drawing.Point(325, 162);
            this.cbFrontBtn3ShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn3ShortMobile.Name = "cbFrontBtn3ShortMobile";
            this.cbFrontBtn3ShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn3ShortMobile.TabIndex = 5;
            this.cbFrontBtn3ShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn3ShortMobile_SelectedIndexChanged);
            //
            // label82
            //
            this.label82.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(219, 129);
            this.label82.Margin = new Padding(4, 0, 4, 0);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(98, 17);
            this.label82.TabIndex = 14;
            this.label82.Text = "Front Button 2";
            //
            // lblFrontBtn4
            //
            this.lblFrontBtn4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblFrontBtn4.AutoSize = true;
            this.lblFrontBtn4.Location = new System.Drawing.Point(219, 202);
            this.lblFrontBtn4.Margin = new Padding(4, 0, 4, 0);
            this.lblFrontBtn4.Name = "lblFrontBtn4";
            this.lblFrontBtn4.Size = new System.Drawing.Size(98, 17);
            this.lblFrontBtn4.TabIndex = 55;
            this.lblFrontBtn4.Text = "Front Button 4";
            //
            // cbFrontBtn1ShortMobile
            //
            this.cbFrontBtn1ShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn1ShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn1ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn1ShortMobile.Location = new System.Drawing.Point(325, 90);
            this.cbFrontBtn1ShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn1ShortMobile.Name = "cbFrontBtn1ShortMobile";
            this.cbFrontBtn1ShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn1ShortMobile.TabIndex = 1;
            this.cbFrontBtn1ShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn1ShortMobile_SelectedIndexChanged);
            //
            // lblFrontBtn3
            //
            this.lblFrontBtn3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblFrontBtn3.AutoSize = true;
            this.lblFrontBtn3.Location = new System.Drawing.Point(219, 166);
            this.lblFrontBtn3.Margin = new Padding(4, 0, 4, 0);
            this.lblFrontBtn3.Name = "lblFrontBtn3";
            this.lblFrontBtn3.Size = new System.Drawing.Size(98, 17);
            this.lblFrontBtn3.TabIndex = 54;
            this.lblFrontBtn3.Text = "Front Button 3";
            //
            // cbFrontBtn2ShortMobile
            //
            this.cbFrontBtn2ShortMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn2ShortMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn2ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn2ShortMobile.Location = new System.Drawing.Point(325, 126);
            this.cbFrontBtn2ShortMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn2ShortMobile.Name = "cbFrontBtn2ShortMobile";
            this.cbFrontBtn2ShortMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn2ShortMobile.TabIndex = 3;
            this.cbFrontBtn2ShortMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn2ShortMobile_SelectedIndexChanged);
            //
            // cbFrontBtn1LongMobile
            //
            this.cbFrontBtn1LongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn1LongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn1LongMobile.FormattingEnabled = true;
            this.cbFrontBtn1LongMobile.Location = new System.Drawing.Point(559, 90);
            this.cbFrontBtn1LongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn1LongMobile.Name = "cbFrontBtn1LongMobile";
            this.cbFrontBtn1LongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn1LongMobile.TabIndex = 2;
            this.cbFrontBtn1LongMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn1LongMobile_SelectedIndexChanged);
            //
            // cbFrontBtn2LongMobile
            //
            this.cbFrontBtn2LongMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.cbFrontBtn2LongMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn2LongMobile.FormattingEnabled = true;
            this.cbFrontBtn2LongMobile.Location = new System.Drawing.Point(559, 126);
            this.cbFrontBtn2LongMobile.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrontBtn2LongMobile.Name = "cbFrontBtn2LongMobile";
            this.cbFrontBtn2LongMobile.Size = new System.Drawing.Size(219, 24);
            this.cbFrontBtn2LongMobile.TabIndex = 4;
            this.cbFrontBtn2LongMobile.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn2LongMobile_SelectedIndexChanged);
            //
            // numLongPressDurationMobile
            //
            this.numLongPressDurationMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.numLongPressDurationMobile.BackColor = System.Drawing.SystemColors.Window;
            this.numLongPressDurationMobile.Increment = new decimal(new int[] {250,0,0,0});
            this.numLongPressDurationMobile.Location = new System.Drawing.Point(483, 44);
            this.numLongPressDurationMobile.Margin = new Padding(4);
            this.numLongPressDurationMobile.Maximum = new decimal(new int[] {3750,0,0,0});
            this.numLongPressDurationMobile.Minimum = new decimal(new int[] {1000,0,0,0});
            this.numLongPressDurationMobile.Name = "numLongPressDurationMobile";
            this.numLongPressDurationMobile.ReadOnly = true;
            this.numLongPressDurationMobile.Size = new System.Drawing.Size(67, 22);
            this.numLongPressDurationMobile.TabIndex = 0;
            this.numLongPressDurationMobile.Value = new decimal(new int[] {1000,0,0,0});
            this.numLongPressDurationMobile.ValueChanged += new System.EventHandler(this.numLongPressDuration_ValueChanged);
            //
            // label47
            //
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(557, 48);
            this.label47.Margin = new Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(84, 17);
            this.label47.TabIndex = 45;
            this.label47.Text = "milliseconds";
            //
            // lblButtonsMobile
            //
            this.lblButtonsMobile.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblButtonsMobile.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblButtonsMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblButtonsMobile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblButtonsMobile.Location = new System.Drawing.Point(0, 0);
            this.lblButtonsMobile.Margin = new Padding(4, 0, 4, 0);
            this.lblButtonsMobile.Name = "lblButtonsMobile";
            this.lblButtonsMobile.Size = new System.Drawing.Size(1000, 31);
            this.lblButtonsMobile.TabIndex = 48;
            this.lblButtonsMobile.Text = "Buttons";
            this.lblButtonsMobile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // lblOneTouchCallMobile
            //
            this.lblOneTouchCallMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.lblOneTouchCallMobile.AutoSize = true;
            this.lblOneTouchCallMobile.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblOneTouchCallMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOneTouchCallMobile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOneTouchCallMobile.Location = new System.Drawing.Point(-1108, 624);
            this.lblOneTouchCallMobile.Margin = new Padding(4, 0, 4, 0);
            this.lblOneTouchCallMobile.Name = "lblOneTouchCallMobile";
            this.lblOneTouchCallMobile.Size = new System.Drawing.Size(143, 24);
            this.lblOneTouchCallMobile.TabIndex = 42;
            this.lblOneTouchCallMobile.Text = "One Touch Call";
            //
            // label96
            //
            this.label96.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label96.AutoSize = true;
            this.label96.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.label96.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label96.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label96.Location = new System.Drawing.Point(-1111, 5);
            this.label96.Margin = new Padding(4, 0, 4, 0);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(78, 25);
            this.label96.TabIndex = 1;
            this.label96.Text = "Buttons";
            //
            // panelMenu
            //
            this.panelMenu.AutoScroll = true;
            this.panelMenu.AutoSize = true;
            this.panelMenu.Controls.Add(this.panel5);
            this.panelMenu.Controls.Add(this.lblScanMenu);
            this.panelMenu.Controls.Add(this.panel4);
            this.panelMenu.Controls.Add(this.label12);
            this.panelMenu.Controls.Add(this.panel3);
            this.panelMenu.Controls.Add(this.label11);
            this.panelMenu.Controls.Add(this.panel2);
            this.panelMenu.Controls.Add(this.label10);
            this.panelMenu.Controls.Add(this.panel1);
            this.panelMenu.Controls.Add(this.label34);
            this.panelMenu.Controls.Add(this.label33);
            this.panelMenu.Controls.Add(this.lblContacts);
            this.panelMenu.Controls.Add(this.lblMenu);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Margin = new System.Windows.Forms.Padding(4);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(1000, 684);
            this.panelMenu.TabIndex = 6;
            //
            // panel5
            //
            this.panel5.AutoScroll = true;
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.chkUtilitiesTonesAlerts);
            this.panel5.Controls.Add(this.chkUtilitiesPrivacy);
            this.panel5.Controls.Add(this.chkUtilitiesPower);
            this.panel5.Controls.Add(this.chkUtilitiesBacklight);
            this.panel5.Controls.Add(this.chkUtilitiesLedIndicator);
            this.panel5.Controls.Add(this.chkUtilitiesKeypadLock);
            this.panel5.Controls.Add(this.chkUtilitiesIntroScreen);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 577);
            this.panel5.Margin = new System.Windows.Forms.Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(979, 200);
            this.panel5.TabIndex = 49;
            //
            // chkUtilitiesTonesAlerts
            //
            this.chkUtilitiesTonesAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.chkUtilitiesTonesAlerts.AutoSize = true;
            this.chkUtilitiesTonesAlerts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUtilitiesTonesAlerts.Checked = true;
            this.chkUtilitiesTonesAlerts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUtilitiesTonesAlerts.Location = new System.Drawing.Point(415, 11);
            this.chkUtilitiesTonesAlerts.Margin = new System.Windows.Forms.Padding(4);
            this.chkUtilitiesTonesAlerts.Name = "chkUtilitiesTonesAlerts";
            this.chkUtilitiesTonesAlerts.Size = new System.Drawing.Size(110, 21);
            this.chkUtilitiesTonesAlerts.TabIndex = 28;
            this.chkUtilitiesTonesAlerts.Text = "Tones/Alerts";
            this.chkUtilitiesTonesAlerts.UseVisualStyleBackColor = true;
            this.chkUtilitiesTonesAlerts.CheckedChanged += new System.EventHandler(this.chkUtilitiesTonesAlerts_CheckedChanged);
            //
            // chkUtilitiesPrivacy
            //
            this.chkUtilitiesPrivacy.AutoSize = true;
            this.chkUtilitiesPrivacy.Enabled = false;
            this.chkUtilitiesPrivacy.Location = new System.Drawing.Point(449, 175);
            this.chkUtilitiesPrivacy.Margin = new System.Windows.Forms.Padding(4);
            this.chkUtilitiesPrivacy.Name = "chkUtilitiesPrivacy";
            this.chkUtilitiesPrivacy.Size = new System.Drawing.Size(76, 21);
            this.chkUtilitiesPrivacy.TabIndex = 27;
            this.chkUtilitiesPrivacy.TabStop = false;
            this.chkUtilitiesPrivacy.Text = "Privacy";
            this.chkUtilitiesPrivacy.UseVisualStyleBackColor = true;
            this.chkUtilitiesPrivacy.CheckedChanged += new System.EventHandler(this.chkUtilitiesPrivacy_CheckedChanged);
            this.chkUtilitiesPrivacy.Visible = false;
            //
            // chkUtilitiesPower
            //
            this.chkUtilitiesPower.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.chkUtilitiesPower.AutoSize = true;
            this.chkUtilitiesPower.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUtilitiesPower.Checked = true;
            this.chkUtilitiesPower.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUtilitiesPower.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkUtilitiesPower.Location = new System.Drawing.Point(456, 39);
            this.chkUtilitiesPower.Margin = new System.Windows.Forms.Padding(4);
            this.chkUtilitiesPower.Name = "chkUtilitiesPower";
            this.chkUtilitiesPower.Size = new System.Drawing.Size(69, 21);
            this.chkUtilitiesPower.TabIndex = 22;
            this.chkUtilitiesPower.Text = "Power";
            this.chkUtilitiesPower.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkUtilitiesPower.UseVisualStyleBackColor = true;
            this.chkUtilitiesPower.CheckedChanged += new System.EventHandler(this.chkUtilitiesPower_CheckedChanged);
            //
            // chkUtilitiesBacklight
            //
            this.chkUtilitiesBacklight.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.chkUtilitiesBacklight.AutoSize = true;
            this.chkUtilitiesBacklight.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUtilitiesBacklight.Checked = true;
            this.chkUtilitiesBacklight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUtilitiesBacklight.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkUtilitiesBacklight.Location = new System.Drawing.Point(438, 71);
            this.chkUtilitiesBacklight.Margin = new System.Windows.Forms.Padding(4);
            this.chkUtilitiesBacklight.Name = "chkUtilitiesBacklight";
            this.chkUtilitiesBacklight.Size = new System.Drawing.Size(87, 21);
            this.chkUtilitiesBacklight.TabIndex = 23;
            this.chkUtilitiesBacklight.Text = "Backlight";
            this.chkUtilitiesBacklight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkUtilitiesBacklight.UseVisualStyleBackColor = true;
            this.chkUtilitiesBacklight.CheckedChanged += new System.EventHandler(this.chkUtilitiesBacklight_CheckedChanged);
            //
            // chkUtilitiesLedIndicator
            //
            this.chkUtilitiesLedIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.chkUtilitiesLedIndicator.AutoSize = true;
            this.chkUtilitiesLedIndicator.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUtilitiesLedIndicator.Checked = true;
            this.chkUtilitiesLedIndicator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUtilitiesLedIndicator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkUtilitiesLedIndicator.Location = new System.Drawing.Point(410, 138);
            this.chkUtilitiesLedIndicator.Margin = new System.Windows.Forms.Padding(4);
            this.chkUtilitiesLedIndicator.Name = "chkUtilitiesLedIndicator";
            this.chkUtilitiesLedIndicator.Size = new System.Drawing.Size(115, 21);
            this.chkUtilitiesLedIndicator.TabIndex = 26;
            this.chkUtilitiesLedIndicator.Text = "LED Indicator";
            this.chkUtilitiesLedIndicator.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkUtilitiesLedIndicator.UseVisualStyleBackColor = true;
            this.chkUtilitiesLedIndicator.CheckedChanged += new System.EventHandler(this.chkUtilitiesLedIndicator_CheckedChanged);
            //
            // chkUtilitiesKeypadLock
            //
            this.chkUtilitiesKeypadLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.chkUtilitiesKeypadLock.AutoSize = true;
            this.chkUtilitiesKeypadLock.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUtilitiesKeypadLock.Checked = true;
            this.chkUtilitiesKeypadLock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUtilitiesKeypadLock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkUtilitiesKeypadLock.Location = new System.Drawing.Point(412, 107);
            this.chkUtilitiesKeypadLock.Margin = new System.Windows.Forms.Padding(4);
            this.chkUtilitiesKeypadLock.Name = "chkUtilitiesKeypadLock";
            this.chkUtilitiesKeypadLock.Size = new System.Drawing.Size(112, 21);
            this.chkUtilitiesKeypadLock.TabIndex = 25;
        }
    }
}
