/*
 * Runs a request and reply exchange over one serial port. openPort sets up the shared static port
 * and hooks serialPort_DataReceived, which appends incoming bytes to receive_buf and counts them
 * in reive_count. sendReceiveByte and ReciveMsg reset that count, send, then poll it until enough
 * bytes have arrived before comparing or copying them. When issingle is set, the first
 * send.Count() received bytes are skipped and the reply is read after them. Set ComName, then call
 * openPort before any send and closePort at the end; GetCom lists port names from the Windows
 * registry.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Linq;

namespace wfintegrationFramework.Class
{
    /// <summary>
    /// The port and the Mono timer are static, so every instance shares one port; received bytes go
    /// into the buffer of whichever instance's handler is subscribed.
    /// </summary>
    public class PortCommunication
    {
        /// <summary>
        /// Set from mode.linesingle in openPort: 0 gives false, any other value gives true.
        /// </summary>
        private bool issingle = true;

        /// <summary>
        /// Holds at most 256 bytes per exchange; the handler stores nothing past the end.
        /// </summary>
        private byte[] receive_buf = new byte[256];
        /// <summary>
        /// Volatile because the receive handler's thread writes it while the sending methods poll
        /// it from another thread.
        /// </summary>
        private volatile int reive_count = 0;
        //声明串口对象
        private static SerialPort sp;
        // Mono's SerialPort never raises DataReceived, so there this timer calls the handler.
        private static System.Threading.Timer monoReceiveTimer;

        //com号
        private string comName;
        /// <summary>
        /// Read only by openPort, which uses it when it creates the port or when the port is
        /// closed.
        /// </summary>
        public string ComName
        {
            get { return comName; }
            set { comName = value; }
        }

        //接收事件
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // On Mono this is called from the timer with null event args, which the handler does
            // not use; zero pending bytes returns at once.
            int len = sp.BytesToRead;
            if (len <= 0)
                return;
            byte[] buf = new byte[len];
            int read = sp.Read(buf, 0, len);
            // Bytes read past the 256th are taken from the port but dropped, so reive_count never
            // exceeds 256.
            for (int i = 0; i < read && reive_count < receive_buf.Length; ++i)
            {
                receive_buf[reive_count] = buf[i];
                reive_count++;
            }
        }

        //开启串口
        public void openPort(Model mode)
        {
            //判断是否为新串口
            if (sp == null)
            {
                // Created once and reused; later calls only rename a closed port.
                sp = new SerialPort(comName);
            }
            else if (sp.IsOpen == false)
            {
                sp.PortName = comName;
            }
            // The name, settings and the handler are applied only when the port is closed; an
            // open port keeps its earlier name and settings.
            if (sp.IsOpen == false)
            {
                //设置串口参数
                sp.BaudRate = mode.raudrate;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;
                sp.DataBits = 8;
                sp.Handshake = Handshake.None;
                // Subscribed on each open; closePort unsubscribes only while the port is open.
                sp.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                sp.ReadTimeout = 288; //接收超时时间设置;
                sp.WriteTimeout = 200;
                issingle = mode.linesingle == 0 ? false : true;
                //打开串口
                sp.Open();
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // First fires after 5 ms, then every 5 ms, polling the port under a lock on
                    // sp.
                    monoReceiveTimer = new System.Threading.Timer(state => { lock (sp) serialPort_DataReceived(sp, null); }, null, 5, 5);
                }
                // Gives the port 100 ms after opening before the caller can send.
                Thread.Sleep(100);
            }
        }

        //关闭串口
        public void closePort()
        {
            if (sp == null)
            {

            }
            else
            {
                // Unsubscribing first stops new bytes from being stored during the one-second wait
                // before Close.
                if (sp.IsOpen) sp.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);
                if (monoReceiveTimer != null) monoReceiveTimer.Dispose();
                Thread.Sleep(1000);
                sp.Close();
            }

        }

        //发送字节数组
        public void sendbyte(byte[] send)
        {
            // Clears only the driver's input buffer; receive_buf and reive_count are reset by the
            // callers before they send.
            sp.DiscardInBuffer();
            sp.Write(send, 0, send.Count());
        }

        public void sendbyte(byte send)
        {
            sp.DiscardInBuffer();
            byte[] send_buf = new byte[1];
            send_buf[0] = send;
            sp.Write(send_buf, 0, 1);
        }

        /// <summary>
        /// Has no await, so it runs synchronously and blocks the caller's thread with Thread.Sleep.
        /// It returns true only when every expected byte matches, and false on a mismatch or
        /// cancellation. For example, with issingle set, 3 sent bytes and 4 expected bytes, it
        /// waits for 7 bytes and compares receive_buf[3..6] with receive[0..3].
        /// </summary>
        public async Task<bool> sendReceiveByte(byte[] send, byte[] receive,CancellationToken cancellationToken)
        {
            bool istrue = true;
            // Reset before sending so that only bytes arriving after this call are counted.
            reive_count = 0;
            sendbyte(send);
            if (issingle)
            {
                //判断是否全部接收到buf中
                while (reive_count < receive.Count() + send.Count())
                {
                    //监视ab线程
                    if(cancellationToken.IsCancellationRequested) return false;
                    Thread.Sleep(5);
                }
            }
            else
            {
                //判断是否全部接收到buf中
                while (reive_count < receive.Count())
                {
                    //监视ab线程
                    if (cancellationToken.IsCancellationRequested) return false;
                    Thread.Sleep(5);
                }
            }
            //获得发送和接受数组
            while (istrue)
            {
                bool isseme = false;
                if (issingle)
                {
                    for (int j = send.Count(); j < send.Count() + receive.Count(); j++)
                    {
                        if (Convert.ToInt32(receive_buf[j]) != Convert.ToInt32(receive[j - send.Count()]))
                        {
                            isseme = true;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < receive.Count(); j++)
                    {
                        if (Convert.ToInt32(receive_buf[j]) != Convert.ToInt32(receive[j]))
                        {
                            isseme = true;
                        }
                    }
                }
                istrue = isseme;
                // The buffer does not change any more, so a reply that differs fails at once.
                if (istrue || cancellationToken.IsCancellationRequested) return false;
            }
            // With issingle set, waits another 20 ms before returning true.
            if (issingle) Thread.Sleep(20);
            return true;
        }

        /// <summary>
        /// Same exchange as the array overload, but it checks one expected byte. With issingle set
        /// and 2 sent bytes, it waits for 3 bytes and compares receive_buf[2].
        /// </summary>
        public async Task<bool> sendReceiveByte(byte[] send, byte receive, CancellationToken cancellationToken)
        {
            bool istrue = true;
            reive_count = 0;
            sendbyte(send);
            if (issingle)
            {
                //判断是否全部接收到buf中
                while (reive_count < send.Count() + 1)
                {
                    //监视ab线程
                    if (cancellationToken.IsCancellationRequested) return false;
                    Thread.Sleep(5);
                }
            }
            else
            {
                //判断是否全部接收到buf中
                while (reive_count < 1)
                {
                    //监视ab线程
                    if (cancellationToken.IsCancellationRequested) return false;
                    Thread.Sleep(5);
                }
            }
            //获得发送和接受数组
            while (istrue)
            {
                bool isseme = false;
                if (issingle)
                {
                    for (int j = send.Count(); j <1 + send.Count(); j++)
                    {
                        if (Convert.ToInt32(receive_buf[j]) != Convert.ToInt32(receive))
                        {
                            isseme = true;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < 1; j++)
                    {
                        if (Convert.ToInt32(receive_buf[j]) != Convert.ToInt32(receive))
                        {
                            isseme = true;
                        }
                    }
                }
                istrue = isseme;
                if (istrue || cancellationToken.IsCancellationRequested) return false;
            }
            if (issingle) Thread.Sleep(20);
            return true;
        }

        /// <summary>
        /// Sends, then returns a copy of relength reply bytes, or null if cancelled while waiting.
        /// It polls every 20 ms and, like sendReceiveByte, blocks the calling thread.
        /// </summary>
        public async Task<byte[]> ReciveMsg(byte[] send,  int relength, CancellationToken cancellationToken)
        {
            reive_count = 0;
            sendbyte(send);
            byte[] redata = new byte[relength];
            if (issingle)
            {
                //判断是否全部接收到buf中
                while (reive_count < send.Count() + relength)
                {
                    //监视ab线程
                    if (cancellationToken.IsCancellationRequested) return null ;
                Thread.Sleep(20);
                }
            }
            else
            {
                //判断是否全部接收到buf中
                while (reive_count < relength)
                {
                    //监视ab线程
                    if (cancellationToken.IsCancellationRequested) return null;
                Thread.Sleep(20);
                }
            }
            //获得发送和接受数组
            if (issingle)
            {
                for (int i = 0; i < relength; i++)
                {
                    // With issingle set, the reply starts right after the send.Count() skipped
                    // bytes; for 2 sent and 5 requested bytes it copies receive_buf[2..6].
                    redata[i] = receive_buf[i + send.Count()];
                }
            }
            else
            {
                for (int i = 0; i < relength; i++)
                {
                    redata[i] = receive_buf[i];
                }
            }
            if (issingle) Thread.Sleep(20);
            return redata;
        }
        //获取接口
        public static string[] GetCom()
        {
            string[] sSubKeys;
            // Each value under this key maps a device name to its port name, which is what the
            // loop collects.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
            if (rk != null)
            {
                string[] sComPort = rk.GetValueNames();//获取串口名称；
                sSubKeys = new string[sComPort.Length];
                for (int i = 0; i < sComPort.Length; i++)
                {
                    sSubKeys[i] = (string)rk.GetValue(sComPort[i]);
                }
                // Closed, so that Mono reads the key anew next time rather than from its cache.
                rk.Close();
            }
            else
            {
                // Without the key, callers get one element rather than an empty array.
                sSubKeys = new string[1];
                sSubKeys[0] = "";
            }
            return sSubKeys;
        }
    }
}
