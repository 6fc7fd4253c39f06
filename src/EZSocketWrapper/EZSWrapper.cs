/*
 * Wraps native communication and CPU-system objects held by raw pointer, and carries the plain
 * data classes that configure and describe a PLC connection. A caller fills CPUINFO (setting
 * CpuName derives SeriesType) and builds an ECMOPEN from it. That ECMOPEN goes to
 * ESWCommunication.Create or ESWCommunicationW.Create, and the resulting wrapper goes to
 * ESWCpuSystem.Create or ESWCpuSystemW.Create. The CPU-system wrappers have the native object fill
 * pinned managed byte buffers, then decode little-endian words and fixed-offset strings into
 * ProductNumInfo, IqrSlotInfo and PlcUnitInfo objects. Every wrapper owns one native pointer,
 * which it deletes once, from Dispose or the finalizer, and then nulls.
 */
using System;
using System.Collections.Generic;

namespace EZSocketWrapper
{
    /// <summary>
    /// 各整数値の計算をする場合に利用する関数。
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 2バイトの符号無し整数値へ変換する関数。
        /// </summary>
        /// <param name="buff">データブロック配列の先頭アドレス。</param>
        /// <param name="seek">データブロック配列の取得開始位置。</param>
        /// <returns>変換した符号無し整数値。</returns>
        public unsafe static UInt16 getUShort(byte* buff, int seek)
        {
            // Assembles a little-endian 16-bit value in which the byte at seek is the low byte.
            // Example: bytes 0xE0, 0x03 give 0x03E0. No bounds are checked, so seek + 1 must lie
            // inside the pinned block.
            return (ushort)((buff[seek + 1] << 8) + buff[seek]);
        }
        /// <summary>
        /// 4バイトの符号無し整数値へ変換する関数。
        /// </summary>
        /// <param name="buff">データブロック配列の先頭アドレス。</param>
        /// <param name="seek">データブロック配列の取得開始位置。</param>
        /// <returns>変換した符号無し整数値。</returns>
        public unsafe static UInt32 getUnsigend(byte* buff, int seek)
        {
            // Shifts in bytes from seek + 3 down to seek. Because + binds tighter than <<, the
            // last shift applies to the whole sum before buff[seek] is added. Example: bytes 0x78,
            // 0x56, 0x34, 0x12 give 0x12345678. The arithmetic is int, so a top byte of 0x80 or
            // more wraps to a negative int, and the UInt32 cast turns it back into the same bit
            // pattern.
            return (UInt32)(unchecked((((buff[seek + 3] << 8) + buff[seek + 2]) << 8) + buff[seek + 1] << 8) + buff[seek]);
        }
    }

    /// <summary>
    /// 各定数値を定義する為のクラス。
    /// </summary>
    public class Const
    {
        /// <summary>
        /// These are static fields rather than const, so any code can reassign them at run time.
        /// </summary>
        public static UInt16 MakerCodePidsx = 0x0109;
        public static int    IefStationMax  = 120;
        public static int    CcStationMax   = 64;
    }

    /// <summary>
    /// CC-Link子局の情報クラス。
    /// </summary>
    public class CcSlaveInfo
    {
        //CC-Link子局の基本情報
        public int StationNum;      // CC-Link子局の局番(1～64)
        public int networkNo;       // CC-Link子局のネットワーク番号(1～239)
        public UInt32 MakerCode;    // CC-Link子局の製造番号
        public int StationInfo;     // CC-Link子局の局情報
        public CcSlave ccSlave;     // CC-Link子局の種別

        //CC-Link子局のアドレス情報
        public UInt32 rxOffset;          //RXのI/O番号オフセット(16進)
        public UInt32 rxSize;            //RXのサイズ(ビット数、16進)
        public UInt32 ryOffset;          //RYのI/O番号オフセット(16進)
        public UInt32 rySize;            //RYのサイズ(ビット数、16進)
        public UInt32 rwrOffset;         //RWwのI/O番号オフセット(16進)
        public UInt32 rwrSize;           //RWwのサイズ(ビット数、16進)
        public UInt32 rwwOffset;         //RWrのI/O番号オフセット(16進)
        public UInt32 rwwSize;           //RWrのサイズ(ビット数、16進)

        /// <summary>
        /// Every address field starts at zero and the slave kind at CcSlave.NON, so an entry that
        /// nothing has filled reports no size for any area.
        /// </summary>
        public CcSlaveInfo()
        {
            StationNum = 0;
            networkNo = 0;
            rxOffset = 0;
            rxSize = 0;
            ryOffset = 0;
            rySize = 0;
            rwrOffset = 0;
            rwrSize = 0;
            rwwOffset = 0;
            rwwSize = 0;
            MakerCode = 0;
            StationInfo = 0;
            ccSlave = CcSlave.NON;
        }
    }

    /// <summary>
    /// [IQ-R]型番情報構造体。
    /// </summary>
    public class ProductNumInfo
    {
        /// <summary>
        /// 0xEEEE is only a starting value: both readers in this file that create ProductNumInfo
        /// objects overwrite SlotNum and IoNum.
        /// </summary>
        public ushort SlotNum  = 0xEEEE;
        public ushort IoNum    = 0xEEEE;
        public string ProductNum = "";
    }

    /// <summary>
    /// インテリジェントユニット情報クラス。
    /// </summary>
    public class PlcUnitInfo
    {
        //ユニット情報クラスの基本情報
        public bool IsIQR;                 //[IQ-R]専用ユニットの場合は、true。
        public int SlotNum;                //インテリジェントユニットの装着スロット。
        public int XyTop;                  //XYチップの値
        public string ProductNum;          //製品型名
        public string SerialNum;           //フレームシリアル

        //[IQ-R]
        public bool IsEtherAndIEField;			    //EtherNet/IP と CCIEF のローカル局を使用します。
		public int  TotalNumbOfConnectedDevices;    //コネクションユニットの接続台数を格納します。
        public List<CcSlaveInfo> SlaveInfos;        //CC-Link子局の情報の配列データ。([IQ-R]用)

        //[Q/L]
        public PlcUnitType UnitType;       //インテリジェントユニットの種別。


        /// <summary>
        /// The defaults describe an unidentified, non-IQ-R unit. SearchCCLinkMaster overwrites
        /// IsIQR, SlotNum, XyTop, ProductNum and UnitType for each unit it appends, and sets
        /// IsEtherAndIEField only for the Ethernet match.
        /// </summary>
        public PlcUnitInfo()
        {
            IsIQR = false;
            SlotNum = 0;
            XyTop = 0;
            ProductNum = "";
            SerialNum = "";
            UnitType = PlcUnitType.UNKNOWN;

            IsEtherAndIEField = false;
            TotalNumbOfConnectedDevices = 0;
            SlaveInfos = new List<CcSlaveInfo>();
        }

    }

    /// <summary>
    /// CPU確認情報構造体。
    /// </summary>
    public class CPUINFO
    {
        /// <summary>
        /// The constructor gives these fixed lengths: four bytes for the IP address and subnet
        /// mask, six for the MAC address.
        /// </summary>
        public byte[]   IpAddress;  //自局IPアドレス値
        public byte[]   SubNetMask;  //自局サブネットマスク
        public byte[]   MacAddress;  //自局MACアドレス
        public string   ProductNum;  //製品型名
        /// <summary>
        /// Assigning this field directly skips the SeriesType derivation in CpuName, which
        /// ECMOPEN(CPUINFO) depends on.
        /// </summary>
        public string   cpuName;     //CPU型名
        public string   Label;       //ラベル
        public string   Comment;     //コメント
        public int    CpuType;     //CPU形状(0:自動検出 1以上:CPU形状)
        /// <summary>
        /// ConnectType and SeriesType are not set by the constructor, so they start at their enums'
        /// zero value until assigned; SeriesType is normally set through CpuName.
        /// </summary>
        public ConnectType   ConnectType; //接続種別
        public SeriesType    SeriesType;   //接続機種
        public List<PlcUnitInfo> UnitList;  //スロット情報インスタンスの所持リスト。

        /// CPU型名のプロパティ定義
        public string CpuName
        {
            get
            {
                return cpuName;
            }
            set
            {
                // A null or empty value is ignored entirely: neither cpuName nor SeriesType
                // changes.
                if (value!=null && value.Length>=1)
                {
                    cpuName = value;

                    // Only the first character picks the series, compared case-sensitively. A name
                    // starting with "R" gives IQR, "Q" gives Q and "L" gives L. Anything else,
                    // lowercase "r" included, gives NON.
                    if (value.Substring(0, 1).Equals("R"))
                    {
                        SeriesType = SeriesType.IQR;
                    }
                    else if (value.Substring(0, 1).Equals("Q"))
                    {
                        SeriesType = SeriesType.Q;
                    }
                    else if (value.Substring(0, 1).Equals("L"))
                    {
                        SeriesType = SeriesType.L;
                    }
                    else
                    {
                        SeriesType = SeriesType.NON;
                    }
                }
            }
        }


        /// <summary>
        /// IpAddress gets four bytes because ECMOPEN(CPUINFO) copies exactly four bytes from it for
        /// IP connections.
        /// </summary>
        public CPUINFO()
        {
            IpAddress  = new byte[4];
            SubNetMask = new byte[4];
            MacAddress = new byte[6];
            ProductNum = "";
            cpuName    = "";
            Label      = "";
            Comment    = "";
            CpuType    = 0;
            UnitList   = new List<PlcUnitInfo>();
        }
    }

    /// <summary>
    /// ECMOPEN構造体。
    /// </summary>
    public class ECMOPEN
    {
        public int        lNetworkNumber;       //ネットワーク番号
        public int        lStationNumber;       //PC番号
        public int        lUnitNumber;          //ユニット番号
        public int        lConnectUnitNumber;   //コネクション先ユニット番号（未使用）
        public int        lIONumber;            //I/O番号
        public int        lCpuType;             //CPU確認パラメータ
        public UnitType   lUnitType;            //ユニット種別
        public PacketType lPacketType;          //パケット種別

        public ProtocolType lProtocolType;      //プロトコル種別
        public int  lPortNumber;                //ポート番号
        public int  lBaudRate;                  //通信速度(bps)
        public int  lDataBits;                  //データビット長
        public int  lParity;                    //パリティ
        public int  lStopBits;                  //ストップビット長
        public int  lControl;                   //フロー制御
        public byte[] lpszHostAddress;          //IPアドレス
        public int  lCpuTimeOut;                //CPU監視タイマ
        public int  lTimeOut;                   //通信タイムアウト値
        public int  lSumCheck;                  //サムチェック

        public int  lSourceNetworkNumber;       //ネットワークNo.
        public int  lSourceStationNumber;       //局No.
        public int  lDestinationPortNumber;     //ポートNo.
        public int  lDestinationIONumber;       //I/O No.
        public int  lConnectChannelNumber;      //コネクションユニット結線チャンネル数
        public int  lMultiDropChannelNumber;    //マルチドロップ通信のチャンネル数
        public int  lThroughNetworkType;        //スルーネットワーク種別
        public int  lIntelligentPreferenceBit;  //インテリジェントユニット優先ビット
        public int  lDidPropertyBit;            //DIDプロパティビット
        public int  lDsidPropertyBit;           //DSIDプロパティビット


        /// <summary>
        /// Derives connection settings from cpuInfo in a fixed order: defaults first, then CPU
        /// type, unit type and protocol, and finally the port numbers and host address, which
        /// depend on the protocol chosen just before. cpuInfo.SeriesType and ConnectType must
        /// already be set. Example: series L, Ether and CpuType 0 give lCpuType 0xA1,
        /// UnitType.LNETHER, TCPIP, destination port 5007, port number 0 and a copy of the IP
        /// address.
        /// </summary>
        public ECMOPEN(CPUINFO cpuInfo)
        {
            lNetworkNumber = 0;
            lStationNumber = 0xFF;
            lUnitNumber = 0;
            lConnectUnitNumber = 0x00;
            lIONumber = 0x3FF;
            lCpuType = 0;
            lUnitType = UnitType.NON;
            lPacketType = PacketType.PLC1;
            lProtocolType = ProtocolType.TCPIP;
            lPortNumber = 0;
            lBaudRate = 0;
            lDataBits = 0;
            lParity = 0;
            lStopBits = 0;
            lControl = 0;
            lpszHostAddress = new byte[4];
            lCpuTimeOut = 0;
            // The timeout starts at 2000 in both constructors, and neither constructor changes it
            // later.
            lTimeOut = 2000;
            lSumCheck = 0;

            lSourceNetworkNumber = 0;
            lSourceStationNumber = 0x00;
            lDestinationPortNumber = 5007;
            lDestinationIONumber = 0x0000;
            lConnectChannelNumber = 0;
            lMultiDropChannelNumber = 0;
            lThroughNetworkType = 0;
            lIntelligentPreferenceBit = 0;
            lDidPropertyBit = 1;		   // DIDプロパティを有効とする
            lDsidPropertyBit = 1;		   // DSIDプロパティを有効とする

            // A CpuType of 0 means auto-detect (per CPUINFO), so a code is picked from the series;
            // an unrecognised series leaves lCpuType at 0. Any other CpuType is passed through
            // unchanged. Example: series Q with CpuType 0 gives 0x22.
            if (cpuInfo.CpuType==0)
            {
                switch (cpuInfo.SeriesType)
                {
                    case SeriesType.IQR:
                        lCpuType = 0x1001;
                        break;
                    case SeriesType.Q:
                        lCpuType = 0x22;
                        break;
                    case SeriesType.L:
                        lCpuType = 0xA1;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                lCpuType = cpuInfo.CpuType;
            }

            // The unit type is chosen from the pair of series and connection. Any series other
            // than IQR, L and Q, or any connection other than Ether and Usb, gives UnitType.NON.
            // Example: IQR over Usb gives RUSB.
            switch (cpuInfo.SeriesType)
            {
                case SeriesType.IQR:
                    switch (cpuInfo.ConnectType)
                    {
                        case ConnectType.Ether:
                            lUnitType = UnitType.RETHER;
                            break;
                        case ConnectType.Usb:
                            lUnitType = UnitType.RUSB;
                            break;
                        default:
                            lUnitType = UnitType.NON;
                            break;
                    }
                    break;

                case SeriesType.L:
                    switch (cpuInfo.ConnectType)
                    {
                        case ConnectType.Ether:
                            lUnitType = UnitType.LNETHER;
                            break;
                        case ConnectType.Usb:
                            lUnitType = UnitType.LNUSB;
                            break;
                        default:
                            lUnitType = UnitType.NON;
                            break;
                    }
                    break;

                case SeriesType.Q:
                    switch (cpuInfo.ConnectType)
                    {
                        case ConnectType.Ether:
                            lUnitType = UnitType.QNETHER;
                            break;
                        case ConnectType.Usb:
                            lUnitType = UnitType.QNUSB;
                            break;
                        default:
                            lUnitType = UnitType.NON;
                            break;
                    }
                    break;

                default:
                    lUnitType = UnitType.NON;
                    break;
            }

            // Only Ether and Usb change the protocol; any other connection keeps the TCPIP default
            // set above.
            switch (cpuInfo.ConnectType)
            {
                case ConnectType.Ether:
                    lProtocolType = ProtocolType.TCPIP;
                    break;
                case ConnectType.Usb:
                    lProtocolType = ProtocolType.USB;
                    break;
                default:
                    break;
            }

            // This step must run after the protocol switch above, because it reads the protocol
            // just derived. TCPIP gives 5007, UDPIP gives 5006, and everything else, USB included,
            // gives 0.
            switch (lProtocolType)
            {
                case ProtocolType.TCPIP:
                    lDestinationPortNumber = 5007;     //TCPIP用の相手側ポート番号
                    break;
                case ProtocolType.UDPIP:
                    lDestinationPortNumber = 5006;     //UDPIP用の相手側ポート番号 
                    break;
                default:
                    lDestinationPortNumber = 0;        //USB用の相手側ポート番号
                    break;
            }

            // USB connections use port number 1, and every other protocol uses 0.
            switch (lProtocolType)
            {
                case ProtocolType.USB:
                    lPortNumber = 1;
                    break;
                default:
                    lPortNumber = 0;
                    break;
            }

            // For TCPIP and UDPIP, the first four bytes of cpuInfo.IpAddress are copied in order,
            // so a shorter array throws IndexOutOfRangeException. For any other protocol the
            // address becomes null, and ESWCommunication.Create passes that null on as it is.
            switch (lProtocolType)
            {
                case ProtocolType.TCPIP:
                case ProtocolType.UDPIP:
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            lpszHostAddress[i] = cpuInfo.IpAddress[i];      //CPUのIPアドレス値
                        }

                    }
                    break;
                default:
                    lpszHostAddress = null;                                //USB経由の場合は設定なし
                    break;
            }

        }

        /// <summary>
        /// Sets the same defaults as the other constructor but derives nothing: TCPIP, destination
        /// port 5007, a zeroed four-byte host address and lCpuType 0.
        /// </summary>
        public ECMOPEN()
        {
            lNetworkNumber = 0;
            lStationNumber = 0xFF;
            lUnitNumber = 0;
            lConnectUnitNumber = 0;
            lIONumber = 0x3FF;
            lCpuType = 0;
            lUnitType = UnitType.NON;
            lPacketType = PacketType.PLC1;
            lProtocolType = ProtocolType.TCPIP;
            lPortNumber = 0;
            lBaudRate = 0;
            lDataBits = 0;
            lParity = 0;
            lStopBits = 0;
            lControl = 0;
            lpszHostAddress = new byte[4];
            lCpuTimeOut = 0;
            lTimeOut = 2000;
            lSumCheck = 0;

            lSourceNetworkNumber = 0;
            lSourceStationNumber = 0;
            lDestinationPortNumber = 5007;
            lDestinationIONumber = 0;
            lConnectChannelNumber = 0;
            lMultiDropChannelNumber = 0;
            lThroughNetworkType = 0;
            lIntelligentPreferenceBit = 0;
            lDidPropertyBit = 1;
            lDsidPropertyBit = 1;
        }
    }

    /// <summary>
    /// システム情報構造体。
    /// </summary>
    public class SYSTEMINFORMATION
    {
        public ushort systemInformationNo;     //読出し(書込み)するシステム情報番号
        public ushort readOffset;              //読出し(書込み)するシステム情報の読出し(書込み)データオフセット
        public ushort readSize;                //読出し(書込み)するシステム情報の読出し(書込み)データサイズ
        public ushort optionInformation;       //オプション情報
        public ushort[] optionData = new ushort[4]; //オプションデータ  (配列:0～3)

        /// <summary>
        /// readSize starts at 0xFFFF and readOffset at 0. readSystemInformation relies on these
        /// defaults because it sets only systemInformationNo.
        /// </summary>
        public SYSTEMINFORMATION()
        {
            systemInformationNo = 0;
            readOffset = 0;
            readSize = 0xFFFF;
            optionInformation = 0;
            for (int i=0; i< 4; i++)
            {
                optionData[i] = 0;
            }
        }
    }

    /// <summary>
    /// 通信回線設定値情報クラスを使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWCommunication : IDisposable
    {
        /// <summary>
        /// The wrapper owns this native pointer, and it is null after disposal.
        /// </summary>
        private unsafe ESCommunication* _pESComm;

        /// <summary>
        /// Exposes the raw pointer so that ESWCpuSystem.Create can hand it to the native CPU-system
        /// object. It reads null once this wrapper is disposed.
        /// </summary>
        public unsafe ESCommunication* pESComm
        {
            get
            {
                return _pESComm;
            }
        }

        /// <summary>
        /// The constructor is private, so instances come only from code inside this partial class,
        /// such as Create.
        /// </summary>
        private unsafe ESWCommunication(ESCommunication* pESComm)
        {
            _pESComm = pESComm;
        }

        /// <summary>
        /// ECMOPENの設定値から通信回線設定値情報クラスを作成する関数。
        /// </summary>
        /// <param name="ecmOpen">通信回線の設定値。</param>
        /// <returns>作成したラッパークラス。</returns>
        public static unsafe ESWCommunication Create(ECMOPEN ecmOpen)
        {
            // The protocol enum is passed as its integer value, together with the host address
            // bytes, which are null for USB settings built by ECMOPEN(CPUINFO).
            return new ESWCommunication(ESCommunication.Create((int)ecmOpen.lProtocolType, ecmOpen.lpszHostAddress));
        }

        /// <summary>
        /// The finalizer, Dispose(true) and Dispose(false) all run the same delete. Nulling the
        /// pointer afterwards makes later calls do nothing, so the native object is deleted at most
        /// once.
        /// </summary>
        ~ESWCommunication() { this.disposeESCommunication(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESCommunication(); } else { this.disposeESCommunication(); } }
        /// <summary>
        /// SuppressFinalize after disposal keeps the finalizer from running the delete path again.
        /// </summary>
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESCommunication() { if (_pESComm != null) { ESCommunication.Delete(_pESComm); _pESComm = null; } }
    }

    /// <summary>
    /// 通信回線設定値情報クラスを使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWCommunicationW : IDisposable
    {
        /// <summary>
        /// This is the wide-variant counterpart of ESWCommunication, with the same ownership: the
        /// pointer is deleted once and then set to null.
        /// </summary>
        private unsafe ESCommunicationW* _pESCommW;

        public unsafe ESCommunicationW* pESCommW
        {
            get
            {
                return _pESCommW;
            }
        }

        private unsafe ESWCommunicationW(ESCommunicationW* pESCommW)
        {
            _pESCommW = pESCommW;
        }

        /// <summary>
        /// ECMOPENの設定値から通信回線設定値情報クラスを作成する関数。
        /// </summary>
        /// <param name="ecmOpen">通信回線の設定値。</param>
        /// <returns>作成したラッパークラス。</returns>
        public static unsafe ESWCommunicationW Create(ECMOPEN ecmOpen)
        {
            // Passes the same integer protocol and host address bytes as ESWCommunication.Create,
            // but to the wide native class.
            return new ESWCommunicationW(ESCommunicationW.Create((int)ecmOpen.lProtocolType, ecmOpen.lpszHostAddress));
        }

        /// <summary>
        /// Shares the once-only delete pattern: each disposal path deletes only while the pointer
        /// is non-null, then clears it.
        /// </summary>
        ~ESWCommunicationW() { this.disposeESCommunicationW(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESCommunicationW(); } else { this.disposeESCommunicationW(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESCommunicationW() { if (_pESCommW != null) { ESCommunicationW.Delete(_pESCommW); _pESCommW = null; } }
    }

    /// <summary>
    /// CPUユニットにおけるスロット情報クラス。
    /// </summary>
    class SlotInfo
    {
        //インテリジェントユニットの搭載情報
        public int UnitCount;               //インテリジェントユニットの搭載数
        public bool[] IsSlotActive;         //インテリジェントユニット搭載スロットの有効、無効を格納します。
        public UInt16[] XyTopNum;           //インテリジェントユニットのXY先頭番号を格納します。
        public String[] UnitName;           //インテリジェントユニットの型式を格納します。

        /// <summary>
        /// This is static and writable. The arrays are sized from its value at construction time,
        /// so a change affects only SlotInfo objects created afterwards.
        /// </summary>
        public static int MaxSlotCount = 64;   //管理スロット数の種類

        /// <summary>
        /// Each of the 64 slots starts inactive, with XY top 0xFFFE and an empty name.
        /// </summary>
        public SlotInfo()
        {
            UnitCount = 0;
            IsSlotActive = new bool[SlotInfo.MaxSlotCount];
            XyTopNum = new ushort[SlotInfo.MaxSlotCount];
            UnitName = new String[SlotInfo.MaxSlotCount];
            for (int i = 0; i < SlotInfo.MaxSlotCount; i++)
            {
                IsSlotActive[i] = false;
                XyTopNum[i] = 0xFFFE;
                UnitName[i] = "";
            }

        }

    }

    /// <summary>
    /// CPUユニットのシステム情報を操作する為のクラス。
    /// </summary>
    public partial class ESWCpuSystem : IDisposable
    {
        /// <summary>
        /// The native CPU-system object is owned by this wrapper, and the pointer is null after
        /// disposal.
        /// </summary>
        private unsafe ESCpuSystem* _pESCpuSys;

        private unsafe ESWCpuSystem(ESCpuSystem* pESCpuSys)
        {
            _pESCpuSys = pESCpuSys;
        }

        /// <summary>
        /// 通信回線設定値情報からCPUユニットのシステム情報クラスを作成する関数。
        /// </summary>
        /// <param name="esComm">通信回線設定値情報のラッパークラス。</param>
        /// <returns>作成したラッパークラス。</returns>
        public static unsafe ESWCpuSystem Create(ESWCommunication esComm)
        {
            // The native object is built from the communication wrapper's raw pointer, so if
            // esComm has already been disposed, null is passed instead.
            return new ESWCpuSystem(ESCpuSystem.Create(esComm.pESComm));
        }

        /// <summary>
        /// Uses the same once-only delete as the communication wrappers, through the finalizer or
        /// either Dispose path.
        /// </summary>
        ~ESWCpuSystem() { this.disposeESCpuSystem(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESCpuSystem(); } else { this.disposeESCpuSystem(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESCpuSystem() { if (_pESCpuSys != null) { ESCpuSystem.Delete(_pESCpuSys); _pESCpuSys = null; } }

        /// <summary>
        /// CPUユニットの型番を取得する為の関数。
        /// </summary>
        /// <param name="productNum">CPUユニット型番を設定する引数。</param>
        /// <returns>実行結果。</returns>
        public int GetCpuProductNumberInformation(ref string productNum)
        {
            int intFunRet = 0;
            ProductNumInfo[] productNumInfos = null;
            // 0xFFFFFFFF (all units, per GetProductNumberInformation's description) is cast
            // unchecked to int, which gives -1.
            intFunRet = GetProductNumberInformation(unchecked((int)0xFFFFFFFF), ref productNumInfos);
            productNum = "";
            // On failure, productNumInfos is the empty array set before the native call. The loop
            // is then skipped, productNum stays empty and the error code is returned.
            for (int i = 0; i < productNumInfos.Length; i++)
            {
                // The first entry whose I/O number is 0x3E0 supplies the returned type name; if
                // there is none, productNum stays empty.
                if (productNumInfos[i].IoNum == 0x3e0)
                {
                    productNum = productNumInfos[i].ProductNum;
                    break;
                }
            }

            return intFunRet;
        }

        /// <summary>
        /// コントローラユニット、プロセスCPUユニット、[IQ-R]専用CPUユニットの型番を取得する為の関数。
        /// </summary>
        /// <param name="productNum">コントローラユニット、プロセスCPUユニット、[IQ-R]専用CPUユニットの型番一覧の配列を設定する引数。</param>
        /// <returns>実行結果。</returns>
        public int GetUnitProductNumberInformation(ref ProductNumInfo[] productNumInfos)
        {
            int intFunRet = 0;
            int i, j;
            ProductNumInfo[] productNum = null;
            ProductNumInfo productNumInfo;

            // Fetches every unit, then keeps, in their original order, all entries whose I/O
            // number is not 0x3E0.
            intFunRet = GetProductNumberInformation(unchecked((int)0xFFFFFFFF), ref productNum);
            // The array is sized for the worst case and shrunk afterwards. Example: three entries,
            // one of them at 0x3E0, leave j at 2 and an array of length 2.
            productNumInfos = new ProductNumInfo[productNum.Length];

            j = 0;
            for (i = 0; i < productNum.Length; i++)
            {
                productNumInfo = productNum[i];

                if (productNumInfo.IoNum != 0x3e0)
                {
                    productNumInfos[j] = productNumInfo;
                    j++;
                }
            }
            Array.Resize(ref productNumInfos, j);

            return intFunRet;
        }

        /// <summary>
        /// CPUユニットと各ユニットの型番情報を取得する為の関数。
        /// </summary>
        /// <param name="ioNum">I/O番号(0xFFFFFFFF:全ユニット)。</param>
        /// <param name="productNumInfos">型番情報の配列を設定する引数。</param>
        /// <returns>実行結果。</returns>
        public int GetProductNumberInformation(int ioNum, ref ProductNumInfo[] productNumInfos)
        {
            int intFunRet = 0;
            int count;
            // Leaves room for a two-byte count plus one 20-byte record per slot: 2 + 65 * 20 =
            // 1302 bytes. Each record holds the slot number at +0, the I/O number at +2 and a
            // 16-byte type name at +4, and the numbers are little-endian.
            byte[] buff = new byte[2 + IqrSlotInfo.MaxSlotCount * 20];   //件数 + 1件20バイト(スロット番号、I/O番号、型番)

            // Set before the call, so callers see an empty array rather than null when the native
            // call fails.
            productNumInfos = new ProductNumInfo[0];
            unsafe
            {
                // The array is pinned so the native call can write into it and Util can read it
                // through the pointer.
                fixed (byte* pBuff = buff)
                {
                    intFunRet = _pESCpuSys->GetProductNumberInformation(ioNum, pBuff, buff.Length);
                    if (intFunRet != 0)
                    {
                        return intFunRet;
                    }
                    // The record count comes from the first two bytes and sizes the result as it
                    // is.
                    count = Util.getUShort(pBuff, 0);
                    productNumInfos = new ProductNumInfo[count];
                    for (int i = 0; i < count; i++)
                    {
                        productNumInfos[i] = new ProductNumInfo();
                        productNumInfos[i].SlotNum = Util.getUShort(pBuff, 2 + i * 20);
                        productNumInfos[i].IoNum = Util.getUShort(pBuff, 4 + i * 20);
                        // Exactly 16 bytes are converted without stopping at a NUL, so any padding
                        // inside the field stays in the string.
                        productNumInfos[i].ProductNum = new string((sbyte*)pBuff, 6 + i * 20, 16);
                    }
                }
            }

            return intFunRet;
        }


    }

    /// <summary>
    /// [IQ-R]型スロット情報テーブル。
    /// </summary>
    public class IqrSlotInfo
    {
        //インテリジェントユニットの搭載情報
        public int UnitCount;               //インテリジェントユニットの搭載数
        public bool[] IsSlotActive;          //インテリジェントユニット搭載スロットの有効、無効を格納します。
        public UInt16[] XyTopNum;            //インテリジェントユニットのXY先頭番号を格納します。
        public String[] UnitName;            //インテリジェントユニットの型式を格納します。
        public String[] ProductNum;          //インテリジェントユニットの型名文字列。

        /// <summary>
        /// There are 65 entries. The loops that map entries to slots start at index 1 and use the
        /// index minus one as the slot number, so entries 1 to 64 stand for slots 0 to 63.
        /// </summary>
        public static int MaxSlotCount = 65; //管理スロット数の種類

        /// <summary>
        /// The parsers only overwrite what they read, so a failed or partial read leaves these
        /// inactive, 0xFFFE and empty-string defaults in place.
        /// </summary>
        public IqrSlotInfo()
        {
            UnitCount = 0;
            IsSlotActive = new bool[MaxSlotCount];
            XyTopNum = new UInt16[MaxSlotCount];
            UnitName = new String[MaxSlotCount];
            ProductNum = new string[MaxSlotCount];
            for (int i = 0; i < MaxSlotCount; i++)
            {
                IsSlotActive[i] = false;        //インテリジェントユニット搭載スロットの無効を格納します。
                XyTopNum[i] = 0xFFFE;           //インテリジェントユニットのXY先頭番号(スロット未搭載のため、無効番号0xFFFE番を設定)を格納します。
                UnitName[i] = "";               //インテリジェントユニットの型式(空文字を取得)を格納します。
                ProductNum[i] = "";             //インテリジェントユニットの型名文字列(空文字を取得)を格納します。
            }
        }
    }

    /// <summary>
    /// CPUユニットのシステム情報を操作する為のクラス。
    /// </summary>
    public partial class ESWCpuSystemW : IDisposable
    {
        private unsafe ESCpuSystemW* _pESCpuSysW;

        private unsafe ESWCpuSystemW(ESCpuSystemW* pESCpuSysW)
        {
            _pESCpuSysW = pESCpuSysW;
        }

        /// <summary>
        /// 通信回線設定値情報からCPUユニットのシステム情報クラスを作成する関数。
        /// </summary>
        /// <param name="esCommW">通信回線設定値情報のラッパークラス。</param>
        /// <returns>作成したラッパークラス。</returns>
        public static unsafe ESWCpuSystemW Create(ESWCommunicationW esCommW)
        {
            // Built from the wide communication wrapper's pointer; if that wrapper has already
            // been disposed, null is passed.
            return new ESWCpuSystemW(ESCpuSystemW.Create(esCommW.pESCommW));
        }

        /// <summary>
        /// Uses the same once-only delete through the finalizer or either Dispose path.
        /// </summary>
        ~ESWCpuSystemW() { this.disposeESCpuSystemW(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESCpuSystemW(); } else { this.disposeESCpuSystemW(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESCpuSystemW() { if (_pESCpuSysW != null) { ESCpuSystemW.Delete(_pESCpuSysW); _pESCpuSysW = null; } }

        /// <summary>
        /// CPUユニットの型番を取得する為の関数。
        /// </summary>
        /// <param name="productNum">CPUユニット型番を設定する引数。</param>
        /// <returns>実行結果。</returns>
        public int GetCpuProductNumberInformation(ref string productNum)
        {
            int intFunRet = 0;
            IqrSlotInfo slotInfo = null;
            slotInfo = new IqrSlotInfo();
            // If the read fails, the table keeps its defaults, possibly partly filled. The search
            // below still runs, and the error code is returned afterwards.
            intFunRet = GetSlotInformation(ref slotInfo);
            productNum = "";
            unsafe
            {
                // Unlike the unit listing, this search starts at entry 0. It returns the type name
                // of the first entry whose XY top is 0x3E0.
                for (int i = 0; i < IqrSlotInfo.MaxSlotCount; i++)
                {
                    if (slotInfo.XyTopNum[i] == 0x3e0)
                    {
                        productNum = slotInfo.ProductNum[i];
                        break;
                    }
                }
            }

            return intFunRet;
        }

        /// <summary>
        /// コントローラユニット、プロセスCPUユニット、[IQ-R]専用ユニットの型番を取得する為の関数。
        /// [IQ-R]製型式CPUユニット、[IQ-R]製型式蓄積ユニットは除外されます。
        /// </summary>
        /// <param name="productNum">コントローラユニット、プロセスCPUユニット、[IQ-R]専用ユニットの型番一覧の配列を設定する引数。</param>
        /// <returns>実行結果。</returns>
        public int GetUnitProductNumberInformation(ref ProductNumInfo[] productNumInfos)
        {
            int intFunRet = 0;
            IqrSlotInfo slotInfo = null;
            List<int> slotNumList;
            int i, j;

            slotInfo = new IqrSlotInfo();
            // The table is used even if the read failed, so a failure can produce an empty or
            // partial array together with a nonzero result.
            intFunRet = GetSlotInformation(ref slotInfo);
            slotNumList = new List<int>();

            // Collects the slot numbers (table index minus one) of the active entries 1 to 64.
            for (i = 1; i < IqrSlotInfo.MaxSlotCount; i++)
            {
                if (slotInfo.IsSlotActive[i])
                {
                    slotNumList.Add(i - 1);
                }
            }

            productNumInfos = new ProductNumInfo[slotNumList.Count];
            j = 0;
            unsafe
            {
                foreach (int slotIdx in slotNumList)
                {
                    // Entries whose XY top is 0x3E0 are dropped. Example: active entries 1 and 3
                    // with XY tops 0x0000 and 0x3E0 give the slot list {0, 2}. Only slot 0 is
                    // returned, so the array is resized to length 1.
                    if (slotInfo.XyTopNum[slotIdx + 1] != 0x3e0)
                    {
                        productNumInfos[j] = new ProductNumInfo();
                        productNumInfos[j].SlotNum = (ushort)(slotIdx);
                        productNumInfos[j].ProductNum = slotInfo.ProductNum[slotIdx + 1];
                        productNumInfos[j].IoNum = slotInfo.XyTopNum[slotIdx + 1];
                        j++;
                    }
                }
            }
            Array.Resize(ref productNumInfos, j);
            return intFunRet;
        }

        /// <summary>
        /// 管理モードのCC-Link IE フィールドマスタを検出する為の関数。
        /// プログラミングツールから同CPUユニットに設定されたパラメータを取得するため、プロジェクトとCPUユニットの状態が異なる場合の管理モードのCC-Link IE フィールドマスタの検出に失敗する場合がある。
        /// </summary>
        /// <param name="unitList"></param>
        /// <returns>実行結果。</returns>
        public int SearchCCLinkMaster(List<PlcUnitInfo> unitList)
        {
            PlcUnitInfo plcUnitInfo;

            int intFunRet = 0;
            IqrSlotInfo slotInfo = null;

            slotInfo = new IqrSlotInfo();
            // Units are appended to unitList, which is never cleared here, so each call adds its
            // matches again.
            intFunRet = GetSlotInformation(ref slotInfo);

            unsafe
            {
                // GetSlotInformation fills UnitName last, so after any failed read every name is
                // empty, no entry matches and nothing is appended.
                for (int i = 1; i < IqrSlotInfo.MaxSlotCount; i++)
                {
                    if (slotInfo.IsSlotActive[i])
                    {
                        plcUnitInfo = new PlcUnitInfo();
                        plcUnitInfo.IsIQR = true;		//[IQ-R]専用ユニットからの情報取得の有無
                        plcUnitInfo.SlotNum = i - 1;	//クラスのSlotInfo[0]～SlotInfo[63]に相当。
                        plcUnitInfo.XyTop = slotInfo.XyTopNum[i];
                        plcUnitInfo.ProductNum = slotInfo.ProductNum[i];

                        // Matching is a case-sensitive substring test on the unit name, tried in
                        // this order, and the first matching fragment decides the type. Active
                        // units that match none of the fragments are not appended.
                        if (slotInfo.UnitName[i].Contains("RJ71EN71"))
                        {
                            plcUnitInfo.UnitType = PlcUnitType.RJ71EN71;
                            // Only this first unit type checks for the "E+CCIEF" fragment to set
                            // IsEtherAndIEField.
                            if (slotInfo.UnitName[i].Contains("E+CCIEF"))
                            {
                                plcUnitInfo.IsEtherAndIEField = true;
                            }
                            unitList.Add(plcUnitInfo);
                        }
                        else if (slotInfo.UnitName[i].Contains("RJ61BT11"))
                        {
                            plcUnitInfo.UnitType = PlcUnitType.RJ61BT11;
                            unitList.Add(plcUnitInfo);
                        }
                        else if (slotInfo.UnitName[i].Contains("RJ71GF11"))
                        {
                            plcUnitInfo.UnitType = PlcUnitType.RJ71GF11;
                            unitList.Add(plcUnitInfo);
                        }
                        else if (slotInfo.UnitName[i].Contains("RD77GF"))
                        {
                            plcUnitInfo.UnitType = PlcUnitType.RD77GF;
                            unitList.Add(plcUnitInfo);
                        }
                    }

                }
            }

            return intFunRet;
        }


        /// <summary>
        /// スロット情報テーブルを取得する為の関数。
        /// </summary>
        /// <param name="slotInfo">スロット情報テーブルを設定する引数。</param>
        /// <returns>実行結果。</returns>
        public int GetSlotInformation(ref IqrSlotInfo slotInfo)
        {
            int intFunRet = 0;
            // One 0x2000-byte buffer serves all three reads in turn. Each block is parsed before
            // the next read overwrites it, so the read-then-parse order must be kept.
            byte[] buff = new byte[0x2000];     //システム情報1ブロック分

            unsafe
            {
                fixed (byte* pBuff = buff)
                {
                    // The first failing read returns at once. Later parts of the table keep their
                    // defaults, and UnitCount is left unchanged.
                    intFunRet = readSystemInformation(ESCpuSystemW.SlotInformationNo, pBuff, buff.Length);
                    if (intFunRet != 0)
                    {
                        return intFunRet;
                    }
                    getSlotInfo(pBuff, slotInfo);

                    intFunRet = readSystemInformation(ESCpuSystemW.XyTableInformationNo, pBuff, buff.Length);
                    if (intFunRet != 0)
                    {
                        return intFunRet;
                    }
                    getXYTableInfo(pBuff, slotInfo);

                    intFunRet = readSystemInformation(ESCpuSystemW.ProductInformationNo, pBuff, buff.Length);
                    if (intFunRet != 0)
                    {
                        return intFunRet;
                    }
                    getProductInfo(pBuff, slotInfo);
                }
            }

            // Counts the active entries 1 to 64; entry 0 is never counted.
            slotInfo.UnitCount = 0;
            for (int i = 1; i < IqrSlotInfo.MaxSlotCount; i++)
            {
                if (slotInfo.IsSlotActive[i])
                {
                    slotInfo.UnitCount++;
                }
            }

            return intFunRet;
        }

        /// <summary>
        /// Only the information number, the default offset 0 and the default size 0xFFFF from
        /// SYSTEMINFORMATION reach the native call; the buffer length is passed separately as size.
        /// </summary>
        private unsafe int readSystemInformation(ushort systemInformationNo, byte* buff, int size)
        {
            SYSTEMINFORMATION sysInfo = new SYSTEMINFORMATION();
            sysInfo.systemInformationNo = systemInformationNo;
            return _pESCpuSysW->GetSystemInformation(sysInfo.systemInformationNo, sysInfo.readOffset, sysInfo.readSize, buff, size);
        }

        private unsafe void getSlotInfo(byte* buff, IqrSlotInfo slotInfo)
        {
            for (int i = 0; i < IqrSlotInfo.MaxSlotCount; i++)
            {
                // Each entry is a little-endian word at byte 2*i, and bit 0x8000 marks the entry
                // active. Example: bytes 0x00, 0x80 give 0x8000, which is active; bytes 0xFF, 0x7F
                // give 0x7FFF, which is not. Entries are only ever set to true, so the table must
                // be freshly constructed.
                if ((((buff[((i * 2)) + 1] << 8) + buff[(i * 2)]) & 0x8000) != 0)
                {
                    slotInfo.IsSlotActive[i] = true;
                }
            }
        }

        private unsafe void getXYTableInfo(byte* buff, IqrSlotInfo slotInfo)
        {
            for (int i = 0; i < IqrSlotInfo.MaxSlotCount; i++)
            {
                // Copies 65 little-endian words in order into XyTopNum, without filtering.
                slotInfo.XyTopNum[i] = (UInt16)((buff[1 + (i * 2)] << 8) + buff[(i * 2)]);
            }
        }

        private unsafe void getProductInfo(byte* buff, IqrSlotInfo slotInfo)
        {
            int slotSize;
            string wk;

            // The block is a chain of variable-length records, one per table entry starting at
            // index 0. The first word of each record is a size in words: advancing by slotSize * 2
            // + 2 bytes moves past that word and slotSize further words.
            slotSize = ((buff[1] << 8) + buff[0]);           //スロット情報サイズ
            // If the second word of the first record is above 255, the walk stops before any
            // record is read.
            if (((buff[3] << 8) + buff[2]) <= 255)
            {
                for (int i = 0; i < IqrSlotInfo.MaxSlotCount; i++)
                {
                    //--- 型名
                    wk = new string((sbyte*)(buff + 24)); // Mem[24-39] 型名
                    if (wk.Length >= sizeof(Byte) * 16)       // スロット・MODULE情報: 16バイト必要
                    {
                        slotInfo.ProductNum[i] = wk.Substring(0, 16);
                    }
                    //---
                    slotInfo.UnitName[i] = new string((sbyte*)(buff + 40));        //Mem[40-49]	コントローラユニット形式名
                    // Example: a slotSize of 0x20 moves the pointer 0x20 * 2 + 2 = 66 bytes, to
                    // the next record.
                    buff += slotSize * 2 + 2;
                    slotSize = ((buff[1] << 8) + buff[0]);

                    // The next record is checked before the loop continues, so the walk ends after
                    // 65 entries or at the first record whose second word exceeds 255.
                    if (((buff[3] << 8) + buff[2]) > 255)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// デバイス入出力操作を使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWDeviceBlock : IDisposable
    {
        /// <summary>
        /// This native device-block pointer is owned by the wrapper. The constructor is private, so
        /// instances come only from code inside this partial class.
        /// </summary>
        private unsafe ESDeviceBlock* _pESDevBlk;

        private unsafe ESWDeviceBlock(ESDeviceBlock* pESDevBlk)
        {
            _pESDevBlk = pESDevBlk;
        }

        /// <summary>
        /// The finalizer and both Dispose paths delete the pointer only while it is non-null and
        /// then clear it, so the delete runs at most once.
        /// </summary>
        ~ESWDeviceBlock() { this.disposeESDeviceBlock(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESDeviceBlock(); } else { this.disposeESDeviceBlock(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESDeviceBlock() { if (_pESDevBlk != null) { ESDeviceBlock.Delete(_pESDevBlk); _pESDevBlk = null; } }

    }

    /// <summary>
    /// デバイス入出力操作を使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWDeviceBlockW : IDisposable
    {
        /// <summary>
        /// This is the wide-variant device-block pointer, owned and released in the same way.
        /// </summary>
        private unsafe ESDeviceBlockW* _pESDevBlkW;

        private unsafe ESWDeviceBlockW(ESDeviceBlockW* pESDevBlkW)
        {
            _pESDevBlkW = pESDevBlkW;
        }

        /// <summary>
        /// Uses the same once-only delete through the finalizer or either Dispose path.
        /// </summary>
        ~ESWDeviceBlockW() { this.disposeESDeviceBlockW(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESDeviceBlockW(); } else { this.disposeESDeviceBlockW(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESDeviceBlockW() { if (_pESDevBlkW != null) { ESDeviceBlockW.Delete(_pESDevBlkW); _pESDevBlkW = null; } }

    }

    /// <summary>
    /// デバイス入出力操作を使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWDeviceRandomW : IDisposable
    {
        private unsafe ESDeviceRandomW* _pESDevRndW;

        /// <summary>
        /// This constructor has no access modifier, so it is private by default and only code
        /// inside this partial class can create instances.
        /// </summary>
        unsafe ESWDeviceRandomW(ESDeviceRandomW* pESDevRndW)
        {
            _pESDevRndW = pESDevRndW;
        }

        /// <summary>
        /// The delete runs at most once, because the pointer is cleared after the first call.
        /// </summary>
        ~ESWDeviceRandomW() { this.disposeESDeviceRandomW(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESDeviceRandomW(); } else { this.disposeESDeviceRandomW(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESDeviceRandomW() { if (_pESDevRndW != null) { ESDeviceRandomW.Delete(_pESDevRndW); _pESDevRndW = null; } }

    }

    /// <summary>
    /// スペシャルユニットとのデータ交信を使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWSpecialUnitW : IDisposable
    {
        /// <summary>
        /// This native special-unit pointer is owned by the wrapper and is null after disposal.
        /// </summary>
        private unsafe ESSpecialUnitW* _pESSpUnW;

        private unsafe ESWSpecialUnitW(ESSpecialUnitW* pESSpecialUnitW)
        {
            _pESSpUnW = pESSpecialUnitW;
        }

        /// <summary>
        /// Uses the same once-only delete through the finalizer or either Dispose path.
        /// </summary>
        ~ESWSpecialUnitW() { this.disposeESSpecialUnitW(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESSpecialUnitW(); } else { this.disposeESSpecialUnitW(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESSpecialUnitW() { if (_pESSpUnW != null) { ESSpecialUnitW.Delete(_pESSpUnW); _pESSpUnW = null; } }

    }

    /// <summary>
    /// PLC情報の管理を使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWSystem : IDisposable
    {
        /// <summary>
        /// This native system pointer is owned by the wrapper and is null after disposal.
        /// </summary>
        private unsafe ESSystem* _pESSys;

        private unsafe ESWSystem(ESSystem* pESSys)
        {
            _pESSys = pESSys;
        }

        /// <summary>
        /// Whichever path runs first deletes the native object; later calls find null and do
        /// nothing.
        /// </summary>
        ~ESWSystem() { this.disposeESSystem(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESSystem(); } else { this.disposeESSystem(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESSystem() { if (_pESSys != null) { ESSystem.Delete(_pESSys); _pESSys = null; } }
    }

    /// <summary>
    /// PLC情報の管理を使用する場合に利用するラッパークラス。
    /// </summary>
    public partial class ESWSystemW : IDisposable
    {
        /// <summary>
        /// This is the wide-variant system pointer, owned and released in the same way.
        /// </summary>
        private unsafe ESSystemW* _pESSysW;

        private unsafe ESWSystemW(ESSystemW* pESSysW)
        {
            _pESSysW = pESSysW;
        }

        /// <summary>
        /// Whichever path runs first deletes the native object; later calls find null and do
        /// nothing.
        /// </summary>
        ~ESWSystemW() { this.disposeESSystemW(); }
        protected virtual void Dispose(bool disposing) { if (disposing) { this.disposeESSystemW(); } else { this.disposeESSystemW(); } }
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
        private unsafe void disposeESSystemW() { if (_pESSysW != null) { ESSystemW.Delete(_pESSysW); _pESSysW = null; } }
    }
}
