/*
 * Binds the KFUNC entry of the 64-bit Keylok native library; its signature matches the 32-bit
 * binding.
 */
using System.Runtime.InteropServices;

namespace Ralvotor
{
    public class RalvotorKeylok64
    {
        [DllImport("KL2DLL64.DLL", EntryPoint = "KFUNC", CharSet = CharSet.Auto)]
        public static extern uint KFUNC(int arg1, int arg2, int arg3, int arg4);
        public RalvotorKeylok64()
        {
        }
    }
}
