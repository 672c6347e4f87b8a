/*
 * Registers four field rules with the base range validator. The base constructor calls
 * initializeValidationRules before this constructor's empty body runs, so the rules exist as soon
 * as an instance does.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Summary description for SolnonexT1FieldValidator.
	/// </summary>
	public class SolnonexT1FieldValidator : Ralvotor.FieldRangeValidator
	{

		public SolnonexT1FieldValidator()
		{}

		protected override void initializeValidationRules() 
		{
			validationRules.Add(new FieldValidationRule("t1Type", "T1 Type", 0, 1));
			validationRules.Add(new FieldValidationRule("pcmBus", "PCM Bus", 0, 9));
			validationRules.Add(new FieldValidationRule("t1RunLength", "Distance to CSU", 0, 657));
			validationRules.Add(new FieldValidationRule("t1DataSlots", "T1 Network Data Time Slots", 1, 2));			
		}

	}
}
