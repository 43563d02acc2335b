// Stand-in for the InterBus controller board and its driver, written from what AppIoExplorer
// calls. The bus is read at Enable() from the text file named by the environment variable
// IBS_BUS_FILE, one module a line as the 4 bytes of its entry in hex (number high, number low,
// length code, id), e.g. "00 01 C8 02". Each request is answered with its confirmation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using RenbeTo.Common.Ticker;

namespace RenbeTo.DDI
{
    public class IBS_G4_Drv : Ticker
    {
        /// <summary>
        /// ReceiveMessage's return code when no confirmation is waiting.
        /// </summary>
        private const int NoMessage = 155;

        private readonly object _sync = new object();
        private byte[] _confirmation;
        private List<byte[]> _bus = new List<byte[]>();

        public IBS_G4_Drv(string name)
        {
        }

        public string ConnectionDTI { get; set; }

        public string ConnectionMXI { get; set; }

        public bool IB_Sync { get; set; }

        /// <summary>
        /// Reads the bus; where the bus file is missing or unreadable the controller does not
        /// answer, OnDiagnostic is raised and nothing ticks.
        /// </summary>
        public override bool Enable()
        {
            try
            {
                List<byte[]> bus = new List<byte[]>();
                foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("IBS_BUS_FILE")))
                {
                    string[] bytes = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (bytes.Length == 0)
                        continue;
                    if (bytes.Length != 4)
                        throw new FormatException("A module needs 4 bytes: " + line);
                    bus.Add(Array.ConvertAll(bytes, b => byte.Parse(b, NumberStyles.HexNumber)));
                }
                _bus = bus;
            }
            catch (Exception ex)
            {
                RaiseDiagnostic(ex);
                return false;
            }
            lock (_sync)
                _confirmation = null;
            return base.Enable();
        }

        /// <summary>
        /// Prints the request as hex and keeps its confirmation for ReceiveMessage: the request code
        /// with 0x80 set in its first byte, bytes 2 and 3 as sent, result word 0; the configuration
        /// read 0x030B also carries the module count at bytes 14 and 15 and the entries from 16.
        /// </summary>
        public int SendMessage(int dataDest, int dataSize, int dataSource, byte[] data)
        {
            Console.WriteLine(BitConverter.ToString(data, 0, dataSize).Replace("-", " "));

            bool readConfiguration = data[0] == 0x03 && data[1] == 0x0B;
            byte[] confirmation = new byte[readConfiguration ? 16 + 4 * _bus.Count : 6];
            confirmation[0] = (byte)(data[0] | 0x80);
            confirmation[1] = data[1];
            confirmation[2] = data[2];
            confirmation[3] = data[3];
            if (readConfiguration)
            {
                confirmation[14] = (byte)(_bus.Count >> 8);
                confirmation[15] = (byte)_bus.Count;
                for (int i = 0; i < _bus.Count; i++)
                    _bus[i].CopyTo(confirmation, 16 + 4 * i);
            }
            lock (_sync)
                _confirmation = confirmation;
            return 0;
        }

        /// <summary>
        /// Copies the waiting confirmation into data and returns 0, or returns NoMessage and leaves
        /// data as it is.
        /// </summary>
        public int ReceiveMessage(out int dataSize, out int dataDest, out int dataSource, ref byte[] data)
        {
            dataDest = 0;
            dataSource = 0;
            dataSize = 0;
            lock (_sync)
            {
                if (_confirmation == null)
                    return NoMessage;
                Array.Copy(_confirmation, data, Math.Min(_confirmation.Length, data.Length));
                dataSize = _confirmation.Length;
                _confirmation = null;
            }
            return 0;
        }
    }
}
