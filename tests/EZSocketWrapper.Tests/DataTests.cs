/*
 * Tests the little-endian helpers in Util, how CPUINFO derives the series from the CPU name, and
 * how ECMOPEN maps CPU info to open parameters. They also check that a marshal node can be
 * disposed on its own and again through its context's clean-up list.
 */
using EZSocketWrapper;
using msclr.interop;
using Xunit;

public class DataTests
{
    [Fact]
    public unsafe void UtilDecodesLittleEndianValues()
    {
        byte[] block = { 0x34, 0x12, 0x78, 0x56, 0xFF, 0xEE, 0xDD, 0xCC };
        fixed (byte* buff = block)
        {
            // The low byte comes first: 0x34, 0x12 decodes to 0x1234, and the offset counts bytes,
            // so offset 4 starts at 0xFF, 0xEE.
            Assert.Equal(0x1234, Util.getUShort(buff, 0));
            Assert.Equal(0xEEFF, Util.getUShort(buff, 4));
            // Four bytes 34 12 78 56 read as 0x56781234.
            Assert.Equal(0x56781234u, Util.getUnsigend(buff, 0));
            Assert.Equal(0xCCDDEEFFu, Util.getUnsigend(buff, 4));
        }
    }

    [Theory]
    [InlineData("R04CPU", SeriesType.IQR)]
    [InlineData("Q03UDVCPU", SeriesType.Q)]
    [InlineData("L26CPU-BT", SeriesType.L)]
    [InlineData("FX5U", SeriesType.NON)]
    public void CpuNameSetsSeries(string cpuName, SeriesType series)
    {
        CPUINFO cpuInfo = new CPUINFO();
        // The series is preset to L so that the assert proves CpuName overwrites it; FX5U must
        // give NON, not keep L.
        cpuInfo.SeriesType = SeriesType.L;
        cpuInfo.CpuName = cpuName;
        Assert.Equal(series, cpuInfo.SeriesType);
        Assert.Equal(cpuName, cpuInfo.CpuName);
    }

    [Fact]
    public void EmptyCpuNameChangesNothing()
    {
        CPUINFO cpuInfo = new CPUINFO();
        cpuInfo.CpuName = "Q03UDVCPU";
        // Neither an empty nor a null name replaces the earlier name, and the series stays Q.
        cpuInfo.CpuName = "";
        cpuInfo.CpuName = null;
        Assert.Equal("Q03UDVCPU", cpuInfo.CpuName);
        Assert.Equal(SeriesType.Q, cpuInfo.SeriesType);
    }

    [Theory]
    [InlineData("R04CPU", ConnectType.Ether, 0, 0x1001, UnitType.RETHER)]
    [InlineData("R04CPU", ConnectType.Usb, 0, 0x1001, UnitType.RUSB)]
    [InlineData("Q03UDVCPU", ConnectType.Usb, 0, 0x22, UnitType.QNUSB)]
    [InlineData("Q03UDVCPU", ConnectType.Ether, 0, 0x22, UnitType.QNETHER)]
    [InlineData("L26CPU-BT", ConnectType.Ether, 0x41, 0x41, UnitType.LNETHER)]
    [InlineData("L26CPU-BT", ConnectType.Usb, 0, 0xA1, UnitType.LNUSB)]
    [InlineData("FX5U", ConnectType.Usb, 0, 0, UnitType.NON)]
    public void EcmOpenFollowsCpuInfo(string cpuName, ConnectType connectType, int cpuType, int expectedCpuType, UnitType unitType)
    {
        CPUINFO cpuInfo = new CPUINFO();
        cpuInfo.CpuName = cpuName;
        cpuInfo.CpuType = cpuType;
        cpuInfo.ConnectType = connectType;
        cpuInfo.IpAddress = new byte[] { 127, 0, 0, 9 };

        ECMOPEN ecmOpen = new ECMOPEN(cpuInfo);

        Assert.Equal(expectedCpuType, ecmOpen.lCpuType);
        Assert.Equal(unitType, ecmOpen.lUnitType);
        // Ethernet gives TCPIP, port 0, destination port 5007 and the CPU's IP address. USB gives
        // port 1, destination port 0 and no host address.
        if (connectType == ConnectType.Ether)
        {
            Assert.Equal(ProtocolType.TCPIP, ecmOpen.lProtocolType);
            Assert.Equal(0, ecmOpen.lPortNumber);
            Assert.Equal(5007, ecmOpen.lDestinationPortNumber);
            Assert.Equal(cpuInfo.IpAddress, ecmOpen.lpszHostAddress);
        }
        else
        {
            Assert.Equal(ProtocolType.USB, ecmOpen.lProtocolType);
            Assert.Equal(1, ecmOpen.lPortNumber);
            Assert.Equal(0, ecmOpen.lDestinationPortNumber);
            Assert.Null(ecmOpen.lpszHostAddress);
        }
    }

    [Fact]
    public unsafe void MarshalNodeFreesItsStringOnce()
    {
        char* marshal_to;
        // The node writes a pointer to a native wide-character copy of the string into marshal_to.
        context_node_wchar node = new context_node_wchar(&marshal_to, "R04CPU");
        Assert.Equal("R04CPU", new string(marshal_to));
        marshal_context context = new marshal_context();
        // The node is both disposed directly and held in the context's clean-up list. The test
        // passes only if disposing the context afterwards does not fail on the node that is
        // already released.
        context._clean_up_list.AddLast(node);
        node.Dispose();
        context.Dispose();
    }
}
