using EZSocketWrapper;

/// <summary>
/// テストが使う模擬PLC: 127.0.0.11 のR CPU (Ethernet) と USB のQ CPU。
/// </summary>
static class TestPlc
{
    public static readonly SimulatedPlc Ether;
    public static readonly SimulatedPlc Usb;

    static TestPlc()
    {
        Ether = Add(new byte[] { 127, 0, 0, 11 }, "26081000000000-A", "R04CPU");
        // A null host address makes this PLC the one reached only by a USB connection.
        Usb = Add(null, "17011000000000-Q", "Q03UDVCPU");
    }

    static SimulatedPlc Add(byte[] hostAddress, string cpuProductNum, string cpuUnitName)
    {
        SimulatedPlc plc = new SimulatedPlc { HostAddress = hostAddress, CpuProductNum = cpuProductNum, CpuUnitName = cpuUnitName };
        plc.Units.Add((0, 0x0000, "26081000000001-B", "RJ71EN71(E+CCIEF)"));
        plc.Units.Add((1, 0x0020, "26081000000002-C", "RJ61BT11"));
        plc.Units.Add((3, 0x0040, "26081000000003-D", "RJ71GF11-T2"));
        plc.Units.Add((4, 0x0060, "26081000000004-E", "RX40C7"));
        plc.Units.Add((6, 0x0080, "26081000000005-F", "RD77GF16"));
        // Slot 63 gives the last entry, index 64, of the 65-entry slot table.
        plc.Units.Add((63, 0x07E0, "26081000000006-G", "RJ71EN71(E+E)"));
        SimulatedPlc.Reached.Add(plc);
        return plc;
    }

    public static ECMOPEN Open(string cpuName, ConnectType connectType, byte hostLast)
    {
        CPUINFO cpuInfo = new CPUINFO();
        cpuInfo.CpuName = cpuName;
        cpuInfo.ConnectType = connectType;
        // A last byte of 11 reaches Ether, and any other value reaches no PLC over Ethernet; over
        // USB the address is dropped.
        cpuInfo.IpAddress = new byte[] { 127, 0, 0, hostLast };
        return new ECMOPEN(cpuInfo);
    }
}
