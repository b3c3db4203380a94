/*
 * Builds a machine fingerprint from WMI queries (processor ID, volume serial of the drive the app
 * runs from, baseboard serial) and checks a four-group, dash-separated serial number against it.
 * PrepareString reduces each hardware value to four uppercase hex characters, Octets returns them
 * in cpu, hdd, mb order, and OneLineOctets joins them with dashes. ValidSN decodes the serial's
 * groups through SecureOctets, which XORs each pair of hex digits with successive key values from
 * SecureString, and compares the first three results with Octets. The WMI queries run again on
 * every access to Octets, OneLineOctets or HWID; only the RightValues and CharToInt tables are
 * built once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace ValroRo.Shell.HWRoutine 
{
    public static class HWHelper 
    {        
        static string SecureString = "<serial-key-placeholder>";

        /// <summary>
        /// Returns true only if there are exactly four groups, all four decode without error, and
        /// decoded groups one to three equal Octets; the fourth group is decoded but never
        /// compared. WMI errors from Octets are not caught here and propagate to the caller.
        /// </summary>
        public static bool ValidSN(string serialNumber) 
        {
            bool res = true;
            // "A-B-C-D" yields four parts; "A-B-C" or "A-B-C-D-E" fails the length check below.
            string[] splitString = serialNumber.Split('-');
            if (splitString.Length != 4)
                return false;
            List<string> octetsFromsn = new List<string>();
            for (int i = 0; i < 4; i++)
            {
                // Only spaces are trimmed, so "1A2B - 3C4D" still splits into clean groups.
                octetsFromsn.Add(splitString[i].Trim(' '));
            }
            try
            {
                // SecureOctets throws on an odd-length group, on a pair that is not hex, or when
                // more pairs are read than SecureString has characters; any of these makes the
                // serial invalid.
                octetsFromsn = SecureOctets(octetsFromsn);
            }
            catch (Exception)
            {
                return false;
            }
            // Read once so the three WMI queries run a single time per call.
            List<string> octets = Octets;
            for (int i = 0; i < 3; i++)
            {
                // Ordinal comparison; both sides are uppercase because SecureOctets writes "X2"
                // and PrepareString uppercases.
                if (octets[i] != octetsFromsn[i]) 
                {
                    res = false;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Code point of each SecureString character, used in order as XOR keys; the list is
        /// rebuilt on every access.
        /// </summary>
        private static List<int> SecureForOctets 
        {
            get 
            {
                List<int> res = new List<int>();
                for (int i = 0; i < SecureString.Length; i++)
                {
                    res.Add(SecureString[i]);                     
                }
                return res;
            }
        }

        /// <summary>
        /// Reads each string as pairs of hex digits, XORs each pair's value with the next key value
        /// and writes it back as two uppercase hex digits, so every group keeps its length. The key
        /// index k runs across all groups without restarting, so the keys a group gets depend on
        /// the lengths of the groups before it. XOR is its own inverse: applying this twice to
        /// groups of the same lengths returns the input in uppercase. Example: pair "1F" (31) with
        /// key value 65 gives 31 ^ 65 = 94, written "5E".
        /// </summary>
        public static List<string> SecureOctets(List<string> _octets) 
        {
            List<string> result = new List<string>();
            int k = 0;
            foreach (string octet in _octets)
            {
                // ToCharArray gives a copy, so the input list's strings are left unchanged.
                char[] chars = octet.ToCharArray();
                for (int i = 0; i < chars.Length; i=i+2) 
                {
                    // "ab" becomes "0xab", which base-16 conversion reads as 171.
                    int hexchar = Convert.ToInt32($"0x{chars[i]}{chars[i + 1]}", 16);
                    chars[i] = (hexchar ^ SecureForOctets[k]).ToString("X2")[0];
                    chars[i+1] = (hexchar ^ SecureForOctets[k]).ToString("X2")[1];
                    k++;
                }
                result.Add(new string(chars));
            }
            return result;
        }

        /// <summary>
        /// The fingerprint as one string, "CCCC-HHHH-MMMM", each group four hex characters.
        /// </summary>
        public static string OneLineOctets
        {
            get 
            {
                List<string> _octets = Octets;
                return $"{_octets[0]}-{_octets[1]}-{_octets[2]}";
            }
        }

        /// <summary>
        /// Order matters: ValidSN compares serial group i with element i, so cpu, hdd, mb must stay
        /// in this order.
        /// </summary>
        public static List<string> Octets
        {
            get 
            {
                List<string> result = new List<string>();
                string _cpuid = PrepareString(cpuid, 4);
                string _hddid = PrepareString(hddid, 4);
                string _mbid = PrepareString(mbid, 4);
                result.Add(_cpuid);
                result.Add(_hddid);
                result.Add(_mbid);
                return result;
            }
        }

        /// <summary>
        /// Uppercases the source and keeps its first Lengh characters; any character outside 0-9
        /// and A-F, and any position past the source's end, becomes '0' (RightValues[0]). Examples:
        /// "bfebfbff" gives "BFEB", "AB-1" gives "AB01", and an empty string gives "0000".
        /// </summary>
        private static string PrepareString(string source, int Lengh) 
        {
            char[] chars = new char[Lengh];
            source = source.ToUpper();
            for (int i = 0; i < Lengh; i++) 
            {
                if (i < source.Length) 
                {
                    char t = source[i];
                    if (RightValues.Contains(t)) 
                    {
                        chars[i] = t;
                    }
                    else 
                    {
                        chars[i] = RightValues[0];    
                    }
                }
                else 
                {
                    chars[i] = RightValues[0];                
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// The raw, unnormalized values as WMI returns them, each query running again on this
        /// access.
        /// </summary>
        public static string HWID 
        {
            get 
            {
                return $"cpuid:{cpuid}, hddid:{hddid}, mbid:{mbid}"; 
            }
        }

        #region hwid methods

        #region cpu id
        /// <summary>
        /// ProcessorId of the first Win32_Processor instance; empty when WMI returns none.
        /// </summary>
        static string cpuid 
        {
            get 
            {
                string cpuInfo = string.Empty;
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();

                // The break after the first assignment means only the first processor is read.
                foreach (ManagementObject mo in moc)
                {
                    if (cpuInfo == "")
                    {
                        cpuInfo = mo.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
                return cpuInfo;
            }
        }
        #endregion

        #region hdd id
        static string hddid 
        {
            get 
            {
                // The first character of the application's base directory is taken as the drive
                // letter, e.g. "C" from "C:\Apps\"; a UNC base path yields "\", which names no
                // logical disk.
                string Drive = AppDomain.CurrentDomain.BaseDirectory.Substring(0, 1);
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + Drive + ":\"");
                // Get loads the instance; an exception here is not caught and reaches ValidSN's
                // caller through Octets.
                disk.Get();
                // VolumeSerialNumber is a hex string, so PrepareString usually keeps its first
                // four characters unchanged.
                string volumeSerial = disk["VolumeSerialNumber"].ToString();
                return volumeSerial;
            }
        }
        #endregion

        #region mb id
        /// <summary>
        /// First non-empty baseboard SerialNumber, or empty when none has one or any error occurs;
        /// empty later becomes "0000" in PrepareString.
        /// </summary>
        static string mbid 
        {
            get 
            {
                ManagementObjectCollection mbsList = null;
                try
                {
                    ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select * From Win32_BaseBoard");
                    mbsList = mbs.Get();
                    foreach (ManagementObject mo in mbsList)
                    {
                        // A null SerialNumber throws here and is caught below, giving an empty
                        // result.
                        if (mo["SerialNumber"].ToString() != string.Empty)
                        {
                            string serialNumber = mo["SerialNumber"].ToString();
                            return serialNumber;
                        }
                    }
                    return string.Empty;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }
        #endregion

        #endregion

        #region vars

        /// <summary>
        /// Hex digit alphabet, built on first access; index 0, '0', doubles as PrepareString's
        /// filler.
        /// </summary>
        private static List<char> rightValues = null;
        static List<char> RightValues 
        {
            get {
                if (rightValues == null) 
                {
                    rightValues = new List<char>();
                    rightValues.Add('0');
                    rightValues.Add('1');
                    rightValues.Add('2');
                    rightValues.Add('3');
                    rightValues.Add('4');
                    rightValues.Add('5');
                    rightValues.Add('6');
                    rightValues.Add('7');
                    rightValues.Add('8');
                    rightValues.Add('9');
                    rightValues.Add('A');
                    rightValues.Add('B');
                    rightValues.Add('C');
                    rightValues.Add('D');
                    rightValues.Add('E');
                    rightValues.Add('F');
                }
                return rightValues;
            }
        }

        /// <summary>
        /// Maps uppercase hex digits to 0 through 15, built on first access like RightValues.
        /// </summary>
        private static Dictionary<char, int> charToInt = null;
        private static Dictionary<char, int> CharToInt
        {
            get
            {
                if (charToInt == null)
                {
                    charToInt = new Dictionary<char, int>();
                    charToInt.Add('0', 0);
                    charToInt.Add('1', 1);
                    charToInt.Add('2', 2);
                    charToInt.Add('3', 3);
                    charToInt.Add('4', 4);
                    charToInt.Add('5', 5);
                    charToInt.Add('6', 6);
                    charToInt.Add('7', 7);
                    charToInt.Add('8', 8);
                    charToInt.Add('9', 9);
                    charToInt.Add('A', 10);
                    charToInt.Add('B', 11);
                    charToInt.Add('C', 12);
                    charToInt.Add('D', 13);
                    charToInt.Add('E', 14);
                    charToInt.Add('F', 15);
                }
                return charToInt;
            }
        }
        #endregion
    }
}
