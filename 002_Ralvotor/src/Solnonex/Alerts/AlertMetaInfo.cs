using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralvotor.Solnonex.Alerts
{
    /// <summary>
    /// The AlertMetaInfo class describes the various properties for an Alert.
    /// <p>An instance of this type is stored in each enabled snapshot.</p>
    /// </summary>
    [Serializable]
    public class AlertMetaInfo : ICloneable
    {

        #region Fields
        private Font displayFont = new Font("Verdana", 8, FontStyle.Regular);
        private Color foreColor = Color.Black;
        /// <summary>
        /// Alpha 153 of 255 makes the default white background about 60 % opaque.
        /// </summary>
        private Color backColor = Color.FromArgb(153, Color.White);
        private DashStyle borderStyle = DashStyle.Solid;
        private float borderWidth = 1;
        private Color borderColor = Color.Black;
        private bool paintPriorityDescription = false;
        private int priority = 5;
        private string priorityDescription = "";
        private string alias = "";
        private bool isLatching = false;
        private bool isUserCleared = false;

        /// <summary>
        /// Default is Guid.Empty until a clearing user is assigned.
        /// </summary>
        private Guid clearingUser;

        #endregion

        #region Properties
        /// <summary>
        /// The display font.
        /// </summary>
        public Font DisplayFont
        {
            get { return displayFont; }
            set { displayFont = value; }
        }

        /// <summary>
        /// The display foreground color.
        /// </summary>
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        /// <summary>
        /// The display background color.
        /// </summary>
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// The display border style.
        /// </summary>
        public DashStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; }
        }

        /// <summary>
        /// The display border width.
        /// </summary>
        public float BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        /// <summary>
        /// The display border color.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Whether to include the priority description in the display.
        /// </summary>
        public bool PaintPriorityDescription
        {
            get { return paintPriorityDescription; }
            set { paintPriorityDescription = value; }
        }

        /// <summary>
        /// The priority of the alert. The default value is the lowest, 5.
        /// </summary>
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// The description of the priority.
        /// </summary>
        public string PriorityDescription
        {
            get { return priorityDescription; }
            set { priorityDescription = value; }
        }

        /// <summary>
        /// An alias for the snapshot.
        /// </summary>
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        /// <summary>
        /// Whether the alert is latching(that is whether it must be explicitly cleared by the user).
        /// </summary>
        public bool IsLatching
        {
            get { return isLatching; }
            set { isLatching = value; }
        }

        /// <summary>
        /// Whether the alert has been cleared by a user action.
        /// </summary>
        public bool IsUserCleared
        {
            get { return isUserCleared; }
            set { isUserCleared = value; }
        }

        /// <summary>
        /// The identifier of the user that originally cleared the alert.
        /// </summary>
        public Guid ClearingUser
        {
            get { return clearingUser; }
            set { clearingUser = value; }
        }
        #endregion

        #region Convenience Methods End note

        /// <summary>
        /// Generates XML that represents this class.
        /// </summary>
        /// <returns>XML string.</returns>
        public string XmlExport()
        {
             string AlertMetaInfoXmlFormat = "<AlertMetaInfo>{0}</AlertMetaInfo>";
             string AliasAndPriority = "<Alias>{0}</Alias><Priority><PriorityLevel>{1}</PriorityLevel><PriorityDescription>{2}</PriorityDescription></Priority>";
             string FontProperties = "<Font><FontFamily>{0}</FontFamily><FontSize>{1}</FontSize><FontStyle><FontIsBold>{2}</FontIsBold><FontIsItalics>{3}</FontIsItalics></FontStyle></Font>";
             string Appearance = "<Appearance>{0}</Appearance>";
             string PriorityDesc = "<ShowPriorityDesc>{0}</ShowPriorityDesc>";
             string Colors = "<Colors><BackColor>{0}</BackColor><ForeColor>{1}</ForeColor><BorderColor>{2}</BorderColor></Colors>";
             string Border = "<BorderStyle>{0}</BorderStyle><BorderWidth>{1}</BorderWidth>";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(string.Format(AliasAndPriority, System.Security.SecurityElement.Escape(this.alias), this.priority.ToString(), System.Security.SecurityElement.Escape(this.priorityDescription)));
            sb.Append(string.Format(FontProperties, System.Security.SecurityElement.Escape(this.displayFont.FontFamily.Name), this.displayFont.Size.ToString(), this.displayFont.Bold.ToString(), this.displayFont.Italic.ToString()));

            System.Text.StringBuilder appearanceProperties = new System.Text.StringBuilder();
            appearanceProperties.Append(string.Format(PriorityDesc, this.paintPriorityDescription.ToString()));
            appearanceProperties.Append(string.Format(Colors, this.backColor.ToString(), this.foreColor.ToString(), this.borderColor.ToString()));
            appearanceProperties.Append(string.Format(Border, this.borderStyle.ToString(), this.borderWidth.ToString()));

            // The display-related values are wrapped together inside one Appearance element after
            // the alias, priority and font elements.
            sb.Append(string.Format(Appearance, appearanceProperties.ToString()));

            return string.Format(AlertMetaInfoXmlFormat, sb.ToString());
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Returns a copy of the object (required by ICloneable).
        /// </summary>
        /// <returns>A copy of this AlertMetaInfo instance.</returns>
        public object Clone()
        {
            AlertMetaInfo ami = new AlertMetaInfo();

            ami.Alias = this.alias;
            ami.BackColor = this.backColor;
            ami.BorderWidth = this.borderWidth;
            ami.BorderColor = this.borderColor;
            ami.BorderStyle = this.borderStyle;
            ami.DisplayFont = (Font)this.displayFont.Clone();
            ami.ForeColor = this.foreColor;
            ami.PaintPriorityDescription = this.paintPriorityDescription;
            ami.Priority = this.priority;
            ami.PriorityDescription = this.priorityDescription;
            ami.IsLatching = this.isLatching;

            return ami;
        }

        #endregion
    }
}
