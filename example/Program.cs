using System;
using System.Collections.Generic;
using EZSocketWrapper;

// 模擬PLCを2台用意し (127.0.0.1 のR CPUとUSBのQ CPU)、各読出しの結果を表示する。
class Program
{
    static void Main()
    {
        // Each unit tuple is (slot, XY top number, product number, unit name); the CPU itself is
        // not listed here.
        SimulatedPlc ether = new SimulatedPlc { HostAddress = new byte[] { 127, 0, 0, 1 }, CpuProductNum = "26081000000000-A", CpuUnitName = "R04CPU" };
        ether.Units.Add((0, 0x0000, "26081000000001-B", "RJ71EN71(E+CCIEF)"));
        ether.Units.Add((1, 0x0020, "26081000000002-C", "RX40C7"));
        ether.Units.Add((2, 0x0040, "26081000000003-D", "RJ71GF11-T2"));
        // HostAddress stays null, which marks this PLC as the one a USB connection reaches.
        SimulatedPlc usb = new SimulatedPlc { CpuProductNum = "17011000000000-Q", CpuUnitName = "Q03UDVCPU" };
        usb.Units.Add((0, 0x0000, "17011000000001-R", "RJ61BT11"));
        usb.Units.Add((3, 0x0060, "17011000000002-S", "RD77GF16"));
        // Reached is static and shared by every reader, so the PLCs must be added before the first
        // Show call.
        SimulatedPlc.Reached.Add(ether);
        SimulatedPlc.Reached.Add(usb);

        Show("R04CPU", ConnectType.Ether, new byte[] { 127, 0, 0, 1 });
        // The address is ignored for USB: the ECMOPEN built from it has no host address.
        Show("Q03UDVCPU", ConnectType.Usb, new byte[4]);
        Show("R04CPU", ConnectType.Ether, new byte[] { 127, 0, 0, 2 });
    }

    static void Show(string cpuName, ConnectType connectType, byte[] ipAddress)
    {
        // CpuName must be set first, because setting it also sets SeriesType, which is printed
        // below.
        CPUINFO cpuInfo = new CPUINFO();
        cpuInfo.CpuName = cpuName;
        cpuInfo.ConnectType = connectType;
        cpuInfo.IpAddress = ipAddress;
        // ECMOPEN reads the CPU info when it is constructed, so every field it needs must already
        // be set.
        ECMOPEN ecmOpen = new ECMOPEN(cpuInfo);
        Console.WriteLine($"== {cpuInfo.CpuName} over {cpuInfo.ConnectType}: series {cpuInfo.SeriesType}");
        Console.WriteLine($"   ECMOPEN: CpuType 0x{ecmOpen.lCpuType:X}, UnitType {ecmOpen.lUnitType}, Protocol {ecmOpen.lProtocolType}, " +
            $"Port {ecmOpen.lPortNumber}, DestinationPort {ecmOpen.lDestinationPortNumber}, Host {(ecmOpen.lpszHostAddress == null ? "none" : string.Join(".", ecmOpen.lpszHostAddress))}");

        using ESWCommunication comm = ESWCommunication.Create(ecmOpen);
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        using ESWCommunicationW commW = ESWCommunicationW.Create(ecmOpen);
        using ESWCpuSystemW cpuSystemW = ESWCpuSystemW.Create(commW);

        // Both outputs are filled through ref; when no PLC answers they come back as an empty
        // string and an empty array, not null, so the loops below need no null check.
        string productNum = null;
        ProductNumInfo[] infos = null;
        int intFunRet = cpuSystem.GetCpuProductNumberInformation(ref productNum);
        Console.WriteLine($"   ESWCpuSystem  CPU: \"{productNum}\" (code 0x{intFunRet:X})");
        cpuSystem.GetUnitProductNumberInformation(ref infos);
        foreach (ProductNumInfo info in infos)
        {
            Console.WriteLine($"   ESWCpuSystem  unit slot {info.SlotNum}, I/O 0x{info.IoNum:X3}: {info.ProductNum}");
        }

        intFunRet = cpuSystemW.GetCpuProductNumberInformation(ref productNum);
        Console.WriteLine($"   ESWCpuSystemW CPU: \"{productNum}\" (code 0x{intFunRet:X})");
        cpuSystemW.GetUnitProductNumberInformation(ref infos);
        foreach (ProductNumInfo info in infos)
        {
            Console.WriteLine($"   ESWCpuSystemW unit slot {info.SlotNum}, I/O 0x{info.IoNum:X3}: {info.ProductNum}");
        }

        // Index 0 of the slot table is the CPU, and a unit in slot n sits at index n + 1.
        IqrSlotInfo slotInfo = new IqrSlotInfo();
        cpuSystemW.GetSlotInformation(ref slotInfo);
        Console.WriteLine($"   slot table: {slotInfo.UnitCount} units");
        for (int i = 0; i < IqrSlotInfo.MaxSlotCount; i++)
        {
            if (slotInfo.IsSlotActive[i])
            {
                Console.WriteLine($"     [{i}] XY 0x{slotInfo.XyTopNum[i]:X3} {slotInfo.ProductNum[i]} {slotInfo.UnitName[i]}");
            }
        }

        // The search appends to the list held by cpuInfo, so repeated calls on the same CPUINFO
        // would accumulate entries.
        cpuSystemW.SearchCCLinkMaster(cpuInfo.UnitList);
        foreach (PlcUnitInfo unit in cpuInfo.UnitList)
        {
            Console.WriteLine($"   CC-Link master: {unit.UnitType} slot {unit.SlotNum}, XY 0x{unit.XyTop:X3}, Ether and IE Field {unit.IsEtherAndIEField}");
        }
    }
}
