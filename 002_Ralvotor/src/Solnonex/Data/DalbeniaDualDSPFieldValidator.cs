/*
 * Lists the field range rules for a set of device settings. Each rule pairs a field key and a
 * display label with a minimum and a maximum. The override only appends to the inherited
 * validationRules collection; a failure while building the list is logged and rethrown.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
	public class DalbeniaDualDSPFieldValidator : FieldRangeValidator
	{
		public DalbeniaDualDSPFieldValidator():base()
		{
		}

		protected override void initializeValidationRules()
		{
            try
            {
                // The HSID fields allow 1 to 65535, the full ushort range except 0.
                validationRules.Add(new FieldValidationRule("consoleHSID", "Console HSID", 1, 65535));
                validationRules.Add(new FieldValidationRule("consolePortNumber", "Console Port Number", 1, 20));
                validationRules.Add(new FieldValidationRule("protocol", "Protocol", 1, 2));
                validationRules.Add(new FieldValidationRule("mobileHSID", "Mobile HSID", 1, 65535));
                // The group ID and MIN fields stop at 65533, two below the ushort maximum.
                validationRules.Add(new FieldValidationRule("passPortPrimaryGID", "PassPort Primary Group ID", 1, 65533));
                validationRules.Add(new FieldValidationRule("passPortGID", "PassPort Group ID", 1, 65533));
                validationRules.Add(new FieldValidationRule("consoleMIN", "Console MIN", 1, 65533));
                validationRules.Add(new FieldValidationRule("mobileToConsoleLvl", "Mobile To Console Level", 0, 5000));
                validationRules.Add(new FieldValidationRule("consoleToMobileLvl", "Console To Mobile Level", 0, 5000));
                // The VOX threshold and timer rules start at 30 rather than 0.
                validationRules.Add(new FieldValidationRule("voxThreshold", "VOX Threshold", 30, 32767));
                validationRules.Add(new FieldValidationRule("voxTimer", "VOX Debounce Time", 30, 65535));
                validationRules.Add(new FieldValidationRule("txTimeout", "TX Timeout", 0, 255));
                validationRules.Add(new FieldValidationRule("supervisoryToneLvl", "Status Tone Level", 0, 450));
                validationRules.Add(new FieldValidationRule("decodeLvl", "Decode Level", 0, 5000));
                validationRules.Add(new FieldValidationRule("ltrGroup", "LTR Group", 1, 20));
                validationRules.Add(new FieldValidationRule("eotTones", "EOT Tones", 0, 49));
                validationRules.Add(new FieldValidationRule("audioDelay", "Audio Delay", 0, 17));
            }
            catch (Exception e)
            {
                // Logs the exception text, then "throw;" rethrows the same exception with its
                // stack trace kept.
                ErrLg.Write(e.ToString());
                throw;
            }
		}
	}
}
