/*
 * Writes the same two registry values, a DWORD and a binary blob, under each of sixteen fixed key
 * paths below HKEY_LOCAL_MACHINE. Main walks the path list in order, opens or creates each key,
 * sets both values and closes the key, so each pass is independent of the others. Writing under
 * HKEY_LOCAL_MACHINE needs administrator rights; without them an exception ends the loop at the
 * first key.
 */
using Microsoft.Win32;

namespace ConsoleApp2
{
    class Reg
    {
        public static void Main()
        {
            // This 48-byte array is written unchanged as the binary value, and every key gets the
            // same array.
            byte[] nitRanges = new byte[]
            {0x20, 0x4e, 0x00, 0x00, 0xa0, 0x86, 0x01, 0x00, 0xe8, 0x03, 0x00, 0x00,
            0x28, 0x9a, 0x01, 0x00, 0x30, 0x57, 0x05, 0x00, 0x88, 0x13, 0x00, 0x00,
            0x40, 0x7e, 0x05, 0x00, 0xc0, 0xb6, 0x06, 0x00, 0x10, 0x27, 0x00, 0x00,
                0xd0, 0xdd, 0x06, 0x00, 0x50, 0x16, 0x08, 0x00, 0x80, 0x38, 0x01, 0x00
            };


            // Paths are relative to HKEY_LOCAL_MACHINE. Registry key names are case-insensitive,
            // so the lowercase "system" entries resolve to the same SYSTEM key.
            string[] subkeys = {"SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0000",
    "SYSTEM\\ControlSet001\\Control\\Video\\{D8B39602-8BEA-11E9-A010-80FA5B67D850}\\0000",
    "SYSTEM\\ControlSet001\\Control\\Video\\{D8B39602-8BEA-11E9-A010-80FA5B67D850}\\0001",
    "SYSTEM\\ControlSet001\\Control\\Video\\{D8B39602-8BEA-11E9-A010-80FA5B67D850}\\0002",
    "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0000",
    "SYSTEM\\CurrentControlSet\\Control\\Video\\{D8B39602-8BEA-11E9-A010-80FA5B67D850}\\0000",
    "SYSTEM\\CurrentControlSet\\Control\\Video\\{D8B39602-8BEA-11E9-A010-80FA5B67D850}\\0001",
    "SYSTEM\\CurrentControlSet\\Control\\Video\\{D8B39602-8BEA-11E9-A010-80FA5B67D850}\\0002",
    "system\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0001",
    "system\\ControlSet001\\Control\\Video\\{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}\\0000",
    "system\\ControlSet001\\Control\\Video\\{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}\\0001",
    "system\\ControlSet001\\Control\\Video\\{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}\\0002",
    "system\\CurrentControlSet\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0001",
    "system\\CurrentControlSet\\Control\\Video\\{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}\\0000",
    "system\\CurrentControlSet\\Control\\Video\\{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}\\0001",
    "system\\CurrentControlSet\\Control\\Video\\{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}\\0002"
    };

            foreach (string s in subkeys)
            {
                // CreateSubKey opens the key if it exists or creates any missing part of the path,
                // and returns the key open for writing.
                RegistryKey reg = Registry.LocalMachine.CreateSubKey(s);
                reg.SetValue("LFP_NitRangeCount_4C8329A000000000081D", 0x403, RegistryValueKind.DWord);
                reg.SetValue("LFP_NitRanges_4C8329A000000000081D", nitRanges, RegistryValueKind.Binary);
                // Closing releases the key handle before the next path is opened.
                reg.Close();

            }
        }
    }
}
