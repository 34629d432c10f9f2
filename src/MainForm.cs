/*
 * Edits a table of 107 channel rows and a group of radio settings, and moves them between the
 * form, a serial-port device and a saved file. modelConfig builds the DataTable chdt, the grid
 * columns bound to it and the setting combo boxes. defaultfreq fills the defaults, and
 * ReadOnlyCell locks or greys cells according to each row's receive frequency. Handshake, channel
 * and parameter steps run in sequence, reading or writing one page per row through the static
 * port. ShowDat and GetSaveDat convert to and from a '~'-separated text. Chdt_RowChanged and
 * Chdt_ColumnChanged react to cell edits, so every bulk change detaches them first and attaches
 * them again afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using wfintegrationFramework.Class;
using wfintegrationFramework.Helper;

namespace wfintegrationFramework
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One port object shared by the whole form. ReflashCom and the status-bar drop-down set
        /// its ComName, and each read or write opens it before the transfer and closes it
        /// afterwards.
        /// </summary>
        public static PortCommunication port = new PortCommunication();
        /// <summary>
        /// Holds the current directory until modelConfig replaces it with the default .dat file
        /// name. OpenData and SaveData replace it after a successful open or save, and each change
        /// is copied into the window title.
        /// </summary>
        public static string path = Environment.CurrentDirectory;

        #region 属性
        /// <summary>
        /// Channel table bound to dgvChannel. Its columns follow model.ChannelColumnList one to
        /// one. ShowDat replaces it with a new instance when a file is opened, so handler
        /// subscriptions belong to whichever instance is current.
        /// </summary>
        DataTable chdt = null;
        private List<string> ctcsitems = null;
        /// <summary>
        /// Source of the channel column definitions, the parameter list and the protocol bytes,
        /// page size and timeout used by the transfer methods.
        /// </summary>
        Model model = new Model();
        Msg msg = new Msg();

        #region 型号
        /// <summary>
        /// Used as the window-title prefix and as the base name of the default .dat file.
        /// </summary>
        String modelstring = "MXT Pro V1.0";
        #endregion

        /// <summary>
        /// Row and column name of the last grid cell entered, set in dgvChannel_CellEnter.
        /// Chdt_RowChanged picks its branch from focuCol, not from the column that actually
        /// changed.
        /// </summary>
        private int focuRow = 0;
        private string focuCol = "";
        /// <summary>
        /// Replaced by the grid's own text editing control each time column 1 starts editing; see
        /// dgvChannel_EditingControlShowing.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = new DataGridViewTextBoxEditingControl();
        #endregion

        #region 初始化窗体，model、菜单栏、按钮及通信
        public MainForm()
        {
            // The designer controls must exist before the tooltips below can be attached to the
            // buttons.
            InitializeComponent();
            //设置button提示信息
            ToolTip toolTips = new ToolTip();
            toolTips.SetToolTip(btnNew, "New");
            toolTips.SetToolTip(btnOpen, "Open");
            toolTips.SetToolTip(btnRead, "Read");
            toolTips.SetToolTip(btnWrite, "Write");
            toolTips.SetToolTip(btnSave, "Save As");
            toolTips.SetToolTip(btnSetting, "Setting");
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            // modelConfig has to run first: it creates chdt, the grid columns and the setting
            // combos, which ReflashCom and the first grid focus then find in place.
            modelConfig();
            ReflashCom();
            dgvChannel.Select();
        }

        /// <summary>
        /// Builds every piece of per-model state in a fixed order: limits, table columns, tone
        /// dictionaries, default rows, setting controls, grid columns, then binding and cell
        /// locking. A second call rebuilds the grid columns and the setting controls, because both
        /// are cleared first.
        /// </summary>
        private void modelConfig()
        {
            // The default file lives in the working directory and is named after modelstring with
            // a .dat extension.
            path = Environment.CurrentDirectory + "\\" + modelstring + ".dat";
            this.Text = modelstring + "        " + path;

            // Frequency limits in MHz. The Chdt handlers and readChannelAsync reject anything
            // outside 400–470.
            ChannelColumnClass.maxfreq = 470;
            ChannelColumnClass.minfreq = 400;

            // Removing existing grid columns keeps a repeated call from adding a second set.
            dgvChannel.Columns.Clear();
            #region 配置数据格式
            chdt = new DataTable();
            Font font10 = new Font("Arial", 10, FontStyle.Regular);
            dgvChannel.RowsDefaultCellStyle.Font = font10;
            dgvChannel.ColumnHeadersDefaultCellStyle.Font = font10;
            // One table column is added per ChannelColumnList entry, in list order, so a column's
            // position in chdt equals its index in ChannelColumnList. readChannelAsync's reset
            // loop and the clearing loops from position 2 depend on this.
            foreach (var col in model.ChannelColumnList)
            {
                chdt.Columns.Add(col.Name.ToString());
                DataGridViewColumn gridColumn = new DataGridViewColumn();//你需要添加column对象
                gridColumn.Name = col.Name.ToString();
                gridColumn.HeaderText = col.ShowText.ToString();
            }
            // The handlers are attached before defaultfreq fills the table. Both do nothing until
            // dgvChannel.DataSource is chdt, which happens only at the end of this method, so the
            // default fill runs without their logic.
            chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged += Chdt_ColumnChanged;

            #region 初始化ctcs
            // Builds lookups in both directions between tone codes and display names. Codes are
            // stored lower-case so readChannelAsync's lower-cased lookup matches, and
            // Dictionary.Add throws if TempTable.ctcstring repeats a code or a name.
            ChannelColumnClass.ctcsCodeToText = new Dictionary<string, string>();
            ChannelColumnClass.ctcsTextToCode = new Dictionary<string, string>();
            ctcsitems = new List<string>();
            for (int i = 0; i < TempTable.ctcstring.Length; i++)
            {
                ctcsitems.Add(TempTable.ctcstring[i].name);
                ChannelColumnClass.ctcsCodeToText.Add(TempTable.ctcstring[i].value.ToLower(), TempTable.ctcstring[i].name);
                ChannelColumnClass.ctcsTextToCode.Add(TempTable.ctcstring[i].name, TempTable.ctcstring[i].value.ToLower());
            }
            #endregion

            // Number of channel pages read and written, and the divisor in the progress formula.
            // defaultfreq, Cmb_SelectedIndexChanged and readParamAsync use the literal 107 as
            // well.
            ChannelColumnClass.rowcout = 107;
            // Fills the 107 rows while the grid is still unbound.
            defaultfreq();
            #endregion
            #region 配置radio(modes)
            // Two address bytes of the parameter page. They go into bytes 1 and 2 of the read
            // request and of the write message.
            ParamClass.paramAdr = new byte[] { 0xe0, 0x00 };
            // The setting controls are rebuilt from scratch, so earlier combos and labels are
            // dropped and ParamList starts empty.
            gbRadio.Controls.Clear();
            model.ParamList = new List<ParamClass>();
            // Each block below defines one setting: ByteAdr is its byte in the page after the
            // 4-byte header, BitAdr and BitLength select bits, and Items maps the stored value to
            // text by index. A label is added and its right edge placed at Point.X + 200. A combo
            // starts at that same X. Example: a label 40 px wide sits at X = 10 + 200 − 40 = 170.
            ParamClass param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "VOX";
            param.Name = "voxlevel";
            param.Point = new Point(10, 10);
            param.ByteAdr = 0;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "Off";
            param.Items = new List<string> { "Off", "1", "2", "3", "4" };
            ComboBox cmb = new ComboBox();
            Label lb = new Label();
            // The "lb" suffix keeps the label's Name from matching a ParamList name, so the
            // name-matching loops in defaultfreq, GetSaveDat, ShowDat and the transfer methods
            // reach only the combo.
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            // The combo's Name must equal param.Name. The read, write, save, load and reset code
            // find each combo's ParamClass by this name alone.
            cmb.Name = param.Name;
            cmb.Size = new Size(80, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10);
            // DropDownList makes the selection one of Items, so SelectedIndex is exactly the value
            // writeParamAsync stores (shifted by BitAdr) and GetSaveDat saves.
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            // The default is applied through Text. defaultfreq and btnNew_Click set it the same
            // way again later.
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Roger Beep";
            param.Name = "rogerbeep";
            param.Point = new Point(10, 10);
            // Each block takes the next byte of the page: ByteAdr 1 is message byte 5 once the
            // 4-byte header is counted.
            param.ByteAdr = 1;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "On";
            param.Items = new List<string> { "Off", "On" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            // Rows are spaced 32 px apart. The n-th setting (from zero) adds 32·n to both label
            // and combo Y; for this second one, 15 + 32 = 47 above Point.Y for the label.
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 32);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(80, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 32);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Call Tone";
            param.Name = "calltone";
            param.Point = new Point(10, 10);
            param.ByteAdr = 2;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "1";
            param.Items = new List<string> { "Off", "1", "2", "3", "4", "5" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 64);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(80, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 64);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Backlight";
            param.Name = "backlight";
            param.Point = new Point(10, 10);
            param.ByteAdr = 3;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "3";
            param.Items = new List<string> { "0", "1", "2", "3" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 96);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(80, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 96);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Backlight Color";
            param.Name = "backlightcolor";
            param.Point = new Point(10, 10);
            param.ByteAdr = 4;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "7";
            param.Items = new List<string> { "1", "2", "3", "4", "5", "6", "7" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 128);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(80, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 128);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Repeater";
            param.Name = "repeat";
            param.Point = new Point(10, 10);
            param.ByteAdr = 5;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "Disabled";
            param.Items = new List<string> { "Disabled", "Enabled" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 160);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(80, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 160);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            // The repeater combo is the only one with a change handler. It rebuilds the "dw" list
            // whenever the repeater choice changes.
            cmb.SelectedIndexChanged += Cmb_SelectedIndexChanged;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);


            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Dual Watch Pro Channel";
            param.Name = "dw";
            param.Point = new Point(10, 10);
            param.ByteAdr = 6;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "1";
            param.Items = new List<string>();
            // The "dw" list starts with the 99 entries "1" to "99", matching the list
            // Cmb_SelectedIndexChanged builds for index 0 of the repeater combo.
            for (int i = 0; i < 99; i++)
            {
                param.Items.Add((i + 1).ToString());
            }
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 192);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(90, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 192);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);


            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "SQ Level";
            param.Name = "sq";
            param.Point = new Point(10, 10);
            param.ByteAdr = 7;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "4";
            param.Items = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 224);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(90, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 224);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Key Beep";
            param.Name = "beep";
            param.Point = new Point(10, 10);
            param.ByteAdr = 8;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "On";
            param.Items = new List<string> { "Off", "On" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 256);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(90, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 256);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);

            param = new ParamClass();
            param.Type = Class.ValueType.items;
            param.ShowText = "Mic Gain";
            param.Name = "micgain";
            param.Point = new Point(10, 10);
            param.ByteAdr = 9;
            param.BitAdr = 0;
            param.ByteLength = 1;
            param.BitLength = 0;
            param.Defau = "1";
            param.Items = new List<string> { "1", "2", "3" };
            cmb = new ComboBox();
            lb = new Label();
            lb.Name = param.Name + "lb";
            lb.Text = param.ShowText + ":";
            lb.AutoSize = true;
            gbRadio.Controls.Add(lb);
            lb.Location = new Point(param.Point.X + 200 - lb.Size.Width, param.Point.Y + 15 + 288);
            foreach (var item in param.Items)
            {
                cmb.Items.Add(item);

            }
            cmb.Name = param.Name;
            cmb.Size = new Size(90, cmb.Size.Height);
            cmb.Location = new Point(param.Point.X + 200, param.Point.Y + 10 + 288);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Text = param.Defau;
            gbRadio.Controls.Add(cmb);
            model.ParamList.Add(param);
            #endregion

            #region 创建列

            // The channel-number column is a read-only text column bound to "ch". The Width given
            // in the initializer is then overridden to 70.
            var columnch = new DataGridViewTextBoxColumn
            {
                Name = "ch",
                HeaderText = "Ch.",
                Width = 32,
                DataPropertyName = "ch",
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            dgvChannel.Columns.Add(columnch);
            dgvChannel.Columns["ch"].Width = 70;
            dgvChannel.Columns["ch"].ReadOnly = true;

            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
            // Entry 0 is the channel-number column added above, so the loop starts at 1. Each
            // entry adds at most one grid column of the kind given by its ColumnType.
            for (int i = 1; i < model.ChannelColumnList.Count; i++)//除去ch行
            {
                switch (model.ChannelColumnList[i].ColumnType)
                {
                    case ColumnType.num:
                    case ColumnType.text:

                        // Receive frequency is a drop-down, not a text box. Its first item is
                        // "Delete", which the Chdt handlers turn into clearing the row. Then come
                        // the TempTable.freqtb values formatted to four decimals, with duplicates
                        // skipped; 462.55 would become "462.5500".
                        if (model.ChannelColumnList[i].Name == "rxfreq")
                        {
                            column = new DataGridViewComboBoxColumn();
                            column.Name = model.ChannelColumnList[i].Name;
                            column.HeaderText = model.ChannelColumnList[i].ShowText;
                            column.Width = model.ChannelColumnList[i].WideSize;
                            column.DataPropertyName = model.ChannelColumnList[i].Name;
                            column.Resizable = DataGridViewTriState.True;
                            column.SortMode = DataGridViewColumnSortMode.Automatic;
                            column.Items.Add("Delete");
                            foreach (double freq in TempTable.freqtb)
                            {
                                if (!column.Items.Contains(freq.ToString("#0.0000")))
                                {
                                    column.Items.Add(freq.ToString("#0.0000"));
                                }
                            }
                            column.FlatStyle = FlatStyle.Popup;
                            dgvChannel.Columns.Add(column);
                        }
                        else
                        {
                            // Other num and text columns are plain text columns limited to 8 typed
                            // characters.
                            var columntx = new DataGridViewTextBoxColumn
                            {
                                Name = model.ChannelColumnList[i].Name,
                                HeaderText = model.ChannelColumnList[i].ShowText,
                                Width = model.ChannelColumnList[i].WideSize,
                                DataPropertyName = model.ChannelColumnList[i].Name,
                                MaxInputLength = 8,
                                SortMode = DataGridViewColumnSortMode.NotSortable,
                            };
                            dgvChannel.Columns.Add(columntx);
                        }
                        break;
                    case ColumnType.ctc:
                        column = new DataGridViewComboBoxColumn();
                        column.Name = model.ChannelColumnList[i].Name;
                        column.HeaderText = model.ChannelColumnList[i].ShowText;
                        column.Width = model.ChannelColumnList[i].WideSize;
                        column.Resizable = DataGridViewTriState.True;
                        column.SortMode = DataGridViewColumnSortMode.Automatic;
                        // Tone columns list the display names in dictionary order. The cells
                        // therefore hold names, which writeChannelAsync turns back into codes
                        // through ctcsTextToCode.
                        foreach (var kvp in ChannelColumnClass.ctcsCodeToText)
                        {
                            column.Items.Add(kvp.Value);
                        }
                        column.DataPropertyName = model.ChannelColumnList[i].Name;
                        column.FlatStyle = FlatStyle.Popup;
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgvChannel.Columns.Add(column);
                        break;
                    case ColumnType.items:
                        var columnit = new DataGridViewComboBoxColumn();
                        columnit.Name = model.ChannelColumnList[i].Name;
                        columnit.HeaderText = model.ChannelColumnList[i].ShowText;
                        columnit.Width = model.ChannelColumnList[i].WideSize;
                        columnit.Resizable = DataGridViewTriState.True;
                        columnit.SortMode = DataGridViewColumnSortMode.NotSortable;
                        foreach (var item in model.ChannelColumnList[i].Items)
                        {
                            columnit.Items.Add(item);
                        }
                        columnit.DataPropertyName = model.ChannelColumnList[i].Name;
                        columnit.FlatStyle = FlatStyle.Popup;
                        dgvChannel.Columns.Add(columnit);

                        break;
                    case ColumnType.check:
                        var columnck = new DataGridViewCheckBoxColumn();
                        columnck.Name = model.ChannelColumnList[i].Name;
                        columnck.HeaderText = model.ChannelColumnList[i].ShowText;
                        columnck.Width = model.ChannelColumnList[i].WideSize;
                        columnck.Resizable = DataGridViewTriState.True;
                        columnck.SortMode = DataGridViewColumnSortMode.NotSortable;
                        columnck.DataPropertyName = model.ChannelColumnList[i].Name;
                        columnck.FlatStyle = FlatStyle.Popup;
                        dgvChannel.Columns.Add(columnck);
                        break;
                    default:
                        break;
                }
                // The width is applied by position, so it lands on entry i's column only while
                // every entry before it added exactly one grid column.
                dgvChannel.Columns[i].Width = model.ChannelColumnList[i].WideSize;
            }
            #endregion


            // Binding happens after the columns exist, so each grid column finds its table column
            // through DataPropertyName. From here on the Chdt handlers act on edits.
            dgvChannel.DataSource = chdt;
            // The table already holds 107 rows, so the 58-row guard in ReadOnlyCell is passed.
            ReadOnlyCell();
        }
        #endregion

        /// <summary>
        /// Rebuilds the "dw" combo when the repeater setting changes: index 0 gives the numbers "1"
        /// to "99", any other index gives the 107 channel labels from getshowch. The "dw" combo is
        /// found by name among gbRadio's controls.
        /// </summary>
        private void Cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = 0;
            ComboBox cmb = (ComboBox)sender;
            foreach (var ctl in gbRadio.Controls)
            {
                if (ctl is ComboBox)
                {
                    var cmbct = (ComboBox)ctl;
                    if (cmbct.Name == "dw")
                    {
                        index = cmbct.SelectedIndex;
                        cmbct.Items.Clear();
                        if (cmb.SelectedIndex == 0)
                        {
                            for (int i = 0; i < 99; i++)
                            {
                                cmbct.Items.Add((i + 1).ToString());
                            }
                            // The previous index is kept across the rebuild of the list; an index
                            // past the 99 entries becomes the last entry.
                            cmbct.SelectedIndex = Math.Min(index, cmbct.Items.Count - 1);
                        }
                        else
                        {
                            for (int i = 0; i < 107; i++)
                            {
                                cmbct.Items.Add(getshowch(i));
                            }
                            // Keeps the old position, so the shown text can change. Example: index
                            // 98 was "99" and becomes getshowch(98) = "91". An index of −1 leaves
                            // nothing selected.
                            cmbct.SelectedIndex = index;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lets only the digits 0–9 and Backspace through to a TextBox. Every other key, Enter
        /// included, is marked handled and dropped.
        /// </summary>
        private void Tbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                var textbox = (TextBox)sender;
                if ((e.KeyChar >= '0' && e.KeyChar <= '9')
                    || e.KeyChar == (char)Keys.Back)//输入为数字或删除按钮时（不加此限制，则删除时可能会删掉小数点）
                {
                    return; //不屏蔽
                }
                else
                {
                    e.Handled = true;//屏蔽输入
                }
            }
        }
        /// <summary>
        /// Applies cell locking to the whole grid. Rows 0–29 get fixed locks on the frequency and
        /// repeater cells. Rows from 30 on are locked from their own values by check_dgv_readonly.
        /// Locked cells are painted grey here.
        /// </summary>
        private void ReadOnlyCell()
        {
            // With fewer than 58 rows the table is still being built or loaded, and the fixed row
            // indexes below would not exist.
            if (dgvChannel.Rows.Count < 58)//数据未加载完成，返回
                return;
            for (int i = 0; i < 30; i++)
            {
                dgvChannel.Rows[i].Cells["rxfreq"].ReadOnly = true;
                dgvChannel.Rows[i].Cells["rxfreq"].Style.BackColor = Color.Gray;
                dgvChannel.Rows[i].Cells["txfreq"].ReadOnly = true;
                dgvChannel.Rows[i].Cells["txfreq"].Style.BackColor = Color.Gray;
                dgvChannel.Rows[i].Cells["repeat"].ReadOnly = true;
                dgvChannel.Rows[i].Cells["repeat"].Style.BackColor = Color.Gray;
                // Odd rows 15–29 are the rows defaultfreq labels "RPTR"; only there does the
                // transmit tone cell stay editable.
                if (i != 15 && i != 17 && i != 19 && i != 21 && i != 23 && i != 25 && i != 27 && i != 29)
                {
                    dgvChannel.Rows[i].Cells["txctc"].ReadOnly = true;
                    dgvChannel.Rows[i].Cells["txctc"].Style.BackColor = Color.Gray;
                }
                else
                {
                    dgvChannel.Rows[i].Cells["txctc"].ReadOnly = false;
                    dgvChannel.Rows[i].Cells["txctc"].Style.BackColor = Color.White;
                }
                if (i >= 30)
                {
                    dgvChannel.Rows[i].Cells["rxfreq"].ReadOnly = false;
                    dgvChannel.Rows[i].Cells["rxfreq"].Style.BackColor = Color.White;
                }
                // Rows 0–13 keep transmit power fixed; defaultfreq sets them to "Low".
                if (i >= 0 && i <= 13)
                {
                    dgvChannel.Rows[i].Cells["txpower"].ReadOnly = true;
                    dgvChannel.Rows[i].Cells["txpower"].Style.BackColor = Color.Gray;
                }
                if (i >= 41 && i <= 44)
                {
                    dgvChannel.Rows[i].Cells["txpower"].ReadOnly = true;
                    dgvChannel.Rows[i].Cells["txpower"].Style.BackColor = Color.Gray;
                }
            }
            // Rows 30 and beyond have no fixed locks; their receive frequency decides everything.
            for (int i = 30; i < dgvChannel.Rows.Count; i++)
            {
                check_dgv_readonly(dgvChannel.Rows[i]);
            }
        }
        /// <summary>
        /// Sets which cells of one row may be edited, from the row's receive frequency. An empty
        /// frequency locks every dependent cell. 467 MHz and above locks the transmit side and
        /// forces Low, Narrow and No. Only the eight exact values listed in the first condition
        /// leave the repeater and transmit power editable. Several branches also write values, not
        /// only locks.
        /// </summary>
        private void check_dgv_readonly(DataGridViewRow dvrow)
        {
            DataGridViewTextBoxColumn text = new DataGridViewTextBoxColumn();//用于强制转换（仅用于编辑事件），提高灵敏度，（使用该句，在key中先用tb.SelectedAll();进行全选，之后标记该句，完成替换功能）
            DataGridViewTextBoxEditingControl tb = new DataGridViewTextBoxEditingControl();
            // A DBNull cell gives "" from ToString, so rows cleared through "Delete" or loaded
            // empty take the empty branch.
            if (dvrow != null && dvrow.Cells["rxfreq"].Value != null && dvrow.Cells["rxfreq"].Value.ToString() != "")//频率不为空，将左到右可以编辑
            {
                dvrow.Cells["txfreq"].ReadOnly = false;
                dvrow.Cells["txpower"].ReadOnly = false;
                dvrow.Cells["band"].ReadOnly = false;
                dvrow.Cells["repeat"].ReadOnly = false;
                dvrow.Cells["txctc"].ReadOnly = false;
                dvrow.Cells["rxctc"].ReadOnly = false;
                dvrow.Cells["scanadd"].ReadOnly = false;
                dvrow.Cells["ch_name"].ReadOnly = false;

                // Converts the cell text with the current culture. "467.5625" falls in this branch
                // and gets txpower "Low", band "Narrow", repeat "No" and an empty txctc.
                if (Convert.ToDouble(dvrow.Cells["rxfreq"].Value) >= 467)//频率大于467，发射不可调，功率不可调为低 band为12.5 repeat为不可调置No pl为不可调
                {
                    dvrow.Cells["txfreq"].ReadOnly = true;
                    dvrow.Cells["txfreq"].Style.BackColor = Color.Gray;
                    dvrow.Cells["txpower"].Value = "Low";
                    dvrow.Cells["txpower"].ReadOnly = true;
                    dvrow.Cells["txpower"].Style.BackColor = Color.Gray;
                    dvrow.Cells["band"].Value = "Narrow";
                    dvrow.Cells["repeat"].Value = "No";
                    dvrow.Cells["repeat"].ReadOnly = true;
                    dvrow.Cells["repeat"].Style.BackColor = Color.Gray;
                    dvrow.Cells["txctc"].Value = "";
                    dvrow.Cells["txfreq"].ReadOnly = true;
                    dvrow.Cells["txfreq"].Style.BackColor = Color.Gray;
                    dvrow.Cells["txctc"].ReadOnly = true;
                    dvrow.Cells["txctc"].Style.BackColor = Color.Gray;
                }
                else
                {
                    // Exact double equality works for text the code formats itself: "462.5500"
                    // parses to the same double as the literal 462.55. Any frequency not in this
                    // list has its repeater forced to "No" and its transmit frequency locked.
                    if (Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.55 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.575 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.6 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.625 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.65 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.675 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.7 && Convert.ToDouble(dvrow.Cells["rxfreq"].Value) != 462.725)//非中继频率 发射不可调，repeat不可调为No
                    {
                        dvrow.Cells["repeat"].Value = "No";
                        dvrow.Cells["repeat"].ReadOnly = true;
                        dvrow.Cells["repeat"].Style.BackColor = Color.Gray;
                        dvrow.Cells["txctc"].ReadOnly = true;
                        dvrow.Cells["txctc"].Style.BackColor = Color.Gray;
                        dvrow.Cells["txfreq"].ReadOnly = true;
                        dvrow.Cells["txfreq"].Style.BackColor = Color.Gray;
                        // Seven further exact values force transmit power to "Low" and lock it.
                        // Other non-repeater frequencies leave power editable.
                        if (Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.5625 || Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.5875 || Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.6125 || Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.6375 || Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.6625 || Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.6875 || Convert.ToDouble(dvrow.Cells["rxfreq"].Value) == 462.7125)
                        {
                            dvrow.Cells["txpower"].Value = "Low";
                            dvrow.Cells["txpower"].ReadOnly = true;
                            dvrow.Cells["txpower"].Style.BackColor = Color.Gray;
                        }
                        else
                        {
                            dvrow.Cells["txpower"].ReadOnly = false;
                            dvrow.Cells["txpower"].Style.BackColor = Color.White;
                        }
                        dvrow.Cells["band"].ReadOnly = false;
                        dvrow.Cells["band"].Style.BackColor = Color.White;
                    }
                    else//中继频率，功率及repeat可调
                    {
                        dvrow.Cells["txfreq"].ReadOnly = true;
                        dvrow.Cells["txfreq"].Style.BackColor = Color.Gray;
                        dvrow.Cells["txpower"].ReadOnly = false;
                        dvrow.Cells["txpower"].Style.BackColor = Color.White;
                        dvrow.Cells["repeat"].ReadOnly = false;
                        dvrow.Cells["repeat"].Style.BackColor = Color.White;
                    }
                }
                // Read after the branches above, so it sees any "No" written there. A transmit
                // tone is editable only while the repeater value is something other than "No".
                if (dvrow.Cells["repeat"].Value.ToString() == "No")
                {
                    dvrow.Cells["txctc"].ReadOnly = true;
                    dvrow.Cells["txctc"].Style.BackColor = Color.Gray;
                }
                else
                {
                    dvrow.Cells["txctc"].ReadOnly = false;
                    dvrow.Cells["txctc"].Style.BackColor = Color.White;
                }
            }
            else//频率为空，则其余均不可调
            {
                // Cells locked for an empty frequency are painted white, not grey, so they look
                // like blank editable cells.
                dvrow.Cells["txfreq"].ReadOnly = true;
                dvrow.Cells["txfreq"].Style.BackColor = Color.White;
                dvrow.Cells["txpower"].ReadOnly = true;
                dvrow.Cells["txpower"].Style.BackColor = Color.White;
                dvrow.Cells["repeat"].ReadOnly = true;
                dvrow.Cells["repeat"].Style.BackColor = Color.White;
                dvrow.Cells["txctc"].ReadOnly = true;
                dvrow.Cells["txctc"].Style.BackColor = Color.White;
                dvrow.Cells["rxctc"].ReadOnly = true;
                dvrow.Cells["rxctc"].Style.BackColor = Color.White;
                dvrow.Cells["scanadd"].ReadOnly = true;
                dvrow.Cells["scanadd"].Style.BackColor = Color.White;
                dvrow.Cells["ch_name"].ReadOnly = true;
            }
        }

        /// <summary>
        /// Adds the 107 default rows and then resets the setting combos to their defaults. Rows
        /// 0–57 get full channel data from TempTable.freqtb. Rows 58–106 get only a channel label,
        /// so their empty rxfreq leaves them locked by check_dgv_readonly.
        /// </summary>
        private void defaultfreq()
        {
            for (int i = 0; i < 107; i++)
            {
                // Rows.Add() appends an empty row, so chdt.Rows[i] below is the row just added
                // only while the table starts empty. btnNew_Click clears it first.
                chdt.Rows.Add();

                if (i < 15)
                {
                    // Labels: rows 0–14 are "1" to "15"; rows 15–29 alternate "RPTR n" and a plain
                    // number; row i from 30 on is i − 7, so row 30 is "23" and row 106 is "99".
                    // getshowch produces the same labels.
                    chdt.Rows[i]["ch"] = (i + 1).ToString();//通道号依次加
                }
                else if (i < 30)
                {
                    switch (i)
                    {
                        case 15:
                            chdt.Rows[i]["ch"] = "RPTR 15";
                            break;
                        case 16:
                            chdt.Rows[i]["ch"] = "16";
                            break;
                        case 17:
                            chdt.Rows[i]["ch"] = "RPTR 16";
                            break;
                        case 18:
                            chdt.Rows[i]["ch"] = "17";
                            break;
                        case 19:
                            chdt.Rows[i]["ch"] = "RPTR 17";
                            break;
                        case 20:
                            chdt.Rows[i]["ch"] = "18";
                            break;
                        case 21:
                            chdt.Rows[i]["ch"] = "RPTR 18";
                            break;
                        case 22:
                            chdt.Rows[i]["ch"] = "19";
                            break;
                        case 23:
                            chdt.Rows[i]["ch"] = "RPTR 19";
                            break;
                        case 24:
                            chdt.Rows[i]["ch"] = "20";
                            break;
                        case 25:
                            chdt.Rows[i]["ch"] = "RPTR 20";
                            break;
                        case 26:
                            chdt.Rows[i]["ch"] = "21";
                            break;
                        case 27:
                            chdt.Rows[i]["ch"] = "RPTR 21";
                            break;
                        case 28:
                            chdt.Rows[i]["ch"] = "22";
                            break;
                        case 29:
                            chdt.Rows[i]["ch"] = "RPTR 22";
                            break;

                        default:
                            break;
                    }
                    chdt.Rows[i]["scanadd"] = "Scan";
                }
                else
                {
                    chdt.Rows[i]["ch"] = (i - 30 + 23).ToString();
                }

                if (i < 58)
                {
                    chdt.Rows[i]["ch_name"] = "";
                    if (i <= 13)
                    {
                        if (i >= 7 && i <= 13)//窄带单频点
                        {
                            chdt.Rows[i]["band"] = "Narrow";
                        }
                        // A table frequency above 465 leaves txfreq empty. Later rules treat such
                        // a row as receive-only and blank its transmit tone as well.
                        if (TempTable.freqtb[i] > 465)
                        {
                            chdt.Rows[i]["txfreq"] = "";
                        }
                        else
                        {
                            chdt.Rows[i]["txfreq"] = TempTable.freqtb[i].ToString("#0.0000");
                        }
                        chdt.Rows[i]["rxfreq"] = TempTable.freqtb[i].ToString("#0.0000");
                    }
                    else if (i <= 29)//按发射频点依次加
                    {
                        // Rows 14–29 come in pairs sharing one table entry: (i − 14) / 2 + 14 maps
                        // rows 14 and 15 to freqtb[14], rows 16 and 17 to freqtb[15], and so on up
                        // to rows 28 and 29 at freqtb[21].
                        chdt.Rows[i]["rxfreq"] = TempTable.freqtb[(i - 14) / 2 + 14].ToString("#0.0000");
                        if (TempTable.freqtb[(i - 14) / 2 + 14] > 465)
                        {
                            chdt.Rows[i]["txfreq"] = "";
                        }
                        else
                        {
                            chdt.Rows[i]["txfreq"] = TempTable.freqtb[(i - 14) / 2 + 14].ToString("#0.0000");
                        }
                    }
                    else//依次加
                    {
                        // Rows 30–57 continue from freqtb[22] to freqtb[49], so freqtb needs at
                        // least 50 entries.
                        chdt.Rows[i]["rxfreq"] = TempTable.freqtb[i - 8].ToString("#0.0000");
                        if (TempTable.freqtb[i - 8] > 465)
                        {
                            chdt.Rows[i]["txfreq"] = "";
                        }
                        else
                        {
                            chdt.Rows[i]["txfreq"] = TempTable.freqtb[i - 8].ToString("#0.0000");
                        }
                    }

                    chdt.Rows[i]["rxctc"] = "Off";
                    // Rows 7–13 start with no transmit tone; all other filled rows start with
                    // "Off" for both tones.
                    if (i >= 7 && i <= 13)
                    {
                        chdt.Rows[i]["txctc"] = "";
                    }
                    else
                    {
                        chdt.Rows[i]["txctc"] = "Off";
                    }

                    chdt.Rows[i]["repeat"] = "No";
                    if (i < 30)
                    {
                        chdt.Rows[i]["scanadd"] = "Scan";
                    }
                    else
                    {
                        chdt.Rows[i]["scanadd"] = "Scan";
                    }

                    // Every filled row defaults to High power, except rows 0–13 and 41–44, which
                    // get Low.
                    chdt.Rows[i]["txpower"] = "High";
                    if ((i >= 0 && i <= 13) || (i >= 41 && i <= 44))
                    {
                        chdt.Rows[i]["txpower"] = "Low";
                    }
                    // Every row up to 57 ends with band "Narrow". The RPTR rows are switched to
                    // "Wide" in the switch that follows.
                    chdt.Rows[i]["band"] = "Narrow";
                    if ((i >= 7 && i <= 13) || (i >= 30 && i <= 57))
                    {
                        chdt.Rows[i]["band"] = "Narrow";
                    }
                }

                #region 单独赋值
                // The RPTR rows transmit 5 MHz above their paired receive frequency, with the
                // repeater on and a wide band. Row 15 uses freqtb[14], the same entry as its
                // receive frequency, so 462.55 would give txfreq "467.5500".
                switch (i)
                {

                    case 15:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[14] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 17:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[15] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 19:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[16] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 21:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[17] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 23:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[18] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 25:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[19] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 27:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[20] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    case 29:
                        chdt.Rows[i]["txfreq"] = (TempTable.freqtb[21] + 5).ToString("#0.0000");
                        chdt.Rows[i]["repeat"] = "Yes";
                        chdt.Rows[i]["band"] = "Wide";
                        break;
                    default:
                        break;
                }
                // Rows 30–57 get the same fixed tone or code on receive and transmit. These
                // strings must be keys of ctcsTextToCode, or writeChannelAsync's lookup throws
                // when the row is written.
                switch (i)
                {
                    case 30:
                        chdt.Rows[i]["rxctc"] = "CTCSS 38 250.3 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 38 250.3 Hz";
                        break;
                    case 31:
                        chdt.Rows[i]["rxctc"] = "CTCSS 35 225.7 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 35 225.7 Hz";
                        break;
                    case 32:
                        chdt.Rows[i]["rxctc"] = "CTCSS 32 203.5 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 32 203.5 Hz";
                        break;
                    case 33:
                        chdt.Rows[i]["rxctc"] = "CTCSS 29 179.9 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 29 179.9 Hz";
                        break;
                    case 34:
                        chdt.Rows[i]["rxctc"] = "CTCSS 26 162.2 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 26 162.2 Hz";
                        break;
                    case 35:
                        chdt.Rows[i]["rxctc"] = "CTCSS 23 146.2 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 23 146.2 Hz";
                        break;
                    case 36:
                        chdt.Rows[i]["rxctc"] = "CTCSS 20 131.8 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 20 131.8 Hz";
                        break;
                    case 37:
                        chdt.Rows[i]["rxctc"] = "CTCSS 17 118.8 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 17 118.8 Hz";
                        break;
                    case 38:
                        chdt.Rows[i]["rxctc"] = "DCS 1   023";
                        chdt.Rows[i]["txctc"] = "DCS 1   023";
                        break;
                    case 39:
                        chdt.Rows[i]["rxctc"] = "DCS 4   031";
                        chdt.Rows[i]["txctc"] = "DCS 4   031";
                        break;
                    case 40:
                        chdt.Rows[i]["rxctc"] = "DCS 7   047";
                        chdt.Rows[i]["txctc"] = "DCS 7   047";
                        break;
                    case 41:
                        chdt.Rows[i]["rxctc"] = "DCS 10  065";
                        chdt.Rows[i]["txctc"] = "DCS 10  065";
                        break;
                    case 42:
                        chdt.Rows[i]["rxctc"] = "DCS 13  073";
                        chdt.Rows[i]["txctc"] = "DCS 13  073";
                        break;
                    case 43:
                        chdt.Rows[i]["rxctc"] = "DCS 16  115";
                        chdt.Rows[i]["txctc"] = "DCS 16  115";
                        break;
                    case 44:
                        chdt.Rows[i]["rxctc"] = "DCS 19  131";
                        chdt.Rows[i]["txctc"] = "DCS 19  131";
                        break;
                    case 45:
                        chdt.Rows[i]["rxctc"] = "DCS 22  143";
                        chdt.Rows[i]["txctc"] = "DCS 22  143";
                        break;
                    case 46:
                        chdt.Rows[i]["rxctc"] = "DCS 25  156";
                        chdt.Rows[i]["txctc"] = "DCS 25  156";
                        break;
                    case 47:
                        chdt.Rows[i]["rxctc"] = "DCS 28  172";
                        chdt.Rows[i]["txctc"] = "DCS 28  172";
                        break;
                    case 48:
                        chdt.Rows[i]["rxctc"] = "DCS 31  223";
                        chdt.Rows[i]["txctc"] = "DCS 31  223";
                        break;
                    case 49:
                        chdt.Rows[i]["rxctc"] = "CTCSS 14 107.2 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 14 107.2 Hz";
                        break;
                    case 50:
                        chdt.Rows[i]["rxctc"] = "CTCSS 11  97.4 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 11  97.4 Hz";
                        break;
                    case 51:
                        chdt.Rows[i]["rxctc"] = "CTCSS 8   88.5 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 8   88.5 Hz";
                        break;
                    case 52:
                        chdt.Rows[i]["rxctc"] = "CTCSS 5   79.7 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 5   79.7 Hz";
                        break;
                    case 53:
                        chdt.Rows[i]["rxctc"] = "CTCSS 2   71.9 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 2   71.9 Hz";
                        break;
                    case 54:
                        chdt.Rows[i]["rxctc"] = "CTCSS 37 241.8 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 37 241.8 Hz";
                        break;
                    case 55:
                        chdt.Rows[i]["rxctc"] = "CTCSS 34 218.1 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 34 218.1 Hz";
                        break;
                    case 56:
                        chdt.Rows[i]["rxctc"] = "CTCSS 31 192.8 Hz";
                        chdt.Rows[i]["txctc"] = "CTCSS 31 192.8 Hz";
                        break;
                    case 57:
                        chdt.Rows[i]["rxctc"] = "DCS 2   025";
                        chdt.Rows[i]["txctc"] = "DCS 2   025";
                        break;
                    default:
                        break;
                }
                #endregion
            }
            // Resets each setting control to its ParamList default by walking tbgParam's child
            // containers and matching control names.
            foreach (Control ctltab in tbgParam.Controls)
            {
                foreach (Control ctl in ctltab.Controls)
                {
                    foreach (var item in model.ParamList)
                    {
                        if (ctl.Name == item.Name)
                        {
                            if (ctl is ComboBox)
                            {
                                ComboBox cmb = (ComboBox)ctl;
                                cmb.Text = item.Defau;
                            }
                            else if (ctl is TextBox)
                            {
                                TextBox txt = (TextBox)ctl;
                                txt.Text = item.Defau;
                            }
                        }
                    }
                }
            }
        }

        #region 基础功能
        /// <summary>
        /// Restores the default channel table and settings. The table handlers are removed first,
        /// because the grid is bound at this point and each cleared or filled cell would otherwise
        /// run the frequency rules.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare by target and
            // method.
            chdt.RowChanged -= new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged -= Chdt_ColumnChanged;
            // Leaving the current cell first: Mono's grid otherwise keeps a stale current cell
            // through the clear, and the next cell change or rebinding throws.
            dgvChannel.CurrentCell = null;
            chdt.Rows.Clear();
            // chdt was emptied above, so the rows added by defaultfreq land at indexes 0–106.
            defaultfreq();
            // A new table points back to the default file name, as set in modelConfig.
            path = Environment.CurrentDirectory + "\\" + modelstring + ".dat";
            this.Text = modelstring + "        " + path;
            // Locking is recomputed after the rows exist; the earlier locks went with the cleared
            // rows.
            ReadOnlyCell();
            foreach (Control ctltab in tbgParam.Controls)
            {
                foreach (Control ctl in ctltab.Controls)
                {
                    foreach (var item in model.ParamList)
                    {
                        if (ctl.Name == item.Name)
                        {
                            if (ctl is ComboBox)
                            {
                                var cmb = ctl as ComboBox;
                                cmb.Text = item.Defau;
                            }
                            else if (ctl is TextBox)
                            {
                                var txt = ctl as TextBox;
                                txt.Text = item.Defau;
                            }
                        }
                    }
                }
            }
            // Reattached only after the reset, so user edits trigger the rules again.
            chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged += Chdt_ColumnChanged;

            dgvChannel.Select();
        }

        /// <summary>
        /// OpenData may replace chdt through ShowDat. The handlers are then removed from the old
        /// table and attached to the new one, which so gets exactly one subscription each.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            chdt.RowChanged -= new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged -= Chdt_ColumnChanged;
            OpenData();
            // The title is rewritten even when the dialog was cancelled. path is unchanged then,
            // so the title stays the same.
            this.Text = modelstring + "        " + path;
            ReadOnlyCell();
            chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged += Chdt_ColumnChanged;
            dgvChannel.Select();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveData changes path only on a successful write, so the title shows the new file
            // only then.
            SaveData();
            this.Text = modelstring + "        " + path;
            dgvChannel.Select();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintData();
            dgvChannel.Select();
        }

        /// <summary>
        /// Reads the whole radio into the form. It needs a port name, disables both transfer
        /// buttons while readAsync runs and closes the port before the result message. Awaiting on
        /// the UI thread lets the transfer methods update baseBar and the grid directly.
        /// </summary>
        private async void btnRead_Click(object sender, EventArgs e)
        {
            // With no port name it tries one refresh. ReflashCom sets a name only when the port
            // list differs from the drop-down, so an unchanged empty list ends with the message.
            if (port.ComName == null || port.ComName.Trim() == "")
            {
                ReflashCom();
                if (port.ComName == null || port.ComName.Trim() == "")
                {
                    MessageBox.Show(this, msg.CheckCom);
                    return;
                }
            }

            try
            {
                // Any exception from opening the port or during the read lands in the catch below,
                // which shows the message and closes the port.
                port.openPort(model);
                btnRead.Enabled = false;
                btnWrite.Enabled = false;
                bool secess = await readAsync();
                // The port is closed before the result message is shown. A false result from
                // readAsync is reported as a timeout.
                port.closePort();
                if (secess)
                {
                    MessageBox.Show(msg.Readcomplete);
                }
                else
                {
                    MessageBox.Show(msg.Connecttimeout);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(msg.ComOpenFail + ex.Message);
                port.closePort();
            }
            // The progress bar and the buttons are reset after any transfer, failed ones too.
            baseBar.Value = 0;
            btnRead.Enabled = true;
            btnWrite.Enabled = true;
            dgvChannel.Select();
        }

        /// <summary>
        /// Writes the form to the radio. Unlike reading, an open failure is handled on its own and
        /// returns before the buttons are disabled, so they never stay disabled because of it.
        /// </summary>
        private async void btnWrite_Click(object sender, EventArgs e)
        {
            if (port.ComName == null || port.ComName.Trim() == "")
            {
                ReflashCom();
                if (port.ComName == null || port.ComName.Trim() == "")
                {
                    MessageBox.Show(msg.CheckCom);
                    return;
                }
            }

            try
            {
                port.openPort(model);
            }
            catch (Exception)
            {
                MessageBox.Show(this, msg.ComOpenFail);
                port.closePort();
                return;
            }
            //写入开始
            btnRead.Enabled = false;
            btnWrite.Enabled = false;
            try
            {
                // Exceptions thrown while building or sending pages are caught below with the port
                // closed. A false result is reported as a timeout.
                bool secess = await writeAsync();
                port.closePort();
                if (secess)
                {
                    MessageBox.Show(msg.Writecomplete);
                }
                else
                {
                    MessageBox.Show(msg.Connecttimeout);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(msg.ComOpenFail + ex.Message);
                port.closePort();
            }
            baseBar.Value = 0;
            btnRead.Enabled = true;
            btnWrite.Enabled = true;
            dgvChannel.Select();
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            dgvChannel.Select();
        }
        #endregion


        /// <summary>
        /// Rebuilds the port drop-down only when the current port list differs from it in count or
        /// in any position. It then selects the first port and copies that name into port.ComName.
        /// A port the user picked therefore survives a refresh that finds the same list. An empty
        /// list sets both the text and ComName to "".
        /// </summary>
        private void ReflashCom()
        {
            bool reflash = false;
            var list = PortCommunication.GetCom();//最新的串口号
            if (list.Length != cmbCom.DropDownItems.Count)//与cmbCom.Items数量不一致
            {
                reflash = true;
            }
            else
            {
                for (int i = 0; i < list.Length; i++)//与cmbCom.Items依次对比，不一致则刷新
                {
                    if (cmbCom.DropDownItems[i].Text != list[i])
                    {
                        reflash = true;
                        break;
                    }
                }
            }

            if (reflash)
            {
                cmbCom.DropDownItems.Clear();
                for (int i = 0; i < list.Length; i++)
                {
                    cmbCom.DropDownItems.Add(list[i]);
                }

                cmbCom.Text = list.Length > 0 ? list[0] : "";
                port.ComName = cmbCom.Text;
            }
        }

        /// <summary>
        /// Hovering over the drop-down refreshes it, so newly attached ports show up before it is
        /// opened.
        /// </summary>
        private void cmbCom_MouseEnter(object sender, EventArgs e)
        {
            ReflashCom();
        }

        /// <summary>
        /// A clicked entry becomes both the shown text and the port used by the next transfer.
        /// </summary>
        private void cmbCom_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            cmbCom.Text = e.ClickedItem.Text;
            port.ComName = cmbCom.Text;
        }

        /// <summary>
        /// Shows a cell value in a ComboBox: null or blank clears the selection and the text;
        /// otherwise the text is set and the last item equal to the value is selected. The (string)
        /// cast throws if an item is not a string.
        /// </summary>
        private void comfirmComboBoxValue(ComboBox com, string cellValue)
        {
            if (cellValue == null || cellValue.Trim() == "")
            {
                com.SelectedIndex = -1;
                com.Text = "";
            }
            else
            {
                com.Text = cellValue;
                foreach (Object ob in com.Items)
                {
                    if ((string)ob == cellValue)
                    {
                        com.SelectedItem = ob;
                    }
                }
            }
        }
        private void comfirmTextBoxValue(TextBox com, string cellValue)
        {
            com.Text = cellValue;
        }

        /// <summary>
        /// Runs when a row change is committed. Both handlers are removed while it writes into
        /// e.Row, so its own writes do not re-enter either handler, and are attached again at the
        /// end. It acts only when the grid is bound to chdt. Which rules run depends on focuCol,
        /// the last column entered.
        /// </summary>
        private void Chdt_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            //处理修改DataSource产生的事件
            chdt.RowChanged -= new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged -= Chdt_ColumnChanged;
            if (dgvChannel.DataSource == chdt)
            {
                // The row's position in chdt is used as the grid row index for the lock changes
                // below.
                int setrow = chdt.Rows.IndexOf(e.Row);
                if (focuCol == "rxfreq")
                {
                    // An empty value or the "Delete" item clears every column from position 2 on.
                    // Columns 0 and 1 keep their values, and the dependent cells are locked and
                    // painted white.
                    if (e.Row["rxfreq"].ToString() == "" || e.Row["rxfreq"].ToString() == "Delete")//row列为空，则row以下的列都清空
                    {
                        e.Row["rxfreq"] = "";
                        for (int i = 2; i < chdt.Columns.Count; i++)
                        {
                            e.Row[i] = null;
                            dgvChannel.Rows[setrow].Cells["txfreq"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["txfreq"].Style.BackColor = Color.White;
                            dgvChannel.Rows[setrow].Cells["txpower"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["txpower"].Style.BackColor = Color.White;
                            dgvChannel.Rows[setrow].Cells["band"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["band"].Style.BackColor = Color.White;
                            dgvChannel.Rows[setrow].Cells["repeat"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["repeat"].Style.BackColor = Color.White;
                            dgvChannel.Rows[setrow].Cells["txctc"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["txctc"].Style.BackColor = Color.White;
                            dgvChannel.Rows[setrow].Cells["rxctc"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["rxctc"].Style.BackColor = Color.White;
                            dgvChannel.Rows[setrow].Cells["scanadd"].ReadOnly = true;
                            dgvChannel.Rows[setrow].Cells["scanadd"].Style.BackColor = Color.White;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Parses the committed text; a parse failure is caught below. A value
                            // outside 400–470 is replaced by the minimum: "480" gives a message
                            // and then "400.0000".
                            double fre = Convert.ToDouble(e.Row["rxfreq"].ToString());
                            if (fre > (double)ChannelColumnClass.maxfreq || fre < (double)ChannelColumnClass.minfreq)
                            {
                                MessageBox.Show("Freq Out Range!");
                                fre = (double)ChannelColumnClass.minfreq;
                            }
                            // An empty transmit frequency is treated as a new row. It gets a
                            // transmit frequency equal to receive, with tone "Off", only if the
                            // value matches an entry of TempTable.norepeatfreqtb after a round
                            // trip through decimal.
                            if (e.Row["txfreq"].ToString() == "")//新行默认
                            {
                                foreach (double item in TempTable.norepeatfreqtb)
                                {
                                    decimal f = Convert.ToDecimal(item);
                                    if ((double)f == fre)
                                    {
                                        e.Row["txfreq"] = fre.ToString("#0.0000");
                                        e.Row["txctc"] = "Off";
                                        break;
                                    }
                                }
                                // Below 467 every remaining branch writes the same defaults: rxctc
                                // "Off", "High", "Narrow", "Scan", repeat "No". Only 467 and above
                                // differs, with "Low" and an empty transmit tone.
                                if (fre >= 467)//频率大于467，功率不可调为低 txcec为空 band为12.5 scanadd为扫描 repeat为不可调置No
                                {
                                    e.Row["rxctc"] = "Off";
                                    e.Row["txpower"] = "Low";
                                    e.Row["band"] = "Narrow";
                                    e.Row["scanadd"] = "Scan";
                                    e.Row["repeat"] = "No";
                                    e.Row["txctc"] = "";
                                }
                                else if (fre != 462.55 && fre != 462.575 && fre != 462.6 && fre != 462.625 && fre != 462.65 &&
fre != 462.675 && fre != 462.7 && fre != 462.725)
                                {
                                    e.Row["rxctc"] = "Off";
                                    e.Row["txpower"] = "High";
                                    e.Row["band"] = "Narrow";
                                    e.Row["scanadd"] = "Scan";
                                    e.Row["repeat"] = "No";
                                }
                                else if (fre != 462.5625 && fre != 462.5875 && fre != 462.6125 && fre != 462.6375 && fre != 462.6625 && fre != 462.6875 && fre != 462.7125)
                                {
                                    e.Row["rxctc"] = "Off";
                                    e.Row["txpower"] = "High";
                                    e.Row["band"] = "Narrow";
                                    e.Row["scanadd"] = "Scan";
                                    e.Row["repeat"] = "No";
                                }
                                else
                                {
                                    e.Row["rxctc"] = "Off";
                                    e.Row["txpower"] = "High";
                                    e.Row["band"] = "Narrow";
                                    e.Row["scanadd"] = "Scan";
                                    e.Row["repeat"] = "No";
                                }
                            }
                            // Applied after the defaults, so any row above 465 ends with no
                            // transmit frequency and no transmit tone, even if the norepeat table
                            // matched. 466 gives an empty txfreq.
                            if (fre > 465)
                            {
                                e.Row["txfreq"] = "";
                                e.Row["txctc"] = "";
                            }
                            // Rewrites the receive value in the four-decimal form used everywhere
                            // else: "462.55" becomes "462.5500".
                            e.Row["rxfreq"] = fre.ToString("#0.0000");
                            // Recomputes locks for the whole grid, because the new frequency can
                            // change which cells of this row may be edited.
                            ReadOnlyCell();//刷新当前列
                        }
                        catch (Exception)
                        {
                            // Non-numeric text such as "abc" shows a message and leaves the
                            // receive frequency empty.
                            MessageBox.Show("Freq Error!");
                            e.Row["rxfreq"] = "";
                        }
                    }
                }
                else if (focuCol == "rxctc")//rxctc改变，txctc一致
                {
                    if (Convert.ToDouble(e.Row["rxfreq"].ToString()) > 465)
                    {
                        e.Row["txctc"] = "";
                    }
                    else
                        e.Row["txctc"] = e.Row["rxctc"];
                }
                else
                {
                    // Any other committed change refreshes locks and blanks the transmit tone of
                    // rows without a transmit frequency.
                    ReadOnlyCell();//刷新当前列
                    if (e.Row["txfreq"].ToString() == "")
                        e.Row["txctc"] = "";
                }

                dgvChannel.Update();
            }
            chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged += Chdt_ColumnChanged;
        }

        /// <summary>
        /// Runs as each column value is set, before the row is committed. It reacts only to the
        /// rxfreq column, whichever cell has focus, and reads the new value from e.ProposedValue.
        /// Like Chdt_RowChanged it removes both handlers while writing into the row and reattaches
        /// them at the end.
        /// </summary>
        private void Chdt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            chdt.RowChanged -= Chdt_RowChanged;
            chdt.ColumnChanged -= Chdt_ColumnChanged;
            //处理修改DataSource产生的事件
            if (dgvChannel.DataSource == chdt)
            {
                if (e.Column.ColumnName == "rxfreq")
                {
                    if (e.ProposedValue == null || e.ProposedValue.ToString() == "" || e.ProposedValue.ToString() == "Delete")
                    {
                        // An empty value or "Delete" nulls every column from position 2 on.
                        for (int i = 2; i < chdt.Columns.Count; i++)
                        {
                            e.Row[i] = null;
                        }
                    }
                    else
                    {
                        try
                        {
                            double fre = Convert.ToDouble(e.ProposedValue.ToString());
                            if (fre > (double)ChannelColumnClass.maxfreq || fre < (double)ChannelColumnClass.minfreq)
                            {
                                MessageBox.Show("Freq Out Range!");
                                fre = (double)ChannelColumnClass.minfreq;
                            }
                            // Same new-row test as Chdt_RowChanged. The difference is that here
                            // the seven values in the inner list get "Low" power and a "Wide"
                            // band. Example: 462.5625 gives rxctc "Off", "Low", "Wide", "Scan",
                            // repeat "No".
                            if (e.Row["txfreq"].ToString() == "")//新行默认
                            {
                                foreach (double item in TempTable.norepeatfreqtb)
                                {
                                    decimal f = Convert.ToDecimal(item);
                                    if ((double)f == fre)
                                    {
                                        e.Row["txfreq"] = fre.ToString("#0.0000");
                                        e.Row["txctc"] = "Off";
                                        break;
                                    }
                                }
                                if (fre >= 467)//频率大于467，功率不可调为低 txcec为空 band为12.5 scanadd为扫描 repeat为不可调置No
                                {
                                    e.Row["rxctc"] = "Off";
                                    e.Row["txpower"] = "Low";
                                    e.Row["band"] = "Narrow";
                                    e.Row["scanadd"] = "Scan";
                                    e.Row["repeat"] = "No";
                                    e.Row["txctc"] = "";
                                }
                                else
                                {
                                    if (fre != 462.55 && fre != 462.575 && fre != 462.6 && fre != 462.625 && fre != 462.65 &&
fre != 462.675 && fre != 462.7 && fre != 462.725)//非中继频率 功率特殊处理
                                    {
                                        e.Row["rxctc"] = "Off";
                                        if (fre == 462.5625 || fre == 462.5875 || fre == 462.6125 || fre == 462.6375 || fre == 462.6625 || fre == 462.6875 || fre == 462.7125)
                                        {
                                            e.Row["txpower"] = "Low";
                                            e.Row["band"] = "Wide";
                                        }
                                        else
                                        {
                                            e.Row["txpower"] = "High";
                                            e.Row["band"] = "Narrow";
                                        }
                                        e.Row["scanadd"] = "Scan";
                                        e.Row["repeat"] = "No";
                                    }
                                    else if (fre != 462.5625 && fre != 462.5875 && fre != 462.6125 && fre != 462.6375 && fre != 462.6625 && fre != 462.6875 && fre != 462.7125)
                                    {
                                        e.Row["rxctc"] = "Off";
                                        e.Row["txpower"] = "High";
                                        e.Row["band"] = "Narrow";
                                        e.Row["scanadd"] = "Scan";
                                        e.Row["repeat"] = "No";
                                    }
                                    else
                                    {
                                        e.Row["rxctc"] = "Off";
                                        e.Row["txpower"] = "High";
                                        e.Row["band"] = "Narrow";
                                        e.Row["scanadd"] = "Scan";
                                        e.Row["repeat"] = "No";
                                    }
                                }
                                // Locks are recomputed only for new rows. An existing row's
                                // transmit frequency is kept unless the check below clears it.
                                ReadOnlyCell();
                            }
                            // Anything above 465 MHz loses its transmit frequency and transmit
                            // tone, new row or not.
                            if (fre > 465)
                            {
                                e.Row["txfreq"] = "";
                                e.Row["txctc"] = "";
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Freq Error!");
                            e.Row["rxfreq"] = "";
                        }
                    }
                }
                else
                {
                    // For other columns it only enforces that a row without a transmit frequency
                    // has no transmit tone.
                    if (e.Row["txfreq"].ToString() == "")
                        e.Row["txctc"] = "";
                }
                dgvChannel.Update();
            }
            dgvChannel.Update();
            chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged += Chdt_ColumnChanged;
        }

        /// <summary>
        /// Used on the receive-frequency editor: it admits digits, Backspace and at most one dot.
        /// Typing "." after "462.5" is dropped because the text already has a dot.
        /// </summary>
        private void cmbRxFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)Keys.Back) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            if (sender is TextBox)
            {
                var textbox = (TextBox)sender;
                if (textbox.Text.Contains('.') && e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
            else if (sender is ComboBox)
            {
                var combox = (ComboBox)sender;
                if (combox.Text.Contains('.') && e.KeyChar == '.')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Records the entered cell in focuRow and focuCol, which Chdt_RowChanged uses to pick its
        /// rules. rxfreq, txfreq and ch_name are recorded only when the cell is editable; every
        /// other column always is. It then re-applies the transmit-tone lock from the row's
        /// repeater value.
        /// </summary>
        private void dgvChannel_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // CellEnter can fire while modelConfig is still adding columns; with fewer than 3 the
            // name lookups below are skipped.
            if (dgvChannel.Columns.Count < 3)//数据源未加载完成
            {
                return;
            }
            var cell = dgvChannel.Rows[e.RowIndex].Cells[e.ColumnIndex];
            Rectangle rect = dgvChannel.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
            // The grid column index is used directly as an index into ChannelColumnList, which
            // assumes the grid columns are in list order.
            if (model.ChannelColumnList[e.ColumnIndex].Name == "rxfreq")
            {
                if (!cell.ReadOnly)
                {
                    focuRow = e.RowIndex;
                    focuCol = model.ChannelColumnList[e.ColumnIndex].Name;
                }
            }
            else if (model.ChannelColumnList[e.ColumnIndex].Name == "txfreq")
            {
                if (!cell.ReadOnly)
                {
                    focuRow = e.RowIndex;
                    focuCol = model.ChannelColumnList[e.ColumnIndex].Name;
                }
            }
            else
            {
                focuRow = e.RowIndex;
                focuCol = model.ChannelColumnList[e.ColumnIndex].Name;
            }
            if (model.ChannelColumnList[e.ColumnIndex].Name == "ch_name")
            {
                if (!cell.ReadOnly)
                {
                    focuRow = e.RowIndex;
                    focuCol = model.ChannelColumnList[e.ColumnIndex].Name;
                }
            }
            // With the repeater "No", the transmit tone is locked and copied from the receive
            // tone. A DBNull repeater value gives "" and matches neither branch.
            if (dgvChannel.Rows[cell.RowIndex].Cells["repeat"].Value.ToString() == "No")
            {
                dgvChannel.Rows[cell.RowIndex].Cells["txctc"].ReadOnly = true;
                dgvChannel.Rows[cell.RowIndex].Cells["txctc"].Style.BackColor = Color.Gray;
                dgvChannel.Rows[cell.RowIndex].Cells["txctc"].Value = dgvChannel.Rows[cell.RowIndex].Cells["rxctc"].Value;
            }
            else if (dgvChannel.Rows[cell.RowIndex].Cells["repeat"].Value.ToString() == "Yes")
            {
                dgvChannel.Rows[cell.RowIndex].Cells["txctc"].ReadOnly = false;
                dgvChannel.Rows[cell.RowIndex].Cells["txctc"].Style.BackColor = Color.White;
            }
        }

        private void dgvChannel_Scroll(object sender, ScrollEventArgs e)
        {

        }


        #region 通信
        /// <summary>
        /// Runs the three-step opening exchange. Each step sends a fixed sequence from model and
        /// waits for the expected reply, and the first failure returns false. CancelAfter on the
        /// same source restarts the timeout for every step. The progress bar shows 2, 4 and 6 as
        /// steps succeed.
        /// </summary>
        async Task<bool> handShakeAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(model.Timeouttime);
            if (await port.sendReceiveByte(model.Firstconn, model.Firstconnre, tokenSource.Token))
            {
                baseBar.Value = 2;
                tokenSource.CancelAfter(model.Timeouttime);
                if (await port.sendReceiveByte(model.Secondconn, model.Secondconnre, tokenSource.Token))
                {
                    baseBar.Value = 4;
                    tokenSource.CancelAfter(model.Timeouttime);
                    if (await port.sendReceiveByte(model.Thridconn, model.Thridconn, tokenSource.Token))
                    {
                        baseBar.Value = 6;
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Gives the channel label for a zero-based row, the same labels defaultfreq writes.
        /// Examples: 0 gives "1", 15 gives "RPTR 15", 16 gives "16", 30 gives "23", 106 gives "99".
        /// </summary>
        private string getshowch(int ch)
        {
            if (ch < 15)
            {
                return (ch + 1).ToString();//通道号依次加
            }
            else if (ch < 30)
            {
                switch (ch)
                {
                    case 15:
                        return "RPTR 15";
                    case 16:
                        return "16";
                    case 17:
                        return "RPTR 16";
                    case 18:
                        return "17";
                    case 19:
                        return "RPTR 17";
                    case 20:
                        return "18";
                    case 21:
                        return "RPTR 18";
                    case 22:
                        return "19";
                    case 23:
                        return "RPTR 19";
                    case 24:
                        return "20";
                    case 25:
                        return "RPTR 20";
                    case 26:
                        return "21";
                    case 27:
                        return "RPTR 21";
                    case 28:
                        return "22";
                    case 29:
                        return "RPTR 22";

                    default:
                        return "";
                }


            }
            else
            {
                return (ch - 30 + 23).ToString();
            }
        }
        /// <summary>
        /// Reads the channel pages one by one into chdt. Each request is 4 bytes: read header,
        /// address high byte, address low byte, page size. The reply's field data starts at offset
        /// 4, after which the address advances by one page. Fields are decoded by the ByteAddr,
        /// BitAddr and length data of their ChannelColumnList entry.
        /// </summary>
        async Task<bool> readChannelAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(model.Timeouttime);
            //读信道数据
            byte[] readbyte = new byte[4];
            byte[][] readmsg = new byte[ChannelColumnClass.rowcout][];//该命令一共读107行
            readbyte[0] = model.Readhead;
            readbyte[3] = model.Pagesize;

            int startadr = model.Startadr;
            // The grid is bound here, so without removing the handlers every decoded cell would
            // run the frequency rules against half-filled rows.
            chdt.RowChanged -= new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged -= Chdt_ColumnChanged;
            for (int rowcount = 0; rowcount < ChannelColumnClass.rowcout; rowcount++)
            {
                // If Startadr were 0 and Pagesize 16, row 3 would ask for address 48: high byte 0,
                // low byte 48. Convert.ToByte throws once the address passes 65535.
                readbyte[1] = Convert.ToByte(startadr / 256);
                readbyte[2] = Convert.ToByte(startadr % 256);
                // A fresh token source per page makes the timeout apply to each page, not to the
                // whole read.
                tokenSource = new CancellationTokenSource();
                tokenSource.CancelAfter(model.Timeouttime);
                // Progress spans 6 to about 96: row 0 shows 6, row 106 shows 90/107·106 + 6 ≈ 95.
                baseBar.Value = Convert.ToInt32((90.0 / ChannelColumnClass.rowcout) * rowcount + 6);
                readmsg[rowcount] = await port.ReciveMsg(readbyte, model.Pagesize + 4, tokenSource.Token);
                // A null reply ends the read at once. Rows already filled keep their new values,
                // and the handlers are reattached before returning.
                if (readmsg[rowcount] == null)
                {
                    chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
                    chdt.ColumnChanged += Chdt_ColumnChanged;
                    return false;
                }
                startadr += model.Pagesize;
                // The label is rebuilt from the row index; it is not part of the page.
                chdt.Rows[rowcount]["ch"] = getshowch(rowcount);
                bool isrownull = false;
                for (int col = 1; col < model.ChannelColumnList.Count; col++)
                {
                    switch (model.ChannelColumnList[col].ColumnType)
                    {
                        case ColumnType.text:
                            List<char> chcharlist = new List<char>();

                            // A name is read as up to 8 bytes, each taken as one character,
                            // stopping at the first zero: bytes 'A', 'B', 0 give "AB".
                            for (int i = 0; i < 8; i++)
                            {
                                if (readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 4 + i] == 0)
                                {
                                    break;
                                }
                                chcharlist.Add(Convert.ToChar(readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 4 + i]));
                            }
                            string chname = "";
                            StringBuilder sb = new StringBuilder();
                            sb.Append(chcharlist.ToArray());
                            chname = sb.ToString();
                            chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = chname;
                            break;
                        case ColumnType.num:
                            decimal  num= new decimal();
                            for (int i = 0; i < model.ChannelColumnList[col].ByteLength; i++)
                            {
                                // Multi-byte numbers are big-endian and in millionths. 462562500
                                // divides to 462.5625 and is stored as "462.5625".
                                num+=(readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 4 + i] << (8 * (model.ChannelColumnList[col].ByteLength - i - 1)));
                            }
                            num /= 1000000;
                            // Position 2 is treated as the receive frequency. Outside 400–470, for
                            // example 0 from an empty page, every column from position 1 is nulled
                            // and the field loop stops, so the row stays blank.
                            if (col == 2 && (num > ChannelColumnClass.maxfreq || num < ChannelColumnClass.minfreq))//接收频率超出范围，该行其他项看做无效
                            {
                                isrownull = true;
                                for (int i = 1; i < model.ChannelColumnList.Count; i++)
                                {
                                    chdt.Rows[rowcount][i] = null;
                                }

                            }
                            else
                          if (col == 5) //发射频率特殊处理
                            {
                                if (num <= 470 && num >= ChannelColumnClass.minfreq)
                                    chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = num.ToString("#0.0000");
                                else
                                    chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = "";
                            }
                            else
                            {
                                if (num <= ChannelColumnClass.maxfreq && num >= ChannelColumnClass.minfreq)
                                    chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = num.ToString("#0.0000");
                                else
                                    chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = "";
                            }


                            break;
                        case ColumnType.check:
                            bool check = false;
                            // A check field is one bit, BitAddr, of a single byte, stored in the
                            // table as the text "true" or "false".
                            check = (readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 4] & (1 << model.ChannelColumnList[col].BitAddr)) != 0;
                            chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = check ? "true" : "false";
                            break;
                        case ColumnType.ctc:
                            // A tone is two bytes turned into hex text joined by a space and
                            // looked up lower-cased. A code missing from the dictionary shows the
                            // dictionary's first name instead.
                            string ctc = ConvertHelp.decToHex(readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 4]) + " " + ConvertHelp.decToHex(readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 5]);
                            try
                            {
                                chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = ChannelColumnClass.ctcsCodeToText[ctc.ToLower()];
                            }
                            catch (Exception)
                            {
                                chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = ChannelColumnClass.ctcsCodeToText.First().Value;
                            }
                            // This clears the tone only if txfreq was decoded earlier in this row,
                            // which depends on txfreq coming before txctc in ChannelColumnList.
                            if (model.ChannelColumnList[col].Name == "txctc" && chdt.Rows[rowcount]["txfreq"].ToString() == "")
                            {
                                chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = "";
                            }
                            break;
                        case ColumnType.items:
                            // The stored bits index straight into Items. A value past the list's
                            // end throws, and the exception reaches btnRead_Click's catch.
                            int itemindex = ((readmsg[rowcount][model.ChannelColumnList[col].ByteAddr + 4] >> model.ChannelColumnList[col].BitAddr) & ConvertHelp.bitcount(model.ChannelColumnList[col].BitLength));
                            chdt.Rows[rowcount][model.ChannelColumnList[col].Name] = model.ChannelColumnList[col].Items[itemindex];
                            break;
                        default:
                            break;
                    }
                    if (isrownull == true)
                    {
                        break;
                    }
                }
            }
            // Cell locking is recomputed from the loaded values before the handlers are attached
            // again. On a failed page the method returns early with the handlers attached again.
            ReadOnlyCell();
            chdt.RowChanged += new DataRowChangeEventHandler(Chdt_RowChanged);
            chdt.ColumnChanged += Chdt_ColumnChanged;
            return true;
        }

        /// <summary>
        /// Writes every channel row as one page. It starts from a zeroed message with the write
        /// header, address and page size, then encodes each field the way readChannelAsync decodes
        /// it. The device must answer each page with model.Response within the timeout, or the
        /// write stops with false.
        /// </summary>
        async Task<bool> writeChannelAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(model.Timeouttime);

            byte[] writemsg = new byte[model.Pagesize + 4];
            int startadr = model.Startadr;
            for (int row = 0; row < ChannelColumnClass.rowcout; row++)//该命令一共写107行
            {
                // Clearing the whole buffer matters because the item and check fields are ORed in
                // below. Bits left from the previous row would otherwise carry over.
                for (int i = 0; i < model.Pagesize + 4; i++)
                {
                    writemsg[i] = 0;
                }
                writemsg[0] = model.Writehead;
                writemsg[3] = model.Pagesize;
                writemsg[1] = Convert.ToByte(startadr / 256);
                writemsg[2] = Convert.ToByte(startadr % 256);

                for (int col = 1; col < model.ChannelColumnList.Count; col++)
                {
                    switch (model.ChannelColumnList[col].ColumnType)
                    {
                        case ColumnType.text:
                            // The table column is found by name, so this side depends on names
                            // matching, not on column positions.
                            foreach (DataColumn dtcol in chdt.Columns)
                            {
                                if (dtcol.ColumnName == model.ChannelColumnList[col].Name)
                                {
                                    if (chdt.Rows[row][dtcol.ColumnName] != null && chdt.Rows[row][dtcol.ColumnName].ToString().Trim() != "")
                                    {
                                        string chname = chdt.Rows[row][dtcol.ColumnName].ToString();
                                        // Names are cut to 8 characters and padded with zeros.
                                        // Convert.ToByte throws for any character above 255.
                                        int charlength = chname.ToUpper().Length;
                                        char[] chcharname = chname.ToCharArray();
                                        if (charlength > 8)
                                            charlength = 8;
                                        for (int i = 0; i < 8; i++)
                                        {
                                            if (i < charlength)
                                                writemsg[4 + model.ChannelColumnList[col].ByteAddr + i] = Convert.ToByte(chcharname[i]);
                                            else
                                                writemsg[4 + model.ChannelColumnList[col].ByteAddr + i] = 0;
                                        }
                                    }
                                    else
                                    {
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 1] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 2] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 3] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 4] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 5] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 6] = 0;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr + 7] = 0;
                                    }
                                    break;
                                }
                            }

                            break;
                        case ColumnType.num:
                            decimal num=new decimal();
                            foreach (DataColumn dtcol in chdt.Columns)
                            {
                                if (dtcol.ColumnName == model.ChannelColumnList[col].Name)
                                {
                                    // An empty frequency is sent as 0. Otherwise "462.5625"
                                    // becomes 462562500, which with ByteLength 4 is sent as 0x1B,
                                    // 0x92, 0x24, 0xC4, most significant byte first.
                                    if (chdt.Rows[row][dtcol.ColumnName] == null || chdt.Rows[row][dtcol.ColumnName].ToString().Trim() == "")
                                    {
                                        num = 0;
                                    }
                                    else
                                    {
                                        num = Convert.ToDecimal(chdt.Rows[row][dtcol.ColumnName]);

                                        // Position 4 is forced to 0 when its value is 467 or more
                                        // and the row's repeater is "No".
                                        if (col == 4)
                                            if (num >= 467 && chdt.Rows[row]["repeat"].ToString() == "No")
                                            {
                                                num = 0;
                                            }

                                    }
                                    break;
                                }
                            }
                            num *= 1000000;
                            int freq = (int)num;
                            byte freqbyte = 0;
                            for (int i = 0; i < model.ChannelColumnList[col].ByteLength; i++)
                            {
                                freqbyte = (byte)(freq >> ((model.ChannelColumnList[col].ByteLength - i - 1) * 8));
                                writemsg[4 + model.ChannelColumnList[col].ByteAddr + i] = freqbyte;
                            }
                            break;
                        case ColumnType.ctc:
                            byte[] ctc = new byte[2];
                            foreach (DataColumn dtcol in chdt.Columns)
                            {
                                if (dtcol.ColumnName == model.ChannelColumnList[col].Name)
                                {
                                    if (chdt.Rows[row][dtcol.ColumnName] != null && chdt.Rows[row][dtcol.ColumnName].ToString().Trim() != "")
                                    {
                                        // The display name is turned back into its "xx yy" code
                                        // and each half is parsed as hex into one byte. A name
                                        // missing from ctcsTextToCode throws KeyNotFoundException.
                                        // An empty tone is sent as 0xFF 0xFF.
                                        var ctcstr = ChannelColumnClass.ctcsTextToCode[chdt.Rows[row][dtcol.ColumnName].ToString()];
                                        ctc[0] = Convert.ToByte(ConvertHelp.hexToDec(ctcstr.Split(' ')[0]));
                                        ctc[1] = Convert.ToByte(ConvertHelp.hexToDec(ctcstr.Split(' ')[1]));
                                    }
                                    else
                                    {
                                        ctc[0] = 255;
                                        ctc[1] = 255;
                                    }
                                    break;
                                }
                            }
                            writemsg[4 + model.ChannelColumnList[col].ByteAddr] = ctc[0];
                            writemsg[5 + model.ChannelColumnList[col].ByteAddr] = ctc[1];
                            break;
                        case ColumnType.items:
                            // The item's index is ORed in at BitAddr. An empty value or text
                            // matching no item leaves those bits 0, the same as the first item.
                            string itemvalue = "";
                            foreach (DataColumn dtcol in chdt.Columns)
                            {
                                if (dtcol.ColumnName == model.ChannelColumnList[col].Name)
                                {
                                    if (chdt.Rows[row][dtcol.ColumnName] == null)
                                    {
                                        break;
                                    }
                                    itemvalue = chdt.Rows[row][dtcol.ColumnName].ToString();
                                    break;
                                }
                            }
                            if (itemvalue != "")
                            {
                                for (int i = 0; i < model.ChannelColumnList[col].Items.Count; i++)
                                {
                                    if (model.ChannelColumnList[col].Items[i] == itemvalue)
                                    {
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr] |= (byte)(i << model.ChannelColumnList[col].BitAddr);
                                        break;
                                    }
                                }
                            }
                            break;
                        case ColumnType.check:
                            bool chk = false;

                            foreach (DataColumn dtcol in chdt.Columns)
                            {
                                if (dtcol.ColumnName == model.ChannelColumnList[col].Name)
                                {
                                    if (chdt.Rows[row][dtcol.ColumnName] == null)
                                    {
                                        break;
                                    }
                                    // Only the exact text "true", as readChannelAsync stores it,
                                    // sets the bit.
                                    if (chdt.Rows[row][dtcol.ColumnName].ToString() == "true")
                                    {
                                        chk = true;
                                        writemsg[4 + model.ChannelColumnList[col].ByteAddr] |= (byte)(1 << model.ChannelColumnList[col].BitAddr);

                                    }
                                    break;
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }
                tokenSource = new CancellationTokenSource();
                tokenSource.CancelAfter(model.Timeouttime);
                // Same progress formula as reading, shown before each page is sent.
                baseBar.Value = Convert.ToInt32((90.0 / ChannelColumnClass.rowcout) * row + 6);
                if (!await port.sendReceiveByte(writemsg, model.Response, tokenSource.Token))
                {
                    return false;
                }
                startadr += model.Pagesize;
            }
            return true;
        }

        /// <summary>
        /// Reads the single settings page at ParamClass.paramAdr and shows its values in the
        /// setting controls of tbgParam's group boxes, matched to ParamList by control name. It
        /// then sends the exit sequence. Progress shows 98 while the page is read.
        /// </summary>
        async Task<bool> readParamAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(model.Timeouttime);
            //读其他设置
            //0xe0开始读
            byte[] readbyte = new byte[4];
            byte[] readmsg = new byte[model.Pagesize + 4];
            readbyte[0] = model.Readhead;
            readbyte[1] = ParamClass.paramAdr[0];
            readbyte[2] = ParamClass.paramAdr[1];
            readbyte[3] = model.Pagesize;
            baseBar.Value = 98;
            readmsg = await port.ReciveMsg(readbyte, model.Pagesize + 4, tokenSource.Token);
            if (readmsg == null)
            {
                return false;
            }
            for (int i = 0; i < tbgParam.Controls.Count; i++)
            {
                if (tbgParam.Controls[i] is GroupBox)
                {
                    for (int j = 0; j < tbgParam.Controls[i].Controls.Count; j++)
                    {
                        if (tbgParam.Controls[i].Controls[j] is ComboBox)
                        {
                            var cmb = (ComboBox)tbgParam.Controls[i].Controls[j];
                            foreach (var item in model.ParamList)
                            {
                                if (item.Name == cmb.Name)
                                {
                                    // A stored value at or past the combo's item count is skipped,
                                    // so the combo keeps its current choice instead of throwing.
                                    if (((readmsg[item.ByteAdr + 4] >> item.BitAdr) & ConvertHelp.bitcount(item.BitLength)) >= cmb.Items.Count)
                                    {
                                        break;
                                    }
                                    // The repeater's change handler is removed so setting the
                                    // index here does not rebuild "dw" on its own. The rebuild is
                                    // done below once the new value is selected.
                                    if (cmb.Name == "repeat")
                                    {
                                        cmb.SelectedIndexChanged -= Cmb_SelectedIndexChanged;//先行取消changeevent
                                    }
                                    if (item.ByteLength == 1)
                                    {
                                        // A one-byte setting uses the whole byte as the index.
                                        // Only wider settings are masked by BitAdr and BitLength.
                                        cmb.SelectedIndex = readmsg[item.ByteAdr + 4];
                                    }
                                    else
                                    {
                                        cmb.SelectedIndex = ((readmsg[item.ByteAdr + 4] >> item.BitAdr) & ConvertHelp.bitcount(item.BitLength));
                                    }
                                    if (cmb.Name == "repeat")
                                    {
                                        foreach (Control radio in gbRadio.Controls)
                                        {
                                            if (radio is ComboBox)
                                            {
                                                var cmbradio = (ComboBox)radio;
                                                if (cmbradio.Name == "dw")
                                                {
                                                    int index = cmbradio.SelectedIndex;
                                                    cmbradio.Items.Clear();
                                                    if (cmb.SelectedIndex == 0)
                                                    {
                                                        for (int n = 0; n < 99; n++)
                                                        {
                                                            cmbradio.Items.Add((n + 1).ToString());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int n = 0; n < 107; n++)
                                                        {
                                                            cmbradio.Items.Add(getshowch(n));
                                                        }
                                                    }
                                                    // The "dw" selection is kept by index across the
                                                    // rebuild, or is the last entry where the list is
                                                    // shorter. Index 0 is "1" in both lists.
                                                    cmbradio.SelectedIndex = Math.Min(index, cmbradio.Items.Count - 1);
                                                }
                                            }
                                        }
                                        cmb.SelectedIndexChanged += Cmb_SelectedIndexChanged;//开启couseevent
                                    }
                                    break;
                                }
                            }
                        }

                        else if (tbgParam.Controls[i].Controls[j] is CheckBox)
                        {
                            var chk = (CheckBox)tbgParam.Controls[i].Controls[j];
                            foreach (var item in model.ParamList)
                            {
                                if (item.Name == chk.Name)
                                {
                                    // A checkbox is ticked only when the masked value is exactly
                                    // 1.
                                    chk.Checked = ((readmsg[item.ByteAdr + 4] >> item.BitAdr) & ConvertHelp.bitcount(item.BitLength)) == 1;
                                    break;
                                }
                            }
                        }
                        else if (tbgParam.Controls[i].Controls[j] is TextBox)
                        {
                            var txt = (TextBox)tbgParam.Controls[i].Controls[j];
                            foreach (var item in model.ParamList)
                            {
                                if (item.Name == txt.Name)
                                {
                                    // Text settings show the decimal value of each byte joined
                                    // together: bytes 1 and 2 give "12", bytes 0 and 10 give
                                    // "010".
                                    txt.Text = "";
                                    for (int byteindex = 0; byteindex < item.ByteLength; byteindex++)
                                    {
                                        txt.Text += Convert.ToInt32(readmsg[item.ByteAdr + byteindex + 4]);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The exit sequence is sent without waiting for a reply.
            port.sendbyte(model.Exitconn);
            return true;
        }
        /// <summary>
        /// Builds and sends the settings page from the setting controls, the reverse of
        /// readParamAsync. Combo indexes and checkbox bits are ORed into their bytes at BitAdr. The
        /// device must answer with model.Response, after which the exit sequence is sent.
        /// </summary>
        async Task<bool> writeParamAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(model.Timeouttime);
            //写其他设置
            //0xe0开始写
            byte[] writemsg = new byte[model.Pagesize + 4];
            for (int i = 0; i < model.Pagesize; i++)
            {
                writemsg[i] = 0;
            }
            writemsg[0] = model.Writehead;
            writemsg[3] = model.Pagesize;
            writemsg[1] = ParamClass.paramAdr[0];
            writemsg[2] = ParamClass.paramAdr[1];
            for (int i = 0; i < tbgParam.Controls.Count; i++)
            {
                if (tbgParam.Controls[i] is GroupBox)
                {
                    for (int j = 0; j < tbgParam.Controls[i].Controls.Count; j++)
                    {
                        if (tbgParam.Controls[i].Controls[j] is ComboBox)
                        {
                            var cmb = (ComboBox)tbgParam.Controls[i].Controls[j];
                            foreach (var item in model.ParamList)
                            {
                                if (item.Name == cmb.Name)
                                {
                                    // The combo's index is the stored value: repeater "Enabled",
                                    // index 1, at BitAdr 0 sets byte ByteAdr + 4 to 1.
                                    writemsg[item.ByteAdr + 4] |= (byte)(cmb.SelectedIndex << item.BitAdr);
                                    break;
                                }
                            }
                        }
                        else if (tbgParam.Controls[i].Controls[j] is CheckBox)
                        {
                            var chk = (CheckBox)tbgParam.Controls[i].Controls[j];
                            foreach (var item in model.ParamList)
                            {
                                if (item.Name == chk.Name)
                                {
                                    if (chk.Checked)
                                    {
                                        writemsg[item.ByteAdr + 4] |= (byte)(1 << item.BitAdr);
                                    }
                                    break;
                                }
                            }
                        }
                        else if (tbgParam.Controls[i].Controls[j] is TextBox)
                        {
                            var txt = (TextBox)tbgParam.Controls[i].Controls[j];
                            foreach (var item in model.ParamList)
                            {
                                if (item.Name == txt.Name)
                                {
                                    // A text setting is written as four decimal digits, most
                                    // significant first, at ByteAdr + 4 to + 7: 1234 gives 1, 2,
                                    // 3, 4. Only the last four digits are kept, and non-numeric
                                    // text throws in Convert.ToInt32.
                                    int value = Convert.ToInt32(txt.Text);
                                    writemsg[item.ByteAdr + 7] = Convert.ToByte(value % 10);
                                    writemsg[item.ByteAdr + 6] = Convert.ToByte(value / 10 % 10);
                                    writemsg[item.ByteAdr + 5] = Convert.ToByte(value / 100 % 10);
                                    writemsg[item.ByteAdr + 4] = Convert.ToByte(value / 1000 % 10);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(model.Timeouttime);
            baseBar.Value = 98;
            if (!await port.sendReceiveByte(writemsg, model.Response, tokenSource.Token))
            {
                return false;
            }


            port.sendbyte(model.Exitconn);
            return true;
        }
        /// <summary>
        /// Runs the handshake, channel read and settings read in order. The first false stops the
        /// chain and is returned. Only full success sets the progress bar to 100.
        /// </summary>
        private async Task<bool> readAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();

            if (await handShakeAsync())
            {

                if (await readChannelAsync())
                {

                    if (await readParamAsync())
                    {
                        tokenSource = new CancellationTokenSource();
                        tokenSource.CancelAfter(model.Timeouttime);
                        baseBar.Value = 100;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same chain as readAsync with the write steps; the last progress value shown on success
        /// is the 98 from writeParamAsync.
        /// </summary>
        private async Task<bool> writeAsync()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            if (await handShakeAsync())
            {
                if (await writeChannelAsync())
                {
                    if (await writeParamAsync())
                    {
                        tokenSource.CancelAfter(model.Timeouttime);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 文件操作及打印
        /// <summary>
        /// Loads the text of a .dat file. Field 1 after splitting on '~' is the channel table;
        /// field 2 holds the setting values separated by '$'. The table replaces chdt outright, so
        /// the caller must attach the change handlers to the new instance.
        /// </summary>
        private void ShowDat(string str)
        {
            string[] strList = str.Split('~');
            chdt = ConvertHelp.StringToDataTable(strList[1]);

            for (int i = 0; i < chdt.Rows.Count; i++)
            {
                for (int j = 0; j < chdt.Columns.Count; j++)
                {
                    // Empty strings become DBNull, so loaded rows test as empty the same way as
                    // rows cleared in the grid.
                    if (chdt.Rows[i][j].ToString() == "")
                    {
                        chdt.Rows[i][j] = null;
                    }
                }
            }
            // Rebinding needs the loaded table to use the same column names as the grid's
            // DataPropertyName values.
            dgvChannel.DataSource = chdt;
            dgvChannel.Update();
            //显示到界面
            string[] modelValueList = strList[2].Split('$');
            int modelValueIndex = 0;
            for (int i = 0; i < model.ParamList.Count; i++)
            {
                foreach (Control ctltab in tbgParam.Controls)
                {
                    foreach (Control ctl in ctltab.Controls)
                    {
                        if (ctl.Name == model.ParamList[i].Name)
                        {
                            if (ctl is ComboBox)
                            {
                                var cmb = (ComboBox)ctl;
                                // A saved combo index goes back in as SelectedIndex: −1 clears the
                                // selection and a non-number throws.
                                cmb.SelectedIndex = Convert.ToInt32(modelValueList[modelValueIndex]);
                            }
                            else if (ctl is CheckBox)
                            {
                                var chk = (CheckBox)ctl;
                                chk.Checked = (modelValueList[modelValueIndex].ToLower() == "true");
                            }
                            else if (ctl is TextBox)
                            {
                                var txt = (TextBox)ctl;
                                txt.Text = modelValueList[modelValueIndex];
                            }
                            modelValueIndex++;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds the saved text: the tag "Walkieinte", then the table text, then one value per
        /// setting control, each followed by '$'. Combos save their SelectedIndex, checkboxes
        /// bool.ToString() ("True"/"False", which ShowDat compares in lower case) and text boxes
        /// their trimmed text.
        /// </summary>
        private string GetSaveDat()
        {
            string str = "";
            str += "Walkieinte~";
            str += ConvertHelp.DataTableToString(chdt);
            str += "~";
            for (int i = 0; i < model.ParamList.Count; i++)
            {
                foreach (Control ctltab in tbgParam.Controls)
                {
                    foreach (Control ctl in ctltab.Controls)
                    {
                        if (ctl.Name == model.ParamList[i].Name)
                        {
                            if (ctl is ComboBox)
                            {
                                var cmb = (ComboBox)ctl;
                                str += cmb.SelectedIndex.ToString();
                            }
                            else if (ctl is CheckBox)
                            {
                                var chk = (CheckBox)ctl;
                                str += chk.Checked.ToString();
                            }
                            else if (ctl is TextBox)
                            {
                                var txt = (TextBox)ctl;
                                str += txt.Text.Trim();
                            }
                            str += "$";
                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Lets the user pick a .dat file and shows it only if its first '~' field is the tag
        /// GetSaveDat writes. path changes only when the file is accepted.
        /// </summary>
        private void OpenData()
        {
            string str = "";
            OpenFileDialog open = new OpenFileDialog();
            open.Title = "Open";
            open.Filter = "Dat|*.dat";
            if (open.ShowDialog() == DialogResult.OK)
            {
                str = ConvertHelp.Deserialize(open.FileName);
                if (str.Split('~')[0] == "Walkieinte")
                {
                    ShowDat(str);
                    path = open.FileName;
                }
                else
                {
                    MessageBox.Show("Read Fail,Please Select the correct file");
                }
            }
        }

        /// <summary>
        /// Writes GetSaveDat's text to the chosen file. path is updated only when
        /// ConvertHelp.WriteDat reports success.
        /// </summary>
        private void SaveData()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.AddExtension = true;
            save.Title = "Save As";
            save.Filter = "Dat|*.dat";
            if (save.ShowDialog() == DialogResult.OK)
            {
                if (ConvertHelp.WriteDat(save.FileName, GetSaveDat()))
                {
                    path = save.FileName;
                    MessageBox.Show("Save Success !");
                }
                else
                {
                    MessageBox.Show("Save Filed !");
                }
            }
        }

        /// <summary>
        /// Opens a print preview of the channel grid, with columns scaled to the page and no page
        /// numbers.
        /// </summary>
        private void PrintData()
        {
            var printer = new DGVPrinter();
            printer.Title = "MXT";
            printer.PageNumbers = false;
            printer.PageNumberInHeader = false;
            printer.PorportionalColumns = true;
            printer.HeaderCellAlignment = StringAlignment.Center;
            printer.PrintPreviewDataGridView(this.dgvChannel);
        }
        #endregion
        private void dgvChannel_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Filters typing in the channel-name editor: letters, digits, space and Backspace pass,
        /// with lower-case letters replaced by upper-case ('a' becomes 'A'). Enter passes, and
        /// every other key is dropped.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                var textbox = (TextBox)sender;
                if ((e.KeyChar >= 'a' && e.KeyChar <= 'z') ||
                    (e.KeyChar >= 'A' && e.KeyChar <= 'Z') ||
                    (e.KeyChar >= '0' && e.KeyChar <= '9') ||
                    e.KeyChar == (char)Keys.Back ||
                    e.KeyChar == ' ')
                {
                    if (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                    {
                        e.KeyChar = char.ToUpper(e.KeyChar);
                    }
                    return;
                }
                else
                {
                    if (e.KeyChar == (char)Keys.Enter)
                    {
                        return;
                    }
                    e.Handled = true;
                }
            }
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After any cell edit, the row's transmit frequency is derived from its receive frequency.
        /// With repeat "Yes" it is 5 MHz higher: "462.5500" gives "467.5500". With "No" it equals
        /// the receive frequency, or is empty above 465. A DBNull repeater value matches neither
        /// branch.
        /// </summary>
        private void dgvChannel_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvChannel.Rows[e.RowIndex].Cells["repeat"].Value.ToString() == "Yes")
            {
                dgvChannel.Rows[e.RowIndex].Cells["txfreq"].Value = (Convert.ToDouble(dgvChannel.Rows[e.RowIndex].Cells["rxfreq"].Value) + 5).ToString("#0.0000");
            }
            else if (dgvChannel.Rows[e.RowIndex].Cells["repeat"].Value.ToString() == "No")
            {
                if (Convert.ToDouble(dgvChannel.Rows[e.RowIndex].Cells["rxfreq"].Value) > 465)
                {
                    dgvChannel.Rows[e.RowIndex].Cells["txfreq"].Value = "";
                }
                else
                {
                    dgvChannel.Rows[e.RowIndex].Cells["txfreq"].Value = Convert.ToDouble(dgvChannel.Rows[e.RowIndex].Cells["rxfreq"].Value).ToString("#0.0000");
                }
            }
        }

        /// <summary>
        /// Prepares the grid's editing control before a cell edits. Handlers are removed before
        /// adding them because the grid reuses editing controls between cells, so each KeyPress
        /// filter is attached at most once.
        /// </summary>
        private void dgvChannel_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Column 1 gets the 8-character, upper-case name filter.
            if (dgvChannel.CurrentCell.ColumnIndex == 1)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.MaxLength = 8;
                EditingControl.KeyPress -= txtName_KeyPress;
                EditingControl.KeyPress += txtName_KeyPress;
            }
            // The rx frequency can be typed as well as picked, through cmbRxFreq_KeyPress. The
            // other drop-downs share this editing control and stay pick-only.
            if (e.Control is ComboBox)
            {
                var cmb = (ComboBox)e.Control;
                bool isRxFreq = dgvChannel.CurrentCell.OwningColumn.Name == "rxfreq";
                cmb.DropDownStyle = isRxFreq ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                cmb.KeyPress -= cmbRxFreq_KeyPress;
                if (isRxFreq) cmb.KeyPress += cmbRxFreq_KeyPress;
            }
        }

        private void dgvChannel_Leave(object sender, EventArgs e)
        {
            // Leaving the grid removes the highlight, so no row looks selected while another
            // control has focus.
            dgvChannel.ClearSelection();
        }
    }
}
