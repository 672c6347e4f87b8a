/*
 * Holds five shared static string-to-integer dictionaries, declared without initializers.
 */
using Neptune_Option_Board_CPS;
using Neptune_Option_Board_CPS.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

internal class StringSwitchTables
{
	/// <summary>
	/// Static and uninitialized here, so this is null until assigned; lookups before that throw.
	/// </summary>
	internal static Dictionary<string, int> FirstTable;

	internal static Dictionary<string, int> SecondTable;

	internal static Dictionary<string, int> ThirdTable;

	internal static Dictionary<string, int> FourthTable;

	internal static Dictionary<string, int> FifthTable;
}
