/*
 * Checks the ESWCpuSystem reads against the Ethernet PLC of TestPlc at 127.0.0.11. Three tests
 * read the product numbers of all records or of one I/O number, the CPU alone, and the units
 * without the CPU. A fourth checks that the CPU system still reads after its communication object
 * is disposed. Each test opens and releases its own communication and CPU system.
 */
using System.Linq;
using EZSocketWrapper;
using Xunit;

public class CpuSystemTests
{
    [Fact]
    public void ProductNumbersOfAllUnitsAndOfOneIoNumber()
    {
        using ESWCommunication comm = ESWCommunication.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        ProductNumInfo[] infos = null;

        // 0xFFFFFFFF as an int is -1 and selects every record: first the CPU (slot 0xFFFF, I/O
        // 0x3E0), then each unit in list order.
        Assert.Equal(0, cpuSystem.GetProductNumberInformation(unchecked((int)0xFFFFFFFF), ref infos));
        Assert.Equal(new[] { (0xFFFF, 0x3E0, "26081000000000-A") }.Concat(TestPlc.Ether.Units.Select(u => (u.Slot, (int)u.XyTop, u.ProductNum))),
            infos.Select(i => ((int)i.SlotNum, (int)i.IoNum, i.ProductNum)));

        // I/O number 0x40 selects the single unit whose XY top is 0x40, the one in slot 3.
        Assert.Equal(0, cpuSystem.GetProductNumberInformation(0x40, ref infos));
        Assert.Equal((3, 0x40, "26081000000003-D"), infos.Select(i => ((int)i.SlotNum, (int)i.IoNum, i.ProductNum)).Single());
    }

    [Fact]
    public void CpuProductNumber()
    {
        using ESWCommunication comm = ESWCommunication.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        string productNum = null;

        Assert.Equal(0, cpuSystem.GetCpuProductNumberInformation(ref productNum));
        Assert.Equal("26081000000000-A", productNum);
    }

    [Fact]
    public void UnitProductNumbersLeaveOutTheCpu()
    {
        using ESWCommunication comm = ESWCommunication.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        ProductNumInfo[] infos = null;

        Assert.Equal(0, cpuSystem.GetUnitProductNumberInformation(ref infos));
        Assert.Equal(TestPlc.Ether.Units.Select(u => (u.Slot, (int)u.XyTop, u.ProductNum)),
            infos.Select(i => ((int)i.SlotNum, (int)i.IoNum, i.ProductNum)));
    }

    [Fact]
    public unsafe void CpuSystemKeepsSettingsAfterCommunicationIsDisposed()
    {
        // This object is not in a using block, so it can be disposed twice below; the second
        // Dispose must be harmless and must leave pESComm null.
        ESWCommunication comm = ESWCommunication.Create(TestPlc.Open("R04CPU", ConnectType.Ether, 11));
        using ESWCpuSystem cpuSystem = ESWCpuSystem.Create(comm);
        comm.Dispose();
        comm.Dispose();
        string productNum = null;

        Assert.True(comm.pESComm == null);
        // The read still succeeds after comm is gone, so the CPU system must not depend on comm's
        // native object after Create.
        Assert.Equal(0, cpuSystem.GetCpuProductNumberInformation(ref productNum));
        Assert.Equal("26081000000000-A", productNum);
    }
}
