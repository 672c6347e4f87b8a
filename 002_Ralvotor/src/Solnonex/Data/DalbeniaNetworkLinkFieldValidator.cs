/*
 * Gives the base range validator the allowed minimum and maximum for four network link fields,
 * each with an internal field name and a display label. Any exception while adding the rules is
 * logged and then rethrown to the caller.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
	public class DalbeniaNetworkLinkFieldValidator : FieldRangeValidator
	{
		public DalbeniaNetworkLinkFieldValidator ()
		{
		}

		protected override void initializeValidationRules()
		{
			try
			{
				validationRules.Add( new FieldValidationRule("t1Type", "T1 Type", 0, 1));
				validationRules.Add( new FieldValidationRule("pcmBus", "PCM Bus", 0, 9));
				validationRules.Add( new FieldValidationRule("t1RunLength", "Distance to CSU", 0, 657));
				validationRules.Add( new FieldValidationRule("t1DataSlots", "T1 Network Data Time Slots", 1, 2));
			}
			catch(Exception ex)
			{
				ErrLg.Write(ex.ToString());
				throw;
			}
		}

	}
}
