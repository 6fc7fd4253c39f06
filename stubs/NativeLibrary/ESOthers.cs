// Stand-in for the native PLC communication library: not the real library.
// Native types that the wrapper only holds and releases.
using System.Runtime.InteropServices;

public unsafe struct ESDeviceBlock { public static void Delete(ESDeviceBlock* p) { NativeMemory.Free(p); } }

public unsafe struct ESDeviceBlockW { public static void Delete(ESDeviceBlockW* p) { NativeMemory.Free(p); } }

public unsafe struct ESDeviceRandomW { public static void Delete(ESDeviceRandomW* p) { NativeMemory.Free(p); } }

public unsafe struct ESSpecialUnitW { public static void Delete(ESSpecialUnitW* p) { NativeMemory.Free(p); } }

public unsafe struct ESSystem { public static void Delete(ESSystem* p) { NativeMemory.Free(p); } }

public unsafe struct ESSystemW { public static void Delete(ESSystemW* p) { NativeMemory.Free(p); } }
