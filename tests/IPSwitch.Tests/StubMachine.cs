using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;
using Microsoft.Win32;

namespace IPSwitch.Tests
{
    /// <summary>
    /// Puts the stand-ins of stubs/bin on PATH and brings the stand-in machine back to the settings
    /// of stubs/machine.txt, as the README's start command has it before a program starts.
    /// </summary>
    static class StubMachine
    {
        const string Interfaces = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces";

        public static void Reset()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "bin", "netsh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            string bin = Path.Combine(dir, "stubs", "bin");
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(bin))
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            if (_firstStart == null)
            {
                if (Registry.LocalMachine.OpenSubKey(Interfaces) != null)
                    Registry.LocalMachine.DeleteSubKeyTree(Interfaces);
                new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances();
                _firstStart = Path.GetTempFileName();
                File.WriteAllText(_firstStart, Netsh("interface dump"));
                _firstValues = Values();
                return;
            }
            // Later resets keep the keys, so that what watches them here keeps working; this
            // process sees netsh's change once its copy of the keys is reloaded.
            Netsh("-f \"" + _firstStart + "\"");
            Dialogs.WaitFor(() => Values() == _firstValues, 5000);
        }

        static string Values()
        {
            var text = new StringBuilder();
            RegistryKey interfaces = Registry.LocalMachine.OpenSubKey(Interfaces);
            foreach (string name in interfaces.GetSubKeyNames())
            {
                RegistryKey key = interfaces.OpenSubKey(name);
                foreach (string value in key.GetValueNames())
                {
                    object v = key.GetValue(value);
                    text.Append(name).Append(value).Append(v is string[] ? string.Join(",", (string[])v) : v).Append(';');
                }
            }
            return text.ToString();
        }

        static string _firstValues;

        static string _firstStart;

        /// <summary>Runs the netsh stand-in and returns what it prints.</summary>
        public static string Netsh(string arguments)
        {
            var info = new ProcessStartInfo("netsh", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
