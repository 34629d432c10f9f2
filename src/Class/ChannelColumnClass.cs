/*
 * Describes one column of the channel grid: its header text, display width and value kind, and
 * where its value sits in a channel's bytes as a start byte and bit plus a length in bytes or
 * bits. Instances only store values, and Model builds its list of them. The static members belong
 * to the class, not to any column, so they work as settings for the whole table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace wfintegrationFramework.Class
{
    public class ChannelColumnClass
    {
        private String name = "";
        private String showText = "";
        /// <summary>
        /// 列头显示文本
        /// </summary>
        public String ShowText
        {
            get { return showText; }
            set { showText = value; }
        }
        private ColumnType columnType;
       /// <summary>
        /// 数据类型
       /// </summary>
        public ColumnType ColumnType
        {
            get { return columnType; }
            set { columnType = value; }
        }
        /// <summary>
        /// A column that never sets WideSize keeps this width of 50.
        /// </summary>
        private int wideSize = 50;
        public int WideSize
        {
            get { return wideSize; }
            set { wideSize = value; }
        }
        /// <summary>
        /// 开始字节地址
        /// </summary>
        private int byteAddr = 0;
        public int ByteAddr
        {
            get { return byteAddr; }
            set { byteAddr = value; }
        }
        /// <summary>
        /// 开始位地址
        /// </summary>
        private int bitAddr = 0;
        public int BitAddr
        {
            get { return bitAddr; }
            set { bitAddr = value; }
        }
        /// <summary>
        /// 字节长度
        /// </summary>
        private int byteLength = 0;
        public int ByteLength
        {
            get { return byteLength; }
            set { byteLength = value; }
        }
        /// <summary>
        /// 位长度 
        /// </summary>
        private int bitLength = 0;
        public int BitLength
        {
            get { return bitLength; }
            set { bitLength = value; }
        }
        /// <summary>
        /// 名字，必须唯一，符合变量命名规则
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 类型为items时，选项值保存在该列表
        /// </summary>
        private List<String> items;
        /// <summary>
        /// Stays null unless assigned; in Model only the items-type columns set it.
        /// </summary>
        public List<String> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Model's constructor does not fill these tables, so they stay null until assigned.
        /// </summary>
        public  static Dictionary<string, string> ctcsTextToCode;
        public static Dictionary<string, string> ctcsCodeToText;
        /// <summary>
        /// These are shared by every column, and each Model constructed overwrites maxfreq, minfreq
        /// and rowcout, so the most recently built Model sets them.
        /// </summary>
        public static decimal maxfreq;
        public static decimal minfreq;
        public static int rowcout;
    }
}
