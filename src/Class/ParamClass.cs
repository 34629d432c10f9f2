/*
 * Describes one setting outside the channel table: its value type, default text, on-screen
 * position as a Point, and where its value lives as a start byte and bit plus a byte or bit
 * length. It uses the same addressing fields as ChannelColumnClass, and Model keeps a list of
 * these. The properties only store values and check nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace wfintegrationFramework.Class
{
    public class ParamClass
    {
        private ValueType type;//参数类型
        public ValueType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Static, so a single address array is shared by every parameter; nothing here assigns it,
        /// so it stays null until set.
        /// </summary>
        public static byte[] paramAdr;//Param参数存储字节地址，被初始化
        /// <summary>
        /// 默认值
        /// </summary>
        private String defau;
        public String Defau
        {
            get { return defau; }
            set { defau = value; }
        }
        /// <summary>
        /// 位置
        /// </summary>
        private Point point;
        public Point Point
        {
            get { return point; }
            set { point = value; }
        }
        /// <summary>
        /// 开始字节地址
        /// </summary>
        private int byteAdr;
        public int ByteAdr
        {
            get { return byteAdr; }
            set { byteAdr = value; }
        }
        /// <summary>
        /// 开始位地址
        /// </summary>
        private int bitAdr;
        public int BitAdr
        {
            get { return bitAdr; }
            set { bitAdr = value; }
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
        private String name;
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 显示文本
        /// </summary>
        private String showText;
        public String ShowText
        {
            get { return showText; }
            set { showText = value; }
        }
        /// <summary>
        /// 类型为items时，选项值保存在该列表
        /// </summary>
        private List<String> items;
        /// <summary>
        /// Null until assigned, as in ChannelColumnClass.
        /// </summary>
        public List<String> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
