// Stand-in for Windows: the machine's network adapters, read from machine.txt beside this assembly,
// with their live TCP/IP settings in the registry keys where Windows keeps them.
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace System.Management
{
    internal class Adapter
    {
        public string Guid, Mac, FriendlyName;
        public RegistryKey Key;
    }

    internal static class Machine
    {
        const string Interfaces = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces";

        /// <summary>
        /// The adapters of machine.txt, each with its interface key, created from the file's
        /// settings when missing. Also creates the Run key that IPSwitch opens.
        /// </summary>
        public static List<Adapter> Adapters()
        {
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").Close();
            string file = Path.Combine(Path.GetDirectoryName(typeof(Machine).Assembly.Location), "machine.txt");
            var list = new List<Adapter>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(new[] { ' ' }, 7, StringSplitOptions.RemoveEmptyEntries);
                var a = new Adapter { Guid = f[0], Mac = f[1], FriendlyName = f[6] };
                lock (Lock)
                {
                    a.Key = Registry.LocalMachine.OpenSubKey(Interfaces + @"\" + a.Guid, true);
                    if (a.Key == null)
                    {
                        a.Key = Registry.LocalMachine.CreateSubKey(Interfaces + @"\" + a.Guid);
                        bool dhcp = f[2] == "dhcp";
                        a.Key.SetValue("EnableDHCP", dhcp ? 1 : 0, RegistryValueKind.DWord);
                        a.Key.SetValue("IPAddress", dhcp ? new string[0] : new[] { f[2] }, RegistryValueKind.MultiString);
                        a.Key.SetValue("SubnetMask", dhcp ? new string[0] : new[] { f[3] }, RegistryValueKind.MultiString);
                        a.Key.SetValue("DefaultGateway", f[4] == "-" ? new string[0] : new[] { f[4] }, RegistryValueKind.MultiString);
                        a.Key.SetValue("NameServer", f[5] == "-" ? "" : f[5]);
                    }
                    a.Key.Flush();
                }
                list.Add(a);
            }
            WatchRegistry();
            return list;
        }

        static FileSystemWatcher _watcher;

        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;

        static readonly Type KeyHandler = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");

        /// <summary>
        /// The lock under which Mono saves a key. Held while this process writes an interface
        /// key, so that a reload never falls between a write and its save.
        /// </summary>
        public static object Lock
        {
            get { return KeyHandler ?? typeof(Machine); }
        }

        /// <summary>
        /// Mono keeps a registry key's values in memory once read, so what another process (netsh)
        /// saves would stay unseen here. As Windows shows every process the same registry, this
        /// reloads an interface key's values when its file changes and nothing here is unsaved.
        /// The file is read into a key of its own, whose values then take the place of the old
        /// ones at once: a reader never sees them half loaded, and a file still being written
        /// is left for the event that its end brings.
        /// </summary>
        static void WatchRegistry()
        {
            if (_watcher != null || KeyHandler == null)
                return;
            string store = (string)KeyHandler.GetProperty("MachineStore", All).GetValue(null, null);
            var handlers = (Hashtable)KeyHandler.GetField("dir_to_handler", All).GetValue(null);
            FieldInfo values = KeyHandler.GetField("values", All), dirty = KeyHandler.GetField("dirty", All);
            string dir = Path.Combine(store, "LocalMachine/system/currentcontrolset/services/tcpip/parameters/interfaces");
            Directory.CreateDirectory(dir);
            _watcher = new FileSystemWatcher(dir, "values.xml") { IncludeSubdirectories = true };
            FileSystemEventHandler reload = delegate(object sender, FileSystemEventArgs e)
            {
                lock (Lock)
                {
                    object key = handlers[Path.GetDirectoryName(e.FullPath)];
                    if (key == null || (bool)dirty.GetValue(key))
                        return;
                    try
                    {
                        if (!File.ReadAllText(e.FullPath).TrimEnd().EndsWith("</values>"))
                            return;
                        object read = Activator.CreateInstance(KeyHandler, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null, Path.GetDirectoryName(e.FullPath) }, null);
                        if (((Hashtable)values.GetValue(read)).Count > 0)
                            values.SetValue(key, values.GetValue(read));
                    }
                    catch (IOException) { }
                    catch (TargetInvocationException) { }
                }
            };
            _watcher.Changed += reload;
            _watcher.Created += reload;
            _watcher.EnableRaisingEvents = true;
        }
    }
}
