using System;
using System.Collections;
using System.Reflection;

namespace Ralvotor
{
	/// <summary>
	/// Checks object fields against minimum and maximum values.
	/// </summary>
	public abstract class FieldRangeValidator
	{
		/// <summary>
		/// Calls the abstract rule setup from the base constructor, before the subclass constructor
		/// body runs.
		/// </summary>
		public FieldRangeValidator()
		{
			initializeValidationRules();
		}

		public ArrayList ValidationRules
		{
			get {return validationRules;}
			set {validationRules = value;}
		}

		protected ArrayList validationRules = new ArrayList();

		/// <summary>
		/// Looks up each rule's instance field (public or not) by name; rules naming no such field
		/// are skipped.
		/// </summary>
		public System.Collections.ArrayList RetrieveValidationErrors(object obj)
		{
			ArrayList failedValidationRules = new ArrayList();

			Type objType = obj.GetType();

			foreach(FieldValidationRule rule in validationRules)
			{
				FieldInfo fieldInfo = objType.GetField(rule.FieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

				if(fieldInfo != null)
				{
					int fieldValue = Convert.ToInt32(fieldInfo.GetValue(obj));
					
					if(!IsFieldValid(rule, fieldValue))
					{
						FieldValidationError error = new FieldValidationError(rule, fieldValue);
						failedValidationRules.Add(error);
					}
				}
			}

			return failedValidationRules;
		}

		public bool IsFieldValid(FieldValidationRule rule, int value)
		{
			bool isvalid = false;

			// Both bounds are inclusive.
			if(value >= rule.MinValue && value <= rule.MaxValue)
				isvalid = true;

			return isvalid;
		}

		protected abstract void initializeValidationRules();

	}
}
