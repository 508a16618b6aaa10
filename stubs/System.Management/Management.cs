// Stand-in for WMI's Win32_NetworkAdapterConfiguration: one instance per adapter of the stand-in
// machine (Machine.cs), read from and written to its Tcpip interface key in the registry.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace System.Management
{
    /// <summary>
    /// An empty options class in this stub, unlike System.Management, whose InvokeMethodOptions
    /// carries the call's timeout and context; InvokeMethod here ignores its options argument.
    /// </summary>
    public class InvokeMethodOptions
    {
    }

    public class ManagementBaseObject : IDisposable
    {
        readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// Windows releases the object's COM object here; the stand-in holds none.
        /// </summary>
        public void Dispose()
        {
        }

        public object this[string propertyName]
        {
            // An unknown property gives null in this stub, unlike System.Management, which throws
            // a ManagementException.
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
            // Every stub instance reports IPEnabled true, whereas Windows reports false for
            // adapters that have no TCP/IP bound.
            this["IPEnabled"] = true;
            this["MACAddress"] = adapter.Mac;
            this["Caption"] = adapter.FriendlyName;
            // A fixed value in this stub; on Windows ServiceName is the service name of the
            // adapter's driver.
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

        /// <summary>
        /// Returns an empty object for any method name, whereas System.Management returns the
        /// method's declared in-parameters and fails on an unknown method.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        /// <summary>
        /// EnableStatic, SetGateways, SetDNSServerSearchOrder and EnableDHCP. ReturnValue is 0 when
        /// done; a value Windows refuses changes nothing and answers as Windows does: 70 for an
        /// invalid IP address (an empty DNS server among them), 66 for an invalid subnet mask, 71
        /// for an invalid gateway.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            uint code = 0;
            lock (Machine.Lock)
            {
                switch (methodName)
                {
                    case "EnableStatic":
                        if (!Array.TrueForAll((string[])inParameters["IPAddress"], IsAddress))
                            code = 70;
                        else if (!Array.TrueForAll((string[])inParameters["SubnetMask"], IsMask))
                            code = 66;
                        else
                        {
                            _key.SetValue("EnableDHCP", 0, RegistryValueKind.DWord);
                            _key.SetValue("IPAddress", inParameters["IPAddress"], RegistryValueKind.MultiString);
                            _key.SetValue("SubnetMask", inParameters["SubnetMask"], RegistryValueKind.MultiString);
                        }
                        break;
                    case "SetGateways":
                        if (!Array.TrueForAll((string[])inParameters["DefaultIPGateway"], g => g == "" || IsAddress(g)))
                            code = 71;
                        else
                            _key.SetValue("DefaultGateway", inParameters["DefaultIPGateway"], RegistryValueKind.MultiString);
                        break;
                    case "SetDNSServerSearchOrder":
                        string[] servers = (string[])inParameters["DNSServerSearchOrder"];
                        if (!Array.TrueForAll(servers, IsAddress))
                            code = 70;
                        else
                            _key.SetValue("NameServer", string.Join(",", servers));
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
            result["ReturnValue"] = code;
            return result;
        }

        /// <summary>Four dot-separated numbers of 0 to 255.</summary>
        static bool IsAddress(string text)
        {
            byte part;
            string[] parts = (text ?? "").Split('.');
            return parts.Length == 4 && Array.TrueForAll(parts, p => byte.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out part));
        }

        /// <summary>An address whose bits are ones followed by zeros.</summary>
        static bool IsMask(string text)
        {
            if (!IsAddress(text))
                return false;
            uint mask = 0;
            foreach (string p in text.Split('.'))
                mask = mask << 8 | byte.Parse(p);
            return ((~mask + 1) & ~mask) == 0;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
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

        /// <summary>
        /// Windows releases the collection's COM objects here; the stand-in holds none.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementClass : IDisposable
    {
        readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            // Only this one class is served here; System.Management reaches any WMI class.
            if (_path != "Win32_NetworkAdapterConfiguration")
                throw new NotSupportedException("Invalid class " + _path);
            var list = new List<ManagementObject>();
            foreach (Adapter a in Machine.Adapters())
                list.Add(new ManagementObject(a));
            return new ManagementObjectCollection(list);
        }

        /// <summary>
        /// Windows releases the class's COM object here; the stand-in holds none.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
