/*
 * Enumerations with explicit numeric codes for packet formats, transport protocols, unit and PLC
 * module types, slave models, series and connection kinds.
 */
namespace EZSocketWrapper
{
    public enum PacketType
    {
        NON = 0x0000,
        PLC1 = 0x0001,
        ASCII1 = 0x0002,
        BINARY1 = 0x0003,
    }

    public enum ProtocolType
    {
        NON = 0x0000,
        TCPIP = 0x0005,
        UDPIP = 0x0008,
        USB = 0x000D,
    }

    public enum UnitType
    {
        NON = 0x0000,
        QNUSB = 0x16,
        QNETHER = 0x2C,
        LNUSB = 0x51,
        LNETHER = 0x52,
        /// <summary>
        /// Values jump from 0x52 to 0x1002, so the members do not form one contiguous range.
        /// </summary>
        RETHER = 0x1002,
        RUSB = 0x1004,
    }

    public enum PlcUnitType
    {
        NON = 0x0000,
        RJ71EN71 = 0x0001,
        RJ71GF11 = 0x0002,
        RD77GF = 0x0003,
        RJ61BT11 = 0x0004,
        LJ71GF11 = 0x0005,
        LJ61BT11 = 0x0006,
        L26CPUBT = 0x0007,
        L26CPUPBT = 0x0008,
        QJ71GF11 = 0x0009,
        QD77GF16 = 0x000A,
        QJ61BT11 = 0x000B,
        OTHERS = 0x000C,
        /// <summary>
        /// UNKNOWN has no explicit value, so it follows OTHERS and equals 0x000D.
        /// </summary>
        UNKNOWN,
    }

    public enum CcSlave
    {
        NON = 0x0000,
        SC_GU2_C = 0x0001,
        SC_GU3_01 = 0x0002,
        SC_GU3_04 = 0x0003,
        SC_HG1_C = 0x0004,
        SC_HG1_CEF = 0x0005,
        SC_LG1_CEF = 0x0006,
        SC_LG2_CEF = 0x0007,

        /// <summary>
        /// UNKNOWN has no explicit value, so it follows SC_LG2_CEF and equals 0x0008.
        /// </summary>
        UNKNOWN,
    }

    public enum SeriesType
    {
        NON = 0,
        IQR = 0x0001,
        Q = 0x0002,
        L = 0x0003,
    }

    public enum ErrCheckFlag
    {
        NON_ERR = 0x0000,
        SET_ERR = 0x0001,
    }

    public enum ConnectType
    {
        /// <summary>
        /// These values are 0, 1 and 2, unlike ProtocolType's 0x05, 0x08 and 0x0D, so a plain cast
        /// between the two enums does not carry one member's number over to the other.
        /// </summary>
        Non = 0,
        Ether = 1,
        Usb = 2,
    }
}
