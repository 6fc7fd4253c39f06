/*
 * Frees native arrays with NativeMemory.Free, so any pointer passed here must have been allocated
 * through NativeMemory.
 */
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal static class NativeMethods
    {
        // ネイティブ配列を解放する (nullの場合は何もしない)。
        internal static unsafe void DeleteArray(void* p)
        {
            if (p != null)
            {
                NativeMemory.Free(p);
            }
        }
    }
}
