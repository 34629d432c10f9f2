/*
 * Holds the communication profile for one radio type: serial-port defaults, handshake byte
 * sequences, header bytes, page size, timeout and the channel column layout. The constructor fills
 * every instance with one fixed set of values. It also writes the static ChannelColumnClass row
 * count and frequency bounds, so creating a Model changes those for all columns. The static string
 * arrays hold option texts, and the parity and stop-bit lists are ordered to match the
 * System.IO.Ports enum values.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace wfintegrationFramework.Class
{
    /// <summary>
    /// 一台电台对应一个类型
    /// </summary>
    public class Model
    {
        public string name;
        //通讯握手格式
        private byte[] firstconn; public byte[] Firstconn { get { return firstconn; } set { firstconn = value; } }//握手1
        private byte[] firstconnre; public byte[] Firstconnre { get { return firstconnre; } set { firstconnre = value; } }//握手1回复
        private byte[] secondconn; public byte[] Secondconn { get { return secondconn; } set { secondconn = value; } }//握手2
        private byte[] secondconnre; public byte[] Secondconnre { get { return secondconnre; } set { secondconnre = value; } }//握手2回复
        private byte[] thridconn; public byte[] Thridconn { get { return thridconn; } set { thridconn = value; } }//握手3
        private byte[] thridconnre; public byte[] Thridconnre { get { return thridconnre; } set { thridconnre = value; } }//握手3回复
        /// <summary>
        /// The declarations here are interleaved, but each property still reads and writes the
        /// field with its own name.
        /// </summary>
        private byte writehead; public byte Readhead { get { return readhead; } set { readhead = value; } }//读头标志
        private byte readhead; public byte Writehead { get { return writehead; } set { writehead = value; } }//写头标志
        private byte response; public byte Response { get { return response; } set { response = value; } }//应答头标志
        private byte exitconn;  public byte Exitconn { get { return exitconn; } set { exitconn = value; } }//退出握手
        /// <summary>
        /// Pagesize is a byte and so holds 0 to 255; the constructor sets 32.
        /// </summary>
        private byte pagesize; public byte Pagesize { get { return pagesize; } set { pagesize = value; } }//每页数据长度

        /// <summary>
        /// 频道的列
        /// </summary>
        private List<ChannelColumnClass> channelColumnList;//所有需要显示的列配置
        public List<ChannelColumnClass> ChannelColumnList { get { return channelColumnList; } set { channelColumnList = value; } }
        /// <summary>
        /// 参数
        /// </summary>
        private List<ParamClass> paramList;
        public List<ParamClass> ParamList { get { return paramList; } set { paramList = value; } }

        /// <summary>
        /// 通讯超时时间
        /// </summary>
        private int timeouttime;
        public int Timeouttime { get { return timeouttime; } set { timeouttime = value; } }

        private int startadr;
        public int Startadr { get { return startadr; } set { startadr = value; } }

        /// <summary>
        /// Field initializers run before the constructor body, so 9600 is replaced by 115200 in
        /// every constructed Model, while databits keeps its initializer of 8 because the
        /// constructor never sets it.
        /// </summary>
        public int raudrate = 9600;//默认波特率
        public Parity parity = Parity.None;//默认验证
        public StopBits stopbits = StopBits.One;//默认停止位
        public int databits = 8;//默认数据位
        public int linesingle = 0;//1:默认单线，0：默认双线

        /// <summary>
        /// Takes no parameters, so every Model starts identical until its properties are changed.
        /// </summary>
        public Model()
        {
            name = "GXT-67";
            raudrate = 115200;
            parity = Parity.None;
            stopbits = StopBits.One;
            linesingle = 0;

            firstconn = new byte[] { 0x02, 0x50, 0x52, 0x4F, 0x47, 0x52, 0x41, 0x4D };
            firstconnre = new byte[] { 0x06 };
            secondconn = new byte[] { 0x02 };
            secondconnre = new byte[] { 0x53, 0x4D, 0x50, 0x35, 0x35, 0x38, 0xFF, 0xFF };
            thridconn = new byte[] { 0x06 };
            thridconnre = new byte[] { 0x06 };
            readhead = 0x52;
            writehead = 0x57;
            response = 0x06;
            exitconn = 0x62;
            pagesize = 32;
            timeouttime = 2000;
            startadr = 0;

            // These fields are static, so this affects every ChannelColumnClass and every other
            // Model, not just this instance.
            ChannelColumnClass.rowcout = 107;
            ChannelColumnClass.maxfreq = 490m;
            ChannelColumnClass.minfreq = 450m;

            // Layout of one channel: name in bytes 0–7, RX frequency 8–11, RX privacy 12–13, TX
            // frequency 14–17, TX privacy 18–19, and byte 20 packed with flags: repeater bit 0, TX
            // power bits 1–2, band bit 3, scan bit 4. The list follows display order, not address
            // order: txfreq comes after repeat.
            channelColumnList = new List<ChannelColumnClass>();
            // The "ch" column sets no type or address, so it keeps ByteAddr 0 and zero lengths and
            // names no byte range.
            channelColumnList.Add(new ChannelColumnClass { Name = "ch", ShowText = "Ch." });
            channelColumnList.Add(new ChannelColumnClass { Name = "ch_name", ColumnType = ColumnType.text, ShowText = "Ch.Name", WideSize = 90, ByteAddr = 0, BitAddr = 0, ByteLength = 8, BitLength = 0 });
            channelColumnList.Add(new ChannelColumnClass { Name = "rxfreq", ColumnType = ColumnType.num, ShowText = "RX Frequency", WideSize = 90, ByteAddr = 8, BitAddr = 0, ByteLength = 4, BitLength = 0 });
            channelColumnList.Add(new ChannelColumnClass { Name = "rxctc", ColumnType = ColumnType.ctc, ShowText = "RX Privacy", WideSize = 160, ByteAddr = 12, BitAddr = 0, ByteLength = 2, BitLength = 0 });
            channelColumnList.Add(new ChannelColumnClass { Name = "repeat", ColumnType = ColumnType.items, ShowText = "Repeater Ch.?", Items = new List<String> { "No", "Yes" }, WideSize = 80, ByteAddr = 20, BitAddr = 0, ByteLength = 0, BitLength = 1 });
            channelColumnList.Add(new ChannelColumnClass { Name = "txfreq", ColumnType = ColumnType.num, ShowText = "TX Frequency", WideSize = 80, ByteAddr = 14, BitAddr = 0, ByteLength = 4, BitLength = 0 });
            channelColumnList.Add(new ChannelColumnClass { Name = "txctc", ColumnType = ColumnType.ctc, ShowText = "TX Privacy", WideSize = 160, ByteAddr = 18, BitAddr = 0, ByteLength = 2, BitLength = 0 });
            channelColumnList.Add(new ChannelColumnClass { Name = "txpower", ColumnType = ColumnType.items, ShowText = "TX Power", Items = new List<String> { "Low", "High" }, WideSize = 80, ByteAddr = 20, BitAddr = 1, ByteLength = 0, BitLength = 2 });
            channelColumnList.Add(new ChannelColumnClass { Name = "band", ColumnType = ColumnType.items, ShowText = "Wide/Narrow Band", Items = new List<String> { "Narrow", "Wide" }, WideSize = 90, ByteAddr = 20, BitAddr = 3, ByteLength = 0, BitLength = 1 });
            channelColumnList.Add(new ChannelColumnClass { Name = "scanadd", ColumnType = ColumnType.items, ShowText = "Scanning", Items = new List<String> { "Skip", "Scan" }, WideSize = 70, ByteAddr = 20, BitAddr = 4, ByteLength = 0, BitLength = 1 });
        }

        /// <summary>
        /// Indices follow the Parity enum (None 0, Odd 1, Even 2, Mark 3, Space 4), so a chosen
        /// index can be cast straight to Parity.
        /// </summary>
        public static String[] paritytext = new string[] { "None(无)", "Odd(偶)", "Even(奇)", "Mark(=1)", "Space(=0)" };
        /// <summary>
        /// Entries are plain decimal strings, so a chosen one can be parsed as an int for raudrate.
        /// </summary>
        public static String[] raudratetext = new string[] {
  "110" ,
  "300" ,
 "600" ,
 "1200" ,
 "2400" ,
 "4800" ,
 "9600" ,
 "14400" ,
 "19200" ,
 "38400" ,
 "57600" ,
 "115200" ,
 "128000" ,
 "230400" ,
 "256000" ,
 "460800" ,
  "500000" ,
 "512000" ,
 "600000" ,
 "750000" ,
 "921600" ,
 "1000000" ,
 "1500000" ,
 "2000000"
};
        public static String[] packsizetext = new string[] { "8", "16", "32" ,"64", "128" ,"256" ,"512" ,"1024" ,"2048" ,"4096" };
        /// <summary>
        /// Indices match the StopBits enum: None 0, One 1, Two 2, OnePointFive 3.
        /// </summary>
        public static String[] stopbitstext = new string[] { "None(无)", "One(1位)", "Two(2位)", "OnePointFive(1.5位)" };
        public static String[] databitstext = new string[] { "5", "6", "7", "8" };
        /// <summary>
        /// Index 0 is two-line and index 1 single-line, which matches the 0/1 meaning given for
        /// linesingle.
        /// </summary>
        public static String[] linesingletext = new string[] { "双线通讯", "单线通讯" };

    }
}
