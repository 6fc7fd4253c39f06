// Stand-in for the native PLC communication library and the PLC: not the real library.
// The CPU system reads answer from the simulated PLC that the settings reach (SimulatedPlc).
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

public unsafe struct ESCpuSystem
{
    public ESSettings Settings;

    public static ESCpuSystem* Create(ESCommunication* pESComm)
    {
        ESCpuSystem* p = (ESCpuSystem*)NativeMemory.AllocZeroed((nuint)sizeof(ESCpuSystem));
        p->Settings = pESComm->Settings;
        return p;
    }

    public static void Delete(ESCpuSystem* p) { NativeMemory.Free(p); }

    /// <summary>
    /// 型番情報の読出し: 件数(2バイト)、続いて1件20バイト (スロット番号、I/O番号、型番16バイト)。
    /// ioNumが0xFFFFFFFFの場合は全件、それ以外はそのI/O番号の1件。
    /// </summary>
    public int GetProductNumberInformation(int ioNum, byte* buff, int size)
    {
        SimulatedPlc plc = SimulatedPlc.Find(Settings);
        if (plc == null)
        {
            return SimulatedPlc.ErrorNoPlc;
        }

        var records = plc.Records().Where(r => ioNum == -1 || r.XyTop == ioNum).ToList();
        MemoryStream block = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(block);
        writer.Write((ushort)records.Count);
        foreach (var r in records)
        {
            writer.Write((ushort)r.Slot);
            writer.Write(r.XyTop);
            writer.Write(SimulatedPlc.Field(r.ProductNum, 16, ' '));
        }
        return SimulatedPlc.Answer(block, 0, size, buff, size);
    }
}

public unsafe struct ESCpuSystemW
{
    public const ushort SlotInformationNo = 0x0001;       // スロット情報
    public const ushort XyTableInformationNo = 0x0002;    // XY先頭番号テーブル
    public const ushort ProductInformationNo = 0x0003;    // 型番・形式名情報

    public ESSettings Settings;

    public static ESCpuSystemW* Create(ESCommunicationW* pESCommW)
    {
        ESCpuSystemW* p = (ESCpuSystemW*)NativeMemory.AllocZeroed((nuint)sizeof(ESCpuSystemW));
        p->Settings = pESCommW->Settings;
        return p;
    }

    public static void Delete(ESCpuSystemW* p) { NativeMemory.Free(p); }

    /// <summary>
    /// システム情報の読出し: 65件 (0:CPU、スロット番号+1:各ユニット) のブロック。
    /// </summary>
    public int GetSystemInformation(ushort systemInformationNo, ushort readOffset, ushort readSize, byte* buff, int size)
    {
        SimulatedPlc plc = SimulatedPlc.Find(Settings);
        if (plc == null)
        {
            return SimulatedPlc.ErrorNoPlc;
        }

        var slots = new (int Slot, ushort XyTop, string ProductNum, string UnitName)?[65];
        foreach (var r in plc.Records())
        {
            slots[r.Slot == 0xFFFF ? 0 : r.Slot + 1] = r;
        }

        MemoryStream block = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(block);
        for (int i = 0; i < slots.Length; i++)
        {
            switch (systemInformationNo)
            {
                case SlotInformationNo:
                    writer.Write((ushort)(slots[i] != null ? 0x8000 : 0));
                    break;
                case XyTableInformationNo:
                    writer.Write((ushort)(slots[i] != null ? slots[i].Value.XyTop : 0xFFFE));
                    break;
                case ProductInformationNo:
                    // 1件64バイト: 後続ワード数、番号、予約、型番(24～39)、形式名(40～、NUL終端)
                    writer.Write((ushort)31);
                    writer.Write((ushort)i);
                    writer.Write(new byte[20]);
                    writer.Write(slots[i] != null ? SimulatedPlc.Field(slots[i].Value.ProductNum, 16, ' ') : new byte[16]);
                    writer.Write(slots[i] != null ? SimulatedPlc.Field(slots[i].Value.UnitName, 23, '\0') : new byte[23]);
                    writer.Write((byte)0);
                    break;
            }
        }
        if (systemInformationNo == ProductInformationNo)
        {
            writer.Write((ushort)1);
            writer.Write((ushort)0xFFFF);   // 終端
        }
        return SimulatedPlc.Answer(block, readOffset, readSize, buff, size);
    }
}
