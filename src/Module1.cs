using System.Runtime.InteropServices;

// The module's native operator new and delete.
internal static class Module1
{
    // Zeroed, so a fresh result block reads as not succeeded.
    public static unsafe void* @new(ulong size)
    {
        return NativeMemory.AllocZeroed((nuint)size);
    }

    public static unsafe void delete(void* p, ulong size)
    {
        NativeMemory.Free(p);
    }
}
