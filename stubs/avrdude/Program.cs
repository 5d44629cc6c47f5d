// Stand-in for avrdude, which Dallavel Manager runs to flash a game over the board's serial port:
// a managed program (Mono runs it when Process.Start names avrdude.exe). It takes the arguments
// sendhex passes, reads the Intel HEX file named in -U flash:w:<file>:i from its working folder,
// checks each record's checksum, builds the flash image from the data records and writes it to
// the port named by -P at the -b baud rate. There is no bootloader protocol: the board stand-in
// only receives the image.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;

namespace avrdude
{
    class Program
    {
        static int Main(string[] args)
        {
            string port = null;
            string hexfile = null;
            int baud = 115200;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "-P") port = args[i + 1];
                if (args[i] == "-b") baud = int.Parse(args[i + 1]);
                if (args[i] == "-U") hexfile = args[i + 1].Split(':')[2];
            }
            if (port == null || hexfile == null)
            {
                Console.WriteLine("avrdude: usage: -P <port> [-b <baud>] -U flash:w:<file>:i");
                return 1;
            }
            byte[] image;
            try
            {
                image = ReadHex(File.ReadAllLines(hexfile));
            }
            catch (Exception ex)
            {
                Console.WriteLine("avrdude: " + hexfile + ": " + ex.Message);
                return 1;
            }
            try
            {
                using (var serialPort = new SerialPort(port, baud))
                {
                    serialPort.Open();
                    serialPort.Write(image, 0, image.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("avrdude: ser_open(): can't open device \"" + port + "\": " + ex.Message);
                return 1;
            }
            Console.WriteLine("avrdude: " + image.Length + " bytes of flash written");
            return 0;
        }

        // The image runs from address 0 to the last byte a data record sets; gaps are 0xFF, as in
        // erased flash.
        static byte[] ReadHex(string[] lines)
        {
            var flash = new Dictionary<int, byte>();
            int end = 0;
            int number = 0;
            foreach (string line in lines)
            {
                number++;
                if (line.Trim() == "") continue;
                if (line[0] != ':' || line.Length % 2 != 1) throw new FormatException("line " + number + " is not a record");
                var record = new byte[(line.Length - 1) / 2];
                byte sum = 0;
                for (int i = 0; i < record.Length; i++)
                {
                    record[i] = byte.Parse(line.Substring(1 + i * 2, 2), NumberStyles.HexNumber);
                    sum += record[i];
                }
                if (record.Length < 5 || record[0] != record.Length - 5) throw new FormatException("line " + number + " has the wrong length");
                if (sum != 0) throw new FormatException("line " + number + " fails its checksum");
                if (record[3] == 1) break;
                if (record[3] != 0) continue;
                int address = record[1] << 8 | record[2];
                for (int i = 0; i < record[0]; i++)
                {
                    flash[address + i] = record[4 + i];
                }
                end = Math.Max(end, address + record[0]);
            }
            var image = new byte[end];
            for (int i = 0; i < end; i++)
            {
                image[i] = flash.ContainsKey(i) ? flash[i] : (byte)0xFF;
            }
            return image;
        }
    }
}
