// Stand-in for the native PLC communication library: not the real library.
// The communication settings, kept in native memory.
using System.Runtime.InteropServices;

public unsafe struct ESCommunication
{
    public ESSettings Settings;

    public static ESCommunication* Create(int lProtocolType, byte[] lpszHostAddress)
    {
        ESCommunication* p = (ESCommunication*)NativeMemory.AllocZeroed((nuint)sizeof(ESCommunication));
        p->Settings.Set(lProtocolType, lpszHostAddress);
        return p;
    }

    public static void Delete(ESCommunication* p) { NativeMemory.Free(p); }
}

public unsafe struct ESCommunicationW
{
    public ESSettings Settings;

    public static ESCommunicationW* Create(int lProtocolType, byte[] lpszHostAddress)
    {
        ESCommunicationW* p = (ESCommunicationW*)NativeMemory.AllocZeroed((nuint)sizeof(ESCommunicationW));
        p->Settings.Set(lProtocolType, lpszHostAddress);
        return p;
    }

    public static void Delete(ESCommunicationW* p) { NativeMemory.Free(p); }
}
