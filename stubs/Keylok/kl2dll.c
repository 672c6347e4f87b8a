/*
 * Stand-in for the KEYLOK II USB dongle's native library, KL2DLL64.DLL / KL2DLL32.DLL, which the
 * Ralvotor library calls through KFUNC (RalvotorKeylok64/32, Keylok, TKeylok, KeylokDongle).
 * These machines have no dongle, so this stand-in ALWAYS REFUSES: every call answers 0, the
 * presence test never sees the client id it asks for, and there is never a key (no registers,
 * no server key, no licences, no lease date). It stores nothing and writes nothing.
 * Built by Keylok.csproj with gcc under both file names; Mono loads it by that name from the
 * folder of Ralvotor.dll.
 */
unsigned int KFUNC(int arg1, int arg2, int arg3, int arg4)
{
	return 0;
}
