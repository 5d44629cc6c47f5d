/*
 * Pulses DTR on the serial port named by the single argument: opens it at 1200 baud with DTR
 * raised, holds 500 ms, then lowers DTR and closes it.
 */
using System;
using System.IO.Ports;

namespace ConsoleApplication1
{
    class Program
    {
        static int Main(string[] args)
        {
            // Any other argument count exits with -1.
            if (args.Length != 1)
            {
                Console.WriteLine("args error");
                return -1;
            }

            Console.WriteLine("resetting...");

            var sp = new SerialPort(args[0], 1200);
            // Set before Open so DTR is raised as soon as the port opens.
            sp.DtrEnable = true;
            try
            {
                sp.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return -1;
            }
            System.Threading.Thread.Sleep(500);
            sp.DtrEnable = false;
            sp.Close();
            sp.Dispose();

            // Waits two seconds after the port is released before reporting success with exit code
            // 0.
            System.Threading.Thread.Sleep(2000);
            Console.WriteLine("done");

            return 0;
        }
    }
}
