// Stand-in for the radio (a device): speaks the radio's side of the protocol in Model and
// MainForm on its standard input and output, which socat joins to a pseudo-terminal:
//   socat PTY,link=<port path>,raw,echo=0 EXEC:"mono RadioStandIn.exe <memory file> <port path>"
// It keeps the radio's 64 KiB memory in the memory file (all zero when the file is missing),
// and registers the port path under HKLM\Hardware\DeviceMap\SerialComm while it runs, where a
// Windows serial driver lists its ports.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace RadioStandIn
{
    public static class Program
    {
        const string SerialComm = "Hardware\\DeviceMap\\SerialComm";
        static readonly byte[] Handshake1 = Encoding.ASCII.GetBytes("\u0002PROGRAM");
        static readonly byte[] Ident = { 0x53, 0x4D, 0x50, 0x35, 0x35, 0x38, 0xFF, 0xFF };

        static Stream input;
        static Stream output;

        public static void Main(string[] args)
        {
            string memoryFile = args[0];
            string portPath = args[1];
            byte[] memory = File.Exists(memoryFile) ? File.ReadAllBytes(memoryFile) : new byte[0];
            Array.Resize(ref memory, 65536);
            input = Console.OpenStandardInput();
            output = Console.OpenStandardOutput();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
            {
                key.SetValue(portPath, portPath);
            }
            try
            {
                Serve(memory, memoryFile);
            }
            catch (EndOfStreamException)
            {
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
                {
                    key.DeleteValue(portPath, false);
                }
            }
        }

        /// <summary>
        /// Answers the three handshakes, then reads and writes memory pages until the exit byte;
        /// a byte out of turn starts over from the first handshake.
        /// </summary>
        static void Serve(byte[] memory, string memoryFile)
        {
            int step = 0;
            while (true)
            {
                byte b = ReadByte();
                if (step == 1 && b == 0x02)
                {
                    Send(Ident);
                    step = 2;
                }
                else if (step == 2 && b == 0x06)
                {
                    Send(0x06);
                    step = 3;
                }
                else if (step == 3 && (b == 0x52 || b == 0x57))
                {
                    byte[] head = { 0x57, ReadByte(), ReadByte(), ReadByte() };
                    int address = head[1] * 256 + head[2];
                    int length = Math.Min(head[3], memory.Length - address);
                    if (b == 0x52)
                    {
                        Send(head.Concat(memory.Skip(address).Take(length)).ToArray());
                    }
                    else
                    {
                        for (int i = 0; i < head[3]; i++)
                        {
                            byte value = ReadByte();
                            if (i < length) memory[address + i] = value;
                        }
                        File.WriteAllBytes(memoryFile, memory);
                        Send(0x06);
                    }
                }
                else if (b == 0x02 && Handshake1.Skip(1).All(expected => ReadByte() == expected))
                {
                    Send(0x06);
                    step = 1;
                }
                else
                {
                    // The exit byte 0x62, or anything unexpected.
                    step = 0;
                }
            }
        }

        static byte ReadByte()
        {
            int b = input.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            return (byte)b;
        }

        static void Send(params byte[] bytes)
        {
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
    }
}
