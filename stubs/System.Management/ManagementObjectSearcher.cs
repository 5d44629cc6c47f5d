// Stand-in for Windows' WMI (System.Management), which Mono does not implement: only what
// Form1.GetUSBDevices calls. It answers "Select * From Win32_SerialPort" from the serial ports
// this machine has: each link in the folder named by WMI_PORTS_DIR (default /dev/serial/by-id)
// is one port.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var ports = new List<ManagementBaseObject>();
            string dir = Environment.GetEnvironmentVariable("WMI_PORTS_DIR") ?? "/dev/serial/by-id";
            // Any query not ending in Win32_SerialPort gives an empty collection here, where WMI
            // would run it. Each port carries only these three properties.
            if (query.EndsWith("Win32_SerialPort", StringComparison.OrdinalIgnoreCase) && Directory.Exists(dir))
            {
                foreach (string link in Directory.GetFiles(dir))
                {
                    ports.Add(new ManagementBaseObject(new Dictionary<string, object>
                    {
                        { "DeviceID", link },
                        { "PNPDeviceID", Path.GetFullPath(Path.Combine(dir, ReadLink(link))) },
                        { "Description", Path.GetFileName(link).Replace('_', ' ') },
                    }));
                }
            }
            return new ManagementObjectCollection(ports);
        }

        public void Dispose()
        {
        }

        [DllImport("libc", EntryPoint = "readlink")]
        private static extern int readlink(string path, byte[] buffer, int size);

        private static string ReadLink(string link)
        {
            var buffer = new byte[4096];
            int length = readlink(link, buffer, buffer.Length);
            return length < 0 ? link : Encoding.UTF8.GetString(buffer, 0, length);
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementBaseObject>, IDisposable
    {
        private readonly List<ManagementBaseObject> objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator<ManagementBaseObject> GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            // An unknown property name throws KeyNotFoundException here, where WMI throws
            // ManagementException.
            return properties[propertyName];
        }
    }
}
