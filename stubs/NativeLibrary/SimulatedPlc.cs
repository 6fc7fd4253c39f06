// Stand-in for the native PLC communication library and the PLC: not the real library.
// A simulated PLC that the stand-in's reads answer from; the caller fills SimulatedPlc.Reached.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class SimulatedPlc
{
    /// <summary>どのPLCにも届かない場合の戻り値。</summary>
    public const int ErrorNoPlc = 0x0101;

    /// <summary>スタンドインが届くPLCの一覧。</summary>
    public static readonly ConcurrentBag<SimulatedPlc> Reached = new ConcurrentBag<SimulatedPlc>();

    public byte[] HostAddress;          // IPアドレス (null: USB)
    public string CpuProductNum = "";   // CPUの型番
    public string CpuUnitName = "";     // CPUの形式名
    public List<(int Slot, ushort XyTop, string ProductNum, string UnitName)> Units = new List<(int, ushort, string, string)>();

    internal static SimulatedPlc Find(ESSettings settings)
    {
        foreach (SimulatedPlc plc in Reached)
        {
            if (settings.Reaches(plc.HostAddress))
            {
                return plc;
            }
        }
        return null;
    }

    // CPUを先頭に、各ユニット (CPUのスロット番号は0xFFFF、I/O番号は0x3E0)
    internal IEnumerable<(int Slot, ushort XyTop, string ProductNum, string UnitName)> Records()
    {
        yield return (0xFFFF, 0x3E0, CpuProductNum, CpuUnitName);
        foreach (var unit in Units)
        {
            yield return unit;
        }
    }

    internal static byte[] Field(string text, int length, char pad)
    {
        return Encoding.ASCII.GetBytes(text.PadRight(length, pad).Substring(0, length));
    }

    // 作ったブロックを、readOffsetから、readSizeとsizeを超えない範囲で書き込む。
    internal static unsafe int Answer(MemoryStream block, int readOffset, int readSize, byte* buff, int size)
    {
        byte[] data = block.ToArray();
        int n = Math.Min(data.Length - readOffset, Math.Min(readSize, size));
        if (n > 0)
        {
            new ReadOnlySpan<byte>(data, readOffset, n).CopyTo(new Span<byte>(buff, n));
        }
        return 0;
    }
}

/// <summary>
/// 通信設定のうち、スタンドインが使うもの。
/// </summary>
public unsafe struct ESSettings
{
    public int ProtocolType;             // 0x05:TCPIP 0x08:UDPIP 0x0D:USB
    public fixed byte HostAddress[4];    // IPアドレス (USBは設定なし)

    internal void Set(int protocolType, byte[] hostAddress)
    {
        ProtocolType = protocolType;
        for (int i = 0; hostAddress != null && i < 4; i++)
        {
            HostAddress[i] = hostAddress[i];
        }
    }

    internal bool Reaches(byte[] plcAddress)
    {
        if (ProtocolType == 0x0D)
        {
            return plcAddress == null;
        }
        if ((ProtocolType != 0x05 && ProtocolType != 0x08) || plcAddress == null)
        {
            return false;
        }
        for (int i = 0; i < 4; i++)
        {
            if (HostAddress[i] != plcAddress[i])
            {
                return false;
            }
        }
        return true;
    }
}
