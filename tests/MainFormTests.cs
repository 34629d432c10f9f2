/*
 * Drives one MainForm per test through FormHelper. The tests call its private handlers and write
 * straight into its channel table, then check the grid, the settings boxes and the texts of the
 * dialogs it opens. FormHelper's timer closes those dialogs, so message boxes and the print
 * preview never wait for a user. MainForm.port is static and outlives each form, which is why the
 * assembly-level CollectionBehavior in FormHelper keeps tests from running side by side.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using wfintegrationFramework.Helper;
using Xunit;

namespace wfintegrationFramework.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a freshly shown
        /// form with the default channels.
        /// </summary>
        private readonly FormHelper app = new FormHelper();

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void StartShowsTheDefaultChannelsAndSettings()
        {
            Assert.StartsWith(app.Get<string>("modelstring"), app.Form.Text);
            // The 107 rows hold more than the 99 numbered channels: rows 15 and 29 are RPTR 15 and
            // RPTR 22, so channel 16 sits at row 16, channel 23 at row 30, and channel 99 at the
            // last row, 106.
            Assert.Equal(107, app.Grid.Rows.Count);
            var labels = app.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ch"].Value.ToString()).ToList();
            Assert.Equal(new[] { "1", "15", "RPTR 15", "16", "RPTR 22", "23", "99" },
                new[] { labels[0], labels[14], labels[15], labels[16], labels[29], labels[30], labels[106] });
            Assert.Equal("462.5625", app.Table.Rows[0]["rxfreq"]);
            // Row 15 is RPTR 15; its 467.5500 is the same transmit frequency
            // ChannelEditsFollowTheRules expects once repeat is turned on for 462.5500.
            Assert.Equal("467.5500", app.Table.Rows[15]["txfreq"]);
            string[] names = { "voxlevel", "rogerbeep", "calltone", "backlight", "backlightcolor", "repeat", "dw", "sq", "beep", "micgain" };
            string[] defaults = { "Off", "On", "1", "3", "7", "Disabled", "1", "4", "On", "1" };
            // Names and defaults are matched by position, names[i] with defaults[i], so a new
            // setting needs an entry in both arrays.
            Assert.Equal(defaults, names.Select(n => app.Setting(n).Text).ToArray());
        }

        [Fact]
        public void NewBringsBackTheDefaults()
        {
            app.Table.Rows[40]["ch_name"] = "HOME";
            app.Setting("sq").SelectedIndex = 9;
            // New must undo both a channel edit and a settings change; afterwards the title ends
            // with modelstring plus .dat.
            app.Click("btnNew_Click");
            Assert.Equal("", app.Table.Rows[40]["ch_name"]);
            Assert.Equal("4", app.Setting("sq").Text);
            Assert.EndsWith(app.Get<string>("modelstring") + ".dat", app.Form.Text);
        }

        [Fact]
        public void SavedFileOpensToTheSameTableAndSettings()
        {
            string file = Path.GetTempFileName();
            app.Table.Rows[40]["ch_name"] = "HOME";
            app.Setting("sq").SelectedIndex = 9;
            // The expected text is taken from the edited table before saving, so the round trip is
            // compared with the edits and not with the defaults.
            string before = ConvertHelp.DataTableToString(app.Table);
            Assert.True(ConvertHelp.WriteDat(file, (string)app.Call("GetSaveDat")));

            app.Grid.CurrentCell = app.Grid.Rows[1].Cells[1];
            // An edit is left open on row 1 while New runs, and the loaded table must still match
            // the saved one exactly.
            app.Grid.BeginEdit(true);
            app.Click("btnNew_Click");
            string str = ConvertHelp.Deserialize(file);
            // The first '~'-separated part of the saved text is the header Walkieinte.
            Assert.Equal("Walkieinte", str.Split('~')[0]);
            app.Call("ShowDat", str);
            Assert.Equal(before, ConvertHelp.DataTableToString(app.Table));
            Assert.Equal("HOME", app.Grid.Rows[40].Cells["ch_name"].Value);
            Assert.Equal("9", app.Setting("sq").Text);

            // Plain text that merely starts like a saved file is no BinaryFormatter stream, so
            // Deserialize fails inside and returns "". A path that runs through an existing file
            // as if it were a folder can't be created, so WriteDat gives false.
            File.WriteAllText(file, "Walkieinte~not a saved file");
            Assert.Equal("", ConvertHelp.Deserialize(file));
            Assert.False(ConvertHelp.WriteDat(Path.Combine(file, "no", "such.dat"), "x"));
            File.Delete(file);
        }

        [Fact]
        public void PrintPreviewPrintsEveryRow()
        {
            // The timer closes the modal preview, which lets PrintData return; the dialog is then
            // picked out of the closed forms.
            var preview = app.CloseDialogs(() => app.Call("PrintData")).OfType<PrintPreviewDialog>().First();
            PrintDocument document = preview.Document;
            // Pages renders the document in memory with PreviewPrintController, needing no
            // printer, and counts the pages. Each Print starts again at the first row, because the
            // printer's BeginPrint handler resets its row and page counters.
            int Pages()
            {
                var controller = new PreviewPrintController();
                document.PrintController = controller;
                document.Print();
                return controller.GetPreviewPageInfo().Length;
            }
            int full = Pages();
            Assert.True(full > 1);
            // Removing from the end keeps the rows still to be removed at their indices. Rows 0 to
            // 10 stay, 11 rows, which must take fewer pages than the full table.
            for (int i = app.Table.Rows.Count - 1; i > 10; i--)
            {
                app.Table.Rows.RemoveAt(i);
            }
            Assert.True(Pages() < full);
        }

        [Fact]
        public void ChannelEditsFollowTheRules()
        {
            app.Grid.CurrentCell = app.Grid.Rows[60].Cells["rxfreq"];
            app.Grid.BeginEdit(true);
            // The frequency cell accepts typed text (DropDown), while the tone cell only takes
            // list items (DropDownList).
            Assert.Equal(ComboBoxStyle.DropDown, ((ComboBox)app.Grid.EditingControl).DropDownStyle);
            app.Grid.CurrentCell = app.Grid.Rows[40].Cells["rxctc"];
            app.Grid.BeginEdit(true);
            Assert.Equal(ComboBoxStyle.DropDownList, ((ComboBox)app.Grid.EditingControl).DropDownStyle);
            // Clearing CurrentCell ends the edit before the table is written directly.
            app.Grid.CurrentCell = null;

            DataRow row = app.Table.Rows[60];
            // focuCol is set before each direct write to name the column being changed, in place
            // of an edit made in the grid.
            app.Set("focuCol", "rxfreq");
            row["rxfreq"] = "462.55";
            // 462.55 comes back padded to four decimals and copied to txfreq, and the row takes
            // its defaults. txfreq then turns read-only, while repeat stays editable.
            Assert.Equal(new object[] { "462.5500", "462.5500", "Off", "High", "Narrow", "No" },
                new[] { "rxfreq", "txfreq", "txctc", "txpower", "band", "repeat" }.Select(c => row[c]).ToArray());
            Assert.False(app.Grid.Rows[60].Cells["repeat"].ReadOnly);
            Assert.True(app.Grid.Rows[60].Cells["txfreq"].ReadOnly);

            app.Set("focuCol", "rxctc");
            row["rxctc"] = "CTCSS 1   67.0 Hz";
            Assert.Equal("CTCSS 1   67.0 Hz", row["txctc"]);

            app.Set("focuCol", "repeat");
            row["repeat"] = "Yes";
            // Turning repeat on takes effect at CellEndEdit for row 60 and moves txfreq 5 MHz
            // above the receive frequency: 462.5500 + 5 = 467.5500.
            app.Call("dgvChannel_CellEndEdit", app.Grid, new DataGridViewCellEventArgs(2, 60));
            Assert.Equal("467.5500", row["txfreq"]);

            app.Set("focuCol", "rxfreq");
            // Delete clears both frequencies and locks the row's rxctc cell.
            row["rxfreq"] = "Delete";
            Assert.Equal("", row["rxfreq"].ToString());
            Assert.Equal("", row["txfreq"].ToString());
            Assert.True(app.Grid.Rows[60].Cells["rxctc"].ReadOnly);

            // An out-of-range 480 shows Freq Out Range! and is stored as 400.0000. Text that is
            // not a number shows Freq Error! and leaves the cell empty.
            var boxes = app.CloseDialogs(() => row["rxfreq"] = "480");
            Assert.Equal("400.0000", row["rxfreq"]);
            Assert.Contains("Freq Out Range!", FormHelper.Messages(boxes));
            Assert.Contains("Freq Error!", FormHelper.Messages(app.CloseDialogs(() => row["rxfreq"] = "abc")));
            Assert.Equal("", row["rxfreq"].ToString());

            var name = new TextBox();
            var lower = new KeyPressEventArgs('a');
            var dash = new KeyPressEventArgs('-');
            // The name key filter upper-cases letters in place and lets them through, but marks
            // '-' handled so it is never typed.
            app.Call("txtName_KeyPress", name, lower);
            app.Call("txtName_KeyPress", name, dash);
            Assert.Equal('A', lower.KeyChar);
            Assert.False(lower.Handled);
            Assert.True(dash.Handled);
        }

        [Fact]
        public void RepeaterSwitchesTheDualWatchList()
        {
            app.Setting("repeat").SelectedIndex = 1;
            // With repeat on, the dual-watch list has the grid's 107 labels, with RPTR 15 at index
            // 15.
            Assert.Equal(107, app.Setting("dw").Items.Count);
            Assert.Equal("RPTR 15", app.Setting("dw").Items[15]);
            app.Setting("dw").SelectedIndex = 100;
            app.Setting("repeat").SelectedIndex = 0;
            Assert.Equal(99, app.Setting("dw").Items.Count);
            Assert.Equal("16", app.Setting("dw").Items[15]);
            // Back to the 99 numbered channels, the selection made at index 100 ends on 99, the
            // last item of the shorter list.
            Assert.Equal("99", app.Setting("dw").Text);
        }

        [Fact]
        public void WriteToAPortThatWontOpenStopsThere()
        {
            // A path that does not exist under the temp folder cannot be opened as a port.
            MainForm.port.ComName = Path.Combine(Path.GetTempPath(), "no-such-port");
            var boxes = app.CloseDialogs(() => app.Click("btnWrite_Click"));
            Assert.Contains("Com Open Fail !", FormHelper.Messages(boxes));
            // A failed open must give the write button back.
            Assert.True(app.Get<Button>("btnWrite").Enabled);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            // Close on a modeless form disposes it.
            app.Click("exitToolStripMenuItem_Click");
            Assert.True(app.Form.IsDisposed);
        }
    }
}
