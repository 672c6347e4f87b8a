#region Using System directives

using System;

#endregion

namespace Ralvotor 
{
	/**
	 * This abstract class is the starting point for classes that create
	 * field validation rules.  It is used in conjunction with the 
	 * IReceiveValidationRules interface to dynamically create the proper
	 * validation rules.
	 */
	public abstract class FieldValidationFactory
    {
        /**
		 * Retrieves a field validator object that contains a static set of
		 * validation rules for a specific class type.
		 */
        public abstract FieldRangeValidator GetValidator(Object obj);
	}
}
