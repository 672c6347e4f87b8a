#region Using directives

using System;
using System.Text;

#endregion

namespace Ralvotor 
{
	/**
	 * This class is used to detail a error that occured in a FieldValidator.  It
	 * extends it's parent class FieldValidationRule in order to include 
	 * information about the rule it broke.
	 */
	public class FieldValidationError : FieldValidationRule
	{
        private int currentValue = 0;

		#region Accessors
		
		public int CurrentValue {
			get {return currentValue;}
			set {currentValue = value;}
		}
		
		#endregion

		#region Constructors

		/**
		 * Copies information from the broken rule and adds on the value that
		 * broke the rule.
		 */
		public FieldValidationError(FieldValidationRule ruleBroken, int value) 
		{
			// The rule's fields are copied, so later changes to ruleBroken do not reach this
			// error.
			this.FieldName = ruleBroken.FieldName;
			this.DisplayName = ruleBroken.DisplayName;
			this.MinValue = ruleBroken.MinValue;
			this.MaxValue = ruleBroken.MaxValue;
            this.CurrentValue = value;
		}
		#endregion

		#region System.Object overrides

        /**
		 * Augment the ToString of the super class with a final method call about
		 * the value that caused the error.
		 */
		public override string ToString() 
		{
			// The base sentence comes first, then the value, e.g. "... 0 and 99. The current value
			// is 120."
			StringBuilder outString = new StringBuilder();
			outString.Append(base.ToString());
			outString.Append(" The current value is ");
			outString.Append(currentValue.ToString());
			outString.Append(".");
			return outString.ToString();
		}

		#endregion
	}
}
