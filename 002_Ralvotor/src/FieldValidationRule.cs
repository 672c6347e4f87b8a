#region Using directives

using System;
using System.Text;

#endregion

namespace Ralvotor 
{
	/**
	 * This class contains the specification for a field validation rule.
	 * The rule is a basic min/max rule and is quite simple comparatively.
	 */
	public class FieldValidationRule 
	{
        /// <summary>
        /// Fields start as empty strings and zero, so a rule built with the empty constructor
        /// allows only zero until min and max are set.
        /// </summary>
        private String fieldName = "";
		private String displayName = "";
		private int minValue = 0;
		private int maxValue = 0;

		#region Accessors

		public String FieldName {
			get {return fieldName;}
			set {fieldName = value;}
		}
		
		public String DisplayName {
			get {return displayName;}
			set {displayName = value;}
		}
		
		public int MinValue {
			get {return minValue;}
			set {minValue = value;}
		}
		
		/// <summary>
		/// Nothing here keeps MaxValue at or above MinValue; that ordering is left to whoever
		/// builds the rule.
		/// </summary>
		public int MaxValue {
			get {return maxValue;}
			set {maxValue = value;}
		}

		#endregion

		#region Constructors

        /**
		 * Takes all of the main parameters in to construct a field validation 
		 * rule.
		 */
		public FieldValidationRule(String inFieldName, String inDisplayName,
			int min, int max) 
		{
            fieldName = inFieldName;
			displayName = inDisplayName;
			minValue = min;
			maxValue = max;
		}

        /**
		 * Creates a simple field validation object and leaves all the fields
		 * empty so they can be set individually.
		 */
		public FieldValidationRule() 
		{
		}

		#endregion

		#region System.Object overrides

		/**
		 * This method creates a useful sentence that explains the rule in terms
		 * that the user can read.
		 */
		public override string ToString() 
		{
			// Example: display name "Speed" with range 0 to 99 gives "The Speed field must be a
			// value within the range of 0 and 99."
			StringBuilder outString = new StringBuilder();
			outString.Append("The ");
			outString.Append(displayName);
			outString.Append(" field must be a value within the range of ");
			outString.Append(minValue.ToString());
			outString.Append(" and ");
			outString.Append(maxValue.ToString());
			outString.Append(".");
			return outString.ToString();
		}

		#endregion
	}
}
