/*
 * Runs MainForm's transfers against a process behind a socat pseudo-terminal: either
 * RadioStandIn.exe, which keeps the radio memory in a file, or a plain command that stays silent
 * or echoes. Each test gets its own temp folder and socat process, and Dispose kills the process
 * and deletes the folder. Run opens the static MainForm.port with the form's model, blocks on a
 * private async transfer and then closes the port, so each test sees the transfer's true or false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using wfintegrationFramework.Class;
using Xunit;

namespace wfintegrationFramework.Tests
{
    /// <summary>
    /// Runs against the radio's stand-in, joined by socat to a pseudo-terminal; the process needs
    /// the serial-line stand-in preloaded, as .ci/run does.
    /// </summary>
    public class RadioTests : IDisposable
    {
        /// <summary>
        /// A fresh random folder per test instance keeps each test's port link and memory file
        /// apart.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private Process socat;

        private string StartSocat(string exec)
        {
            string port = Path.Combine(dir, "ttyRadio");
            // socat links the new pseudo-terminal at port and joins it to the command's standard
            // input and output. The command sits inside double quotes, so it must contain none
            // itself.
            socat = Process.Start("socat", "PTY,link=" + port + ",raw,echo=0 EXEC:\"" + exec + "\"");
            for (int i = 0; i < 100 && !File.Exists(port); i++) Thread.Sleep(100);
            // First it waits up to 10 s (100 polls of 100 ms) for the link, then 1.5 s more for
            // the command to start, since the first test looks the port up at once.
            Thread.Sleep(1500);
            return port;
        }

        public void Dispose()
        {
            // Killed, socat closes the stand-in's input, and the stand-in removes its port.
            socat.Kill();
            socat.WaitForExit();
            // The pause gives the radio program time to finish before the folder holding its
            // memory file is deleted.
            Thread.Sleep(1000);
            Directory.Delete(dir, true);
        }

        private static bool Run(FormHelper app, string transfer)
        {
            MainForm.port.openPort(app.Get<Model>("model"));
            // GetAwaiter().GetResult() blocks on the transfer and rethrows a failure as itself,
            // not wrapped in an AggregateException.
            bool done = ((Task<bool>)app.Call(transfer)).GetAwaiter().GetResult();
            MainForm.port.closePort();
            return done;
        }

        [Fact]
        public void WrittenChannelsAndSettingsReadBackFromTheRadio()
        {
            string memory = Path.Combine(dir, "radio.mem");
            // Channel 1 on 462.5625 with power level 3, which the power list does not have.
            var stored = new byte[65536];
            new byte[] { 0x1B, 0x92, 0x24, 0xC4 }.CopyTo(stored, 8);
            stored[20] = 0x06;
            // The memory file must be in place before socat starts, since the radio program reads
            // it only once, at start-up.
            File.WriteAllBytes(memory, stored);
            string port = StartSocat("mono " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadioStandIn.exe") + " " + memory + " " + Path.Combine(dir, "ttyRadio"));
            // The radio program lists its port under SerialComm while it runs, which is where
            // GetCom must find it.
            Assert.Contains(port, PortCommunication.GetCom());
            using (var app = new FormHelper())
            {
                var cmbCom = app.Get<ToolStripDropDownButton>("cmbCom");
                // MouseEnter fills the COM drop-down; clicking the item with the port's text is
                // what sets ComName.
                app.Call("cmbCom_MouseEnter", cmbCom, EventArgs.Empty);
                var item = cmbCom.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == port);
                app.Call("cmbCom_DropDownItemClicked", cmbCom, new ToolStripItemClickedEventArgs(item));
                Assert.Equal(port, MainForm.port.ComName);

                // A read through the button ends with Com Open Fail ! here and puts the button and
                // progress bar back. The transfers below go through Run, which opens the port
                // first.
                Assert.Contains("Com Open Fail !", string.Join(" ", FormHelper.Messages(app.CloseDialogs(() => app.Click("btnRead_Click")))));
                Assert.True(app.Get<Button>("btnRead").Enabled);
                Assert.Equal(0, app.Get<ToolStripProgressBar>("baseBar").Value);

                var row = app.Table.Rows[60];
                row["ch_name"] = "HOME";
                row["rxfreq"] = "462.6000";
                row["rxctc"] = "DCS 1   023";
                row["txpower"] = "High";
                app.Setting("sq").SelectedIndex = 9;
                Assert.True(Run(app, "writeAsync"));

                byte[] written = File.ReadAllBytes(memory);
                // The bytes stored for channel 1 before the test come back unchanged, because row
                // 0 was never edited.
                Assert.Equal(new byte[] { 0x1B, 0x92, 0x24, 0xC4 }, written.Skip(8).Take(4));
                // The sq box's index 9 is written as the value 9 at 0xE000 + 7.
                Assert.Equal(9, written[0xE000 + 7]);

                // A name from a file that no radio byte can hold stops the write with a message.
                row["ch_name"] = "\u03A9MEGA";
                Assert.Contains("Com Open Fail !", string.Join(" ", FormHelper.Messages(app.CloseDialogs(() => app.Click("btnWrite_Click")))));
                Assert.True(app.Get<Button>("btnWrite").Enabled);

                app.Click("btnNew_Click");
                app.Setting("repeat").SelectedIndex = 1;
                app.Setting("dw").SelectedIndex = 100;
                // After New the grid holds the defaults again, so only the read can bring back row
                // 60's edits and sq 9. Row 0's 462.5625 comes from the memory file, and its
                // unlisted power level does not stop the read.
                Assert.True(Run(app, "readAsync"));
                Assert.Equal(new object[] { "HOME", "462.6000", "DCS 1   023", "High" },
                    new[] { "ch_name", "rxfreq", "rxctc", "txpower" }.Select(c => app.Table.Rows[60][c]).ToArray());
                Assert.Equal("9", app.Setting("sq").Text);
                Assert.Equal("462.5625", app.Table.Rows[0]["rxfreq"]);
            }
        }

        [Fact]
        public void ReadFromASilentPortTimesOut()
        {
            // sleep 60 keeps the terminal open but never answers, so the read can only end by
            // timing out, after at least the model's Timeouttime.
            string port = StartSocat("sleep 60");
            using (var app = new FormHelper())
            {
                MainForm.port.ComName = port;
                var clock = Stopwatch.StartNew();
                Assert.False(Run(app, "readAsync"));
                Assert.True(clock.ElapsedMilliseconds >= app.Get<Model>("model").Timeouttime);
            }
        }

        [Fact]
        public async Task AWrongAnswerFailsAtOnce()
        {
            // cat sends every byte back, so each command is answered with itself.
            MainForm.port.ComName = StartSocat("cat");
            using (var app = new FormHelper())
            {
                var model = app.Get<Model>("model");
                MainForm.port.openPort(model);
                // A second openPort on an already open port must not throw, or the test fails
                // here.
                MainForm.port.openPort(model);
                var clock = Stopwatch.StartNew();
                // The token cancels after Timeouttime, but both exchanges must come back false
                // well before it. So a wrong answer is rejected as it arrives, not by waiting out
                // the time.
                var token = new CancellationTokenSource(model.Timeouttime).Token;
                // The echoed handshake is not Firstconnre, and the echoed Writehead byte is not
                // Response.
                Assert.False(await MainForm.port.sendReceiveByte(model.Firstconn, model.Firstconnre, token));
                Assert.False(await MainForm.port.sendReceiveByte(new byte[] { model.Writehead }, model.Response, token));
                Assert.True(clock.ElapsedMilliseconds < model.Timeouttime);
                MainForm.port.closePort();
            }
        }
    }
}
