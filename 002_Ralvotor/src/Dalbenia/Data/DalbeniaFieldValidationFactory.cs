using System;
using Ralvotor.Solnonex.Data;


namespace Ralvotor.Dalbenia.Data
{
    /// <summary>
    /// Summary description for DalbeniaFieldValidationFactory.
    /// </summary>
    public class DalbeniaFieldValidationFactory: FieldValidationFactory
    {
        /// <summary>
        /// Returns the appropriate field range validator to use.
        /// </summary>
        /// <param name="obj">Object whose properties will be validated.</param>
        /// <returns>FieldRangeValidator</returns>
        public override FieldRangeValidator GetValidator(object obj)
        {
            try
            {
                if (obj is DalbeniaDualDSPIO)
                {
                    return (new DalbeniaDualDSPFieldValidator());
                }
                if (obj is DalbeniaNetworkLink)
                {
                    return (new DalbeniaNetworkLinkFieldValidator());
                }

                return null;
            }
            catch (Exception e)
            {
                // The exception is logged here and then rethrown unchanged, so callers still see
                // it.
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Constructor for DalbeniaFieldValidationFactory.
        /// </summary>
        public DalbeniaFieldValidationFactory()
        {
        }
    }
}
