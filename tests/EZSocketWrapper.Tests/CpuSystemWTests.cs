/*
 * Checks the ESWCpuSystemW reads against the Ethernet PLC of TestPlc: the slot table, the CPU
 * product number, the unit product numbers and the CC-Link master search. ReachTests then checks
 * that a USB connection reaches the PLC without an address. It also checks that an address with no
 * PLC makes every read of both wrapper kinds return nonzero and leave empty results.
 */
using System.Collections.Generic;
using System.Linq;
using EZSocketWrapper;
using Xunit;

public class CpuSystemWTests
{
    [Fact]
    public void SlotInformation()
    {
        using ESWCommunicationW comm = ESWCommunicationW.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystemW cpuSystem = ESWCpuSystemW.Create(comm);
        IqrSlotInfo slotInfo = new IqrSlotInfo();

        Assert.Equal(0, cpuSystem.GetSlotInformation(ref slotInfo));
        // There are seven records, but UnitCount is 6, the number of units, so the CPU entry at
        // index 0 is not counted.
        Assert.Equal(6, slotInfo.UnitCount);
        // Index 0 holds the CPU with XY top 0x3E0.
        Assert.Equal((true, (ushort)0x3E0, "26081000000000-A", "R04CPU"),
            (slotInfo.IsSlotActive[0], slotInfo.XyTopNum[0], slotInfo.ProductNum[0], slotInfo.UnitName[0]));
        foreach (var unit in TestPlc.Ether.Units)
        {
            // A unit in slot n is at index n + 1; for example, slot 63 lands at index 64.
            int i = unit.Slot + 1;
            Assert.Equal((true, unit.XyTop, unit.ProductNum, unit.UnitName),
                (slotInfo.IsSlotActive[i], slotInfo.XyTopNum[i], slotInfo.ProductNum[i], slotInfo.UnitName[i]));
        }
        // Index 3 is slot 2, which no unit uses, so it reads inactive with XY 0xFFFE and empty
        // strings.
        Assert.Equal((false, (ushort)0xFFFE, "", ""),
            (slotInfo.IsSlotActive[3], slotInfo.XyTopNum[3], slotInfo.ProductNum[3], slotInfo.UnitName[3]));
    }

    [Fact]
    public void CpuProductNumber()
    {
        using ESWCommunicationW comm = ESWCommunicationW.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystemW cpuSystem = ESWCpuSystemW.Create(comm);
        string productNum = null;

        Assert.Equal(0, cpuSystem.GetCpuProductNumberInformation(ref productNum));
        Assert.Equal("26081000000000-A", productNum);
    }

    [Fact]
    public void UnitProductNumbersInActiveSlots()
    {
        using ESWCommunicationW comm = ESWCommunicationW.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystemW cpuSystem = ESWCpuSystemW.Create(comm);
        ProductNumInfo[] infos = null;

        Assert.Equal(0, cpuSystem.GetUnitProductNumberInformation(ref infos));
        // Only active unit slots are listed, in slot order, and the CPU entry is left out.
        Assert.Equal(TestPlc.Ether.Units.Select(u => (u.Slot, (int)u.XyTop, u.ProductNum)),
            infos.Select(i => ((int)i.SlotNum, (int)i.IoNum, i.ProductNum)));
    }

    [Fact]
    public void SearchCCLinkMasterAddsMastersOnly()
    {
        using ESWCommunicationW comm = ESWCommunicationW.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystemW cpuSystem = ESWCpuSystemW.Create(comm);
        List<PlcUnitInfo> unitList = new List<PlcUnitInfo>();

        Assert.Equal(0, cpuSystem.SearchCCLinkMaster(unitList));
        // Of the six units, only the RX40C7 in slot 4 is not listed. RJ71EN71(E+CCIEF) gives
        // IsEtherAndIEField true, while RJ71EN71(E+E) in slot 63 gives false. RJ71GF11-T2 and
        // RD77GF16 map to the RJ71GF11 and RD77GF types. The order follows the slots.
        Assert.Equal(new[]
            {
                (PlcUnitType.RJ71EN71, true, 0, 0x0000, "26081000000001-B"),
                (PlcUnitType.RJ61BT11, false, 1, 0x0020, "26081000000002-C"),
                (PlcUnitType.RJ71GF11, false, 3, 0x0040, "26081000000003-D"),
                (PlcUnitType.RD77GF, false, 6, 0x0080, "26081000000005-F"),
                (PlcUnitType.RJ71EN71, false, 63, 0x07E0, "26081000000006-G"),
            },
            unitList.Select(u => (u.UnitType, u.IsEtherAndIEField, u.SlotNum, u.XyTop, u.ProductNum)));
        // Every entry is marked iQ-R, matching the R04CPU series of this connection.
        Assert.All(unitList, u => Assert.True(u.IsIQR));
    }
}

public class ReachTests
{
    [Fact]
    public void UsbReachesThePlcOnUsb()
    {
        // The last address byte does not matter over USB, since the ECMOPEN then carries no host
        // address.
        ECMOPEN ecmOpen = TestPlc.Open("Q03UDVCPU", ConnectType.Usb, 0);
        using ESWCommunication comm = ESWCommunication.Create(ecmOpen);
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        using ESWCommunicationW commW = ESWCommunicationW.Create(ecmOpen);
        using ESWCpuSystemW cpuSystemW = ESWCpuSystemW.Create(commW);
        string productNum = null, productNumW = null;

        Assert.Equal(0, cpuSystem.GetCpuProductNumberInformation(ref productNum));
        Assert.Equal(0, cpuSystemW.GetCpuProductNumberInformation(ref productNumW));
        Assert.Equal(TestPlc.Usb.CpuProductNum, productNum);
        Assert.Equal(TestPlc.Usb.CpuProductNum, productNumW);
    }

    [Fact]
    public void NoPlcGivesErrorAndEmptyResults()
    {
        // No simulated PLC has the address 127.0.0.250.
        ECMOPEN ecmOpen = TestPlc.Open("R04CPU", ConnectType.Ether, 250);
        using ESWCommunication comm = ESWCommunication.Create(ecmOpen);
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        using ESWCommunicationW commW = ESWCommunicationW.Create(ecmOpen);
        using ESWCpuSystemW cpuSystemW = ESWCpuSystemW.Create(commW);
        string productNum = null, productNumW = null;
        ProductNumInfo[] infos = null, unitInfos = null, unitInfosW = null;
        List<PlcUnitInfo> unitList = new List<PlcUnitInfo>();

        Assert.NotEqual(0, cpuSystem.GetProductNumberInformation(unchecked((int)0xFFFFFFFF), ref infos));
        Assert.NotEqual(0, cpuSystem.GetCpuProductNumberInformation(ref productNum));
        Assert.NotEqual(0, cpuSystem.GetUnitProductNumberInformation(ref unitInfos));
        Assert.NotEqual(0, cpuSystemW.GetCpuProductNumberInformation(ref productNumW));
        Assert.NotEqual(0, cpuSystemW.GetUnitProductNumberInformation(ref unitInfosW));
        Assert.NotEqual(0, cpuSystemW.SearchCCLinkMaster(unitList));
        // On failure the outputs are empty arrays, an empty list and empty strings rather than
        // null, so callers can iterate over them without checks.
        Assert.Empty(infos);
        Assert.Empty(unitInfos);
        Assert.Empty(unitInfosW);
        Assert.Empty(unitList);
        Assert.Equal("", productNum);
        Assert.Equal("", productNumW);
    }
}
