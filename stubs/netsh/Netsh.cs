// Stand-in for netsh: "netsh interface dump" prints the TCP/IP settings of every adapter as a netsh
// script, and "netsh -f FILE" applies such a script. Both go through the WMI stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

static class Netsh
{
    static int Main(string[] args)
    {
        // Only these two command lines are served; the real netsh takes many contexts, commands
        // and an interactive shell.
        if (args.Length == 2 && args[0] == "interface" && args[1] == "dump")
        {
            Dump();
            return 0;
        }
        if (args.Length == 2 && args[0] == "-f")
            return Run(File.ReadAllLines(args[1]));
        Console.Error.WriteLine("usage: netsh interface dump | netsh -f FILE");
        return 1;
    }

    static List<ManagementObject> Adapters()
    {
        var list = new List<ManagementObject>();
        foreach (ManagementObject mo in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
            list.Add(mo);
        return list;
    }

    static void Dump()
    {
        var o = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
        o.WriteLine("pushd interface ip");
        foreach (ManagementObject mo in Adapters())
        {
            string name = (string)mo["Caption"];
            o.WriteLine();
            o.WriteLine("# Interface IP Configuration for \"{0}\"", name);
            if ((bool)mo["DHCPEnabled"])
            {
                o.WriteLine("set address name=\"{0}\" source=dhcp", name);
            }
            else
            {
                string[] gateways = (string[])mo["DefaultIPGateway"];
                // Writes only the first address, mask and gateway, whereas the real dump also
                // writes add lines for any further ones.
                o.WriteLine("set address name=\"{0}\" source=static addr={1} mask={2}{3}", name,
                    ((string[])mo["IPAddress"])[0], ((string[])mo["IPSubnet"])[0],
                    gateways.Length > 0 ? " gateway=" + gateways[0] + " gwmetric=0" : "");
            }
            string[] dns = (string[])mo["DNSServerSearchOrder"];
            if (dns == null)
                o.WriteLine("set dns name=\"{0}\" source=dhcp register=primary", name);
            for (int i = 0; dns != null && i < dns.Length; i++)
            {
                if (i == 0)
                    o.WriteLine("set dns name=\"{0}\" source=static addr={1} register=primary", name, dns[i]);
                else
                    o.WriteLine("add dns name=\"{0}\" addr={1} index={2}", name, dns[i], i + 1);
            }
        }
        o.WriteLine();
        o.WriteLine("popd");
        o.Flush();
    }

    static int Run(string[] lines)
    {
        List<ManagementObject> adapters = Adapters();
        var dns = new Dictionary<string, List<string>>();
        foreach (string raw in lines)
        {
            string line = raw.Trim();
            if (line == "" || line.StartsWith("#") || line.StartsWith("pushd") || line == "popd")
                continue;
            var words = new List<string>();
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Regex.Matches(line, "(\\w+)=(\"[^\"]*\"|\\S+)|\\S+"))
            {
                if (m.Groups[1].Success)
                    values[m.Groups[1].Value] = m.Groups[2].Value.Trim('"');
                else
                    words.Add(m.Value.ToLowerInvariant());
            }
            string name;
            values.TryGetValue("name", out name);
            ManagementObject mo = adapters.Find(a => (string)a["Caption"] == name);
            if (mo == null)
            {
                Console.Error.WriteLine("netsh: the interface \"{0}\" is not there: {1}", name, line);
                return 1;
            }
            // The register and gwmetric values are read by nothing here; the real netsh applies
            // them.
            bool dhcp = values.ContainsKey("source") && values["source"].ToLowerInvariant() == "dhcp";
            ManagementBaseObject p;
            switch (string.Join(" ", words.ToArray()))
            {
                case "set address":
                    if (dhcp)
                    {
                        mo.InvokeMethod("EnableDHCP", mo.GetMethodParameters("EnableDHCP"), null);
                        break;
                    }
                    p = mo.GetMethodParameters("EnableStatic");
                    p["IPAddress"] = new[] { values["addr"] };
                    p["SubnetMask"] = new[] { values["mask"] };
                    mo.InvokeMethod("EnableStatic", p, null);
                    p = mo.GetMethodParameters("SetGateways");
                    p["DefaultIPGateway"] = values.ContainsKey("gateway") ? new[] { values["gateway"] } : new string[0];
                    mo.InvokeMethod("SetGateways", p, null);
                    break;
                case "set dns":
                case "add dns":
                    if (!dns.ContainsKey(name) || words[0] == "set")
                        dns[name] = new List<string>();
                    // The index value is not read, so each added server goes to the end of the
                    // list, whereas netsh places it at the given index.
                    if (!dhcp)
                        dns[name].Add(values["addr"]);
                    p = mo.GetMethodParameters("SetDNSServerSearchOrder");
                    p["DNSServerSearchOrder"] = dns[name].ToArray();
                    mo.InvokeMethod("SetDNSServerSearchOrder", p, null);
                    break;
                default:
                    Console.Error.WriteLine("netsh: the command is not known: {0}", line);
                    return 1;
            }
        }
        return 0;
    }
}
