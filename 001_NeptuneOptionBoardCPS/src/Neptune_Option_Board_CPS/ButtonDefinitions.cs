using System;

namespace Neptune_Option_Board_CPS
{
    /// <summary>
    /// The function lists of the programmable button combo boxes. The item texts are the member
    /// names of Codeplug.ButtonItemIndex and Codeplug.ButtonItemIndexForER, which the handlers
    /// parse back into button codes.
    /// </summary>
    public static class ButtonDefinitions
    {
        public static string[] GetButtonFunctions(string modelName)
        {
            return Enum.GetNames(typeof(Codeplug.ButtonItemIndex));
        }

        public static string[] GetOrangeButtonFunctions(string modelName)
        {
            return Enum.GetNames(typeof(Codeplug.ButtonItemIndexForER));
        }
    }
}
