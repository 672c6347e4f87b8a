/*
 * Supplies the allowed range for each console field to the range validator base. Each rule gives
 * the field name, the label shown for it, and a lower and an upper bound. The rules are added into
 * validationRules when the base asks for them.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
    /// <summary>
    /// Validation for Avtec Console FieldViews.
    /// </summary>
    public class SolnonexAConFieldValidator:FieldRangeValidator
    {
        /// <summary>
        /// Creates a new SolnonexAConFieldValidator instance.
        /// </summary>
        public SolnonexAConFieldValidator()
            : base()
        { }

        /// <summary>
        /// Initialize validation rules for every field to be validated.
        /// </summary>
        protected override void initializeValidationRules()
        {
            // HSID fields allow values up to 65535, the full ushort range, while the group ID and
            // MIN rules below stop at 65533.
            validationRules.Add(new FieldValidationRule("consoleHSID", "Console HSID", 1, 65535));
            validationRules.Add(new FieldValidationRule("consolePortNumber", "Console Port Number", 1, 20));
            validationRules.Add(new FieldValidationRule("protocol", "Protocol", 1, 2));
            validationRules.Add(new FieldValidationRule("mobileHSID", "Mobile HSID", 1, 65535));
            validationRules.Add(new FieldValidationRule("passPortPrimaryGID", "PassPort Primary Group ID", 1, 65533));
            validationRules.Add(new FieldValidationRule("passPortGID", "PassPort Group ID", 1, 65533));
            validationRules.Add(new FieldValidationRule("consoleMIN", "Console MIN", 1, 65533));
            // The two transfer levels and the decode level share the same 0 to 5000 bounds.
            validationRules.Add(new FieldValidationRule("mobileToConsoleLvl", "Mobile To Console Level", 0, 5000));
            validationRules.Add(new FieldValidationRule("consoleToMobileLvl", "Console To Mobile Level", 0, 5000));
            // The upper bound of 32767 is the largest signed 16-bit value. The lower bound of 30
            // matches the VOX debounce time rule.
            validationRules.Add(new FieldValidationRule("voxThreshold", "VOX Threshold", 30, 32767));
            validationRules.Add(new FieldValidationRule("voxTimer", "VOX Debounce Time", 30, 65535));
            // The 0 to 255 bounds fit in one byte.
            validationRules.Add(new FieldValidationRule("txTimeout", "TX Timeout", 0, 255));
            // Zero is allowed here and for the other level fields, but not for the IDs above,
            // which start at 1.
            validationRules.Add(new FieldValidationRule("supervisoryToneLvl", "Status Tone Level", 0, 450));
            validationRules.Add(new FieldValidationRule("decodeLvl", "Decode Level", 0, 5000));
            validationRules.Add(new FieldValidationRule("ltrGroup", "LTR Group", 1, 20));
            validationRules.Add(new FieldValidationRule("eotTones", "EOT Tones", 0, 49));
            validationRules.Add(new FieldValidationRule("audioDelay", "Audio Delay", 0, 17));
        }
    }
}
