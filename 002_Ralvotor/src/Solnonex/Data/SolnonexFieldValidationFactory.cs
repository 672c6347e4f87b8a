/*
 * Picks a field validator by the object's runtime type; objects that are neither SolnonexACon nor
 * SolnonexT1 get null.
 */
namespace Ralvotor.Solnonex.Data
{
	public class SolnonexFieldValidationFactory : FieldValidationFactory
	{
		public override FieldRangeValidator GetValidator(object obj)
		{
			if ( obj is SolnonexACon )
			{
				return new SolnonexAConFieldValidator();
			} 
			else if ( obj is SolnonexT1 )
			{
				return new SolnonexT1FieldValidator();
			} 
			else 
			{
				return null;
			}
		}
	}
}
