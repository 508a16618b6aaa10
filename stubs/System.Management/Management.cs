// Stand-in for WMI's Win32_NetworkAdapterConfiguration: one instance per adapter of the stand-in
// machine (Machine.cs), read from and written to its Tcpip interface key in the registry.
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace System.Management
{
    public class InvokeMethodOptions
    {
    }

    public class ManagementBaseObject
    {
        readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { object v; return _properties.TryGetValue(propertyName, out v) ? v : null; }
            set { _properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        readonly RegistryKey _key;

        internal ManagementObject(Adapter adapter)
        {
            _key = adapter.Key;
            this["IPEnabled"] = true;
            this["MACAddress"] = adapter.Mac;
            this["Caption"] = adapter.FriendlyName;
            this["ServiceName"] = "netstub";
            Read();
        }

        void Read()
        {
            string dns = (string)_key.GetValue("NameServer", "");
            this["DHCPEnabled"] = (int)_key.GetValue("EnableDHCP", 0) == 1;
            this["IPAddress"] = _key.GetValue("IPAddress");
            this["IPSubnet"] = _key.GetValue("SubnetMask");
            this["DefaultIPGateway"] = _key.GetValue("DefaultGateway");
            this["DNSServerSearchOrder"] = dns == "" ? null : dns.Split(',');
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        /// <summary>EnableStatic, SetGateways, SetDNSServerSearchOrder and EnableDHCP; returns ReturnValue 0.</summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            lock (Machine.Lock)
            {
                switch (methodName)
                {
                    case "EnableStatic":
                        _key.SetValue("EnableDHCP", 0, RegistryValueKind.DWord);
                        _key.SetValue("IPAddress", inParameters["IPAddress"], RegistryValueKind.MultiString);
                        _key.SetValue("SubnetMask", inParameters["SubnetMask"], RegistryValueKind.MultiString);
                        break;
                    case "SetGateways":
                        _key.SetValue("DefaultGateway", inParameters["DefaultIPGateway"], RegistryValueKind.MultiString);
                        break;
                    case "SetDNSServerSearchOrder":
                        var servers = new List<string>((string[])inParameters["DNSServerSearchOrder"]);
                        servers.RemoveAll(string.IsNullOrEmpty);
                        _key.SetValue("NameServer", string.Join(",", servers.ToArray()));
                        break;
                    case "EnableDHCP":
                        _key.SetValue("EnableDHCP", 1, RegistryValueKind.DWord);
                        _key.SetValue("IPAddress", new string[0], RegistryValueKind.MultiString);
                        _key.SetValue("SubnetMask", new string[0], RegistryValueKind.MultiString);
                        _key.SetValue("DefaultGateway", new string[0], RegistryValueKind.MultiString);
                        break;
                    default:
                        throw new NotSupportedException("Invalid method " + methodName);
                }
                _key.Flush();
            }
            Read();
            var result = new ManagementBaseObject();
            result["ReturnValue"] = 0u;
            return result;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (_path != "Win32_NetworkAdapterConfiguration")
                throw new NotSupportedException("Invalid class " + _path);
            var list = new List<ManagementObject>();
            foreach (Adapter a in Machine.Adapters())
                list.Add(new ManagementObject(a));
            return new ManagementObjectCollection(list);
        }
    }
}
