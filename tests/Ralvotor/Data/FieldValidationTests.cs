/*
 * Checks that field validators report out-of-range fields by name and current value, stay quiet
 * once the value is in range, and that a card type without a validator gets null.
 */
using System.Collections;
using Ralvotor;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class FieldValidationTests
    {
        [Fact]
        public void OutOfRangeFieldsAreReportedInRangeOnesAreNot()
        {
            SolnonexFieldValidationFactory factory = new SolnonexFieldValidationFactory();
            SolnonexT1 t1 = new SolnonexT1();
            // Worked: 12 is reported below as pcmBus, while 9 passes.
            t1.PcmBus = 12;
            ArrayList errors = factory.GetValidator(t1).RetrieveValidationErrors(t1);
            FieldValidationError error = Assert.IsType<FieldValidationError>(Assert.Single(errors));
            Assert.Equal("pcmBus", error.FieldName);
            Assert.Equal(12, error.CurrentValue);
            t1.PcmBus = 9;
            Assert.Empty(factory.GetValidator(t1).RetrieveValidationErrors(t1));

            SolnonexACon acon = new SolnonexACon();
            FieldRangeValidator validator = factory.GetValidator(acon);
            // A new ACon's default ConsoleHSID is out of range. 65535 is accepted.
            Assert.Contains(validator.RetrieveValidationErrors(acon).ToArray(), e => ((FieldValidationError)e).FieldName == "consoleHSID");
            acon.ConsoleHSID = 65535;
            Assert.DoesNotContain(validator.RetrieveValidationErrors(acon).ToArray(), e => ((FieldValidationError)e).FieldName == "consoleHSID");
            // The factory has no validator for SolnonexMC and returns null.
            Assert.Null(factory.GetValidator(new SolnonexMC()));
        }
    }
}
