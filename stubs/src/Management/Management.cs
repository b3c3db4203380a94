// Stand-in for Windows' WMI (System.Management): Mono's System.Management throws NotImplementedException.
// Gives the shell's hardware check (HWHelper) this Linux machine's processor, disk and board ids for the
// three WMI classes it asks for (Win32_Processor, Win32_LogicalDisk, Win32_BaseBoard).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }
        public object Value { get; private set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;
        internal PropertyDataCollection(Dictionary<string, object> values) { this.values = values; }
        public PropertyData this[string propertyName]
        {
            get
            {
                if (!values.ContainsKey(propertyName)) throw new ManagementException("Not found");
                return new PropertyData(values[propertyName]);
            }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementBaseObject
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public PropertyDataCollection Properties { get { return new PropertyDataCollection(values); } }
        public object this[string propertyName] { get { return Properties[propertyName].Value; } }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private readonly string path;
        internal ManagementObject(Dictionary<string, object> values) { this.values = values; }

        /// <summary>Path "class.key=\"value\"", e.g. win32_logicaldisk.deviceid="C:".</summary>
        public ManagementObject(string path) { this.path = path; }

        public void Get()
        {
            string className = path.Split('.')[0];
            string key = path.Contains("=") ? path.Substring(path.IndexOf('=') + 1).Trim('"') : null;
            // Here the key is matched against every property value of the instance, and the
            // property name in the path is ignored. WMI instead matches the named key property.
            values = LinuxHardware.Instances(className).FirstOrDefault(v => key == null || v.Values.Contains(key))
                ?? throw new ManagementException("Not found");
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;
        internal ManagementObjectCollection(string className)
        {
            items = LinuxHardware.Instances(className).Select(v => new ManagementObject(v)).ToList();
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string className;
        public ManagementClass(string path) : base(path) { className = path; }
        public ManagementObjectCollection GetInstances() { return new ManagementObjectCollection(className); }
    }

    public class ManagementObjectSearcher
    {
        private readonly string className;
        /// <summary>Query "SELECT * FROM class".</summary>
        public ManagementObjectSearcher(string queryString)
        {
            string[] words = queryString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the word after FROM is kept, so a WHERE clause filters nothing here. WMI would
            // return only the matching instances.
            className = words[Array.FindIndex(words, w => w.Equals("from", StringComparison.OrdinalIgnoreCase)) + 1];
        }
        public ManagementObjectCollection Get() { return new ManagementObjectCollection(className); }
    }

    /// <summary>Reads the WMI classes' values from /proc and /sys.</summary>
    internal static class LinuxHardware
    {
        // CPUID leaf 1 EDX bits 0..31 as /proc/cpuinfo names them (null = reserved)
        static readonly string[] edxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep",
            "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss",
            "ht", "tm", "ia64", "pbe" };

        internal static List<Dictionary<string, object>> Instances(string className)
        {
            var result = new List<Dictionary<string, object>>();
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            switch (className.ToLowerInvariant())
            {
                case "win32_processor":
                    values["ProcessorId"] = ProcessorId();
                    break;
                case "win32_logicaldisk":
                    // a Linux path starts with "/", which the caller passes as drive "/:"
                    values["DeviceID"] = "/:";
                    // Only one logical disk is given here, the one holding the root file system.
                    // WMI lists one instance per drive.
                    values["VolumeSerialNumber"] = DiskSerial();
                    break;
                case "win32_baseboard":
                    values["SerialNumber"] = ReadFirst("/sys/class/dmi/id/board_serial", "/sys/class/dmi/id/product_uuid", "/etc/machine-id");
                    break;
                default:
                    // An unknown class gives an empty collection here, whereas WMI raises a
                    // ManagementException for an invalid class when the results are enumerated.
                    return result;
            }
            result.Add(values);
            return result;
        }

        /// <summary>As Windows gives it: CPUID leaf 1 EDX (features) then EAX (signature), 16 hex digits.</summary>
        static string ProcessorId()
        {
            var info = new Dictionary<string, string>();
            foreach (string line in File.ReadLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0) { if (info.Count > 0) break; continue; }
                info[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string flags;
            int family, model, stepping;
            if (!info.TryGetValue("flags", out flags) || !int.TryParse(info["cpu family"], out family)
                || !int.TryParse(info["model"], out model) || !int.TryParse(info["stepping"], out stepping))
                return ReadFirst("/etc/machine-id"); // not an x86 processor
            var present = new HashSet<string>(flags.Split(' '));
            uint edx = 0;
            for (int bit = 0; bit < 32; bit++)
                if (edxFlags[bit] != null && present.Contains(edxFlags[bit])) edx |= 1u << bit;
            int baseFamily = Math.Min(family, 15);
            uint eax = (uint)(stepping & 0xF | (model & 0xF) << 4 | baseFamily << 8
                | (family >= 15 || family == 6 ? (model >> 4) << 16 : 0) | (family - baseFamily) << 20);
            return edx.ToString("X8") + eax.ToString("X8");
        }

        /// <summary>Serial of the disk that holds the root file system, else the machine id.</summary>
        static string DiskSerial()
        {
            string device = null;
            foreach (string line in File.ReadLines("/proc/self/mountinfo"))
            {
                string[] fields = line.Split(' ');
                if (fields.Length > 4 && fields[4] == "/") device = fields[2];
            }
            if (device != null)
            {
                string block = "/sys/dev/block/" + device;
                string serial = ReadFirst(block + "/serial", block + "/device/serial", block + "/../serial", block + "/../device/serial");
                if (serial != string.Empty) return serial;
            }
            return ReadFirst("/etc/machine-id");
        }

        static string ReadFirst(params string[] paths)
        {
            foreach (string path in paths)
            {
                try
                {
                    string text = File.ReadAllText(path).Trim();
                    if (text != string.Empty) return text;
                }
                catch (Exception) { }
            }
            return string.Empty;
        }
    }
}
