using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.CLI.Base;

/// <summary>
/// Native memory for the unmanaged parts (operator new/delete of the native code).
/// </summary>
internal static unsafe class NativeHeap
{
    public static void* New(uint size) => (void*)Marshal.AllocHGlobal((int)size);

    public static void Delete(void* p, uint size) => Marshal.FreeHGlobal((nint)p);
}
