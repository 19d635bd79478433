/*
 * Runs the ConsoleApp2 entry point against a throwaway Mono registry store and checks the result
 * in every expected key. It first creates one key with a stale count value. It then invokes the
 * entry point twice. Each of the sixteen Class and Video keys must end up holding the same DWord
 * count and the same binary range table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace ConsoleApp2.Tests
{
    public class RegTests
    {
        [Fact]
        public void MainWritesCountAndTableToEverySixteenKeys()
        {
            // Mono keeps HKEY_LOCAL_MACHINE in this folder; it must be set before the first registry call.
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", store);

            // Two adapters, each with its Class key and three Video keys, under both control sets.
            string[] videos = { "{D8B39602-8BEA-11E9-A010-80FA5B67D850}", "{1B18DCD0-8ECF-11E9-8BCF-806E6F6E6963}" };
            // Filled in order adapter, then control set, then the Class key followed by its three
            // Video keys, so the list holds 2 × 2 × 4 = 16 paths.
            List<string> keys = new List<string>();
            for (int adapter = 0; adapter < 2; adapter++)
            {
                foreach (string set in new[] { "ControlSet001", "CurrentControlSet" })
                {
                    keys.Add("SYSTEM\\" + set + "\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\000" + adapter);
                    for (int output = 0; output < 3; output++)
                    {
                        keys.Add("SYSTEM\\" + set + "\\Control\\Video\\" + videos[adapter] + "\\000" + output);
                    }
                }
            }
            // Four ranges of three little-endian 32-bit values.
            byte[] table = new[] { 20000, 100000, 1000, 105000, 350000, 5000, 360000, 440000, 10000, 450000, 530000, 80000 }
                .SelectMany(BitConverter.GetBytes).ToArray();

            // Index 9 is the ControlSet001 Video key 0000 of the second adapter. Its preset count
            // of 1 must be replaced by the run.
            using (RegistryKey stale = Registry.LocalMachine.CreateSubKey(keys[9]))
            {
                stale.SetValue("LFP_NitRangeCount_4C8329A000000000081D", 1, RegistryValueKind.DWord);
            }
            MethodInfo main = Assembly.Load("ConsoleApp2").EntryPoint;
            main.Invoke(null, null);
            // A second run must leave the same values behind as the first.
            main.Invoke(null, null);

            foreach (string name in keys)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(name))
                {
                    // Passing the path as the message shows which of the sixteen keys is absent.
                    Assert.True(key != null, name);
                    Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("LFP_NitRangeCount_4C8329A000000000081D"));
                    Assert.Equal(0x403, key.GetValue("LFP_NitRangeCount_4C8329A000000000081D"));
                    Assert.Equal(RegistryValueKind.Binary, key.GetValueKind("LFP_NitRanges_4C8329A000000000081D"));
                    Assert.Equal(table, (byte[])key.GetValue("LFP_NitRanges_4C8329A000000000081D"));
                }
            }
            // The store folder is removed only after every key has passed its checks.
            Directory.Delete(store, true);
        }
    }
}
