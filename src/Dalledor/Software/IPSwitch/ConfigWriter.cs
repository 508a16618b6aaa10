/*
 * Keeps named IP settings and a few program options in an INI file through Nini, with one section
 * per entry plus the ipswitch_options section, and applies a chosen entry to a network adapter
 * through WMI. Callers normally go through the lazily created Instance, whose constructor loads
 * the file or creates it with default options. Every method that changes data edits the in-memory
 * IniConfigSource and then calls Save, which rewrites the whole file. Start runs the adapter
 * change on a new thread, which reports progress through MsgHandler and, on success, raises
 * IPChangedHandler. The class also reads the current adapter settings, turns a per-user Run
 * registry value on or off, and checks dotted IPv4 text.
 */
using System;
using System.Collections.Generic;
using Nini.Config;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using System.Text.RegularExpressions;
using System.Management;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Deployment.Application;



namespace Dalledor.Software.IPSwitch
{
    public class ConfigWriter
    {
        /// <summary>
        /// GetList skips the section with this name, so it never shows up as an IP entry.
        /// </summary>
        private const string IPSWITCH_OPTION_NAME = "ipswitch_options";

        /// <summary>
        /// The field is static, so the path given to the public constructor becomes the file that
        /// every later Save writes, including the singleton's. A relative path resolves against the
        /// process working directory.
        /// </summary>
        private static string _configFileName = "ipSwitch.ini";

        /*自己的字段*/
        private static ConfigWriter _instance = null;
        /// <summary>
        /// Holds the in-memory copy of the whole INI file. All reads come from here, and nothing
        /// reaches disk until Save runs.
        /// </summary>
        private IniConfigSource config;


        /// <summary>
        /// Returns "v" plus the ClickOnce deployment version when the program was network-deployed,
        /// and the fixed "v2.0" otherwise.
        /// </summary>
        public static string IPSWITCH_VERSION
        {
            get
            {
                string version = "v2.0";
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                    version = "v" + ad.CurrentVersion.ToString();
                }
                return version;
            }
        }



        /*给主程序的事件处理*/
        public delegate void MessageEventHandler(object sender, string message);
        public delegate void IPChangedEventHandler(object sender, IPEntity ip);

        /// <summary>
        /// These backing events are private. Outside code subscribes through MsgHandler and
        /// IPChangedHandler, whose add and remove accessors lock on the instance.
        /// </summary>
        private event MessageEventHandler MessageEvent = null;
        private event IPChangedEventHandler IPChanged = null;

        public event MessageEventHandler MsgHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { MessageEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { MessageEvent -= value; }
        }

        public event IPChangedEventHandler IPChangedHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { IPChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { IPChanged -= value; }
        }


        /// <summary>
        /// 单实例代码
        /// </summary>
        public static ConfigWriter Instance
        {
            get
            {
                // Built on first access with the protected constructor, so it uses whatever file
                // name _configFileName holds at that moment.
                if (_instance == null)
                {
                    _instance = new ConfigWriter();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Exposes Nini's section collection directly, options section included. Changes made
        /// through it are written only when Save is next called.
        /// </summary>
        public Nini.Config.ConfigCollection Configs
        {
            get
            {
                return config.Configs;
            }
        }

        #region []SendMessage 发送消息给客户端

        /// <summary>
        /// Raises MessageEvent on the calling thread. From SetNetworkAdapter that is the worker
        /// thread, so WinForms handlers must marshal to the UI thread before touching controls.
        /// </summary>
        private void SendMessage(string message)
        {
            if (MessageEvent != null)
            {
                MessageEvent(this, message);
            }
        }

        #endregion

        protected ConfigWriter()
        {
            initConfig();
        }

        public ConfigWriter(string iniFilePath)
        {
            _configFileName = iniFilePath;
            initConfig();
        }

        /// <summary>
        /// Loads the INI file, creating an empty one first if it is missing. Only a newly created
        /// file gets the default options section written. An existing file that lacks the section
        /// is left as it is, and GetOptions then falls back to defaults.
        /// </summary>
        private void initConfig()
        {
            bool isNewInitiCreate = false;
            if (!File.Exists(_configFileName))
            {
                // File.Create returns an open stream; closing it at once releases the handle so
                // Nini can read the file next.
                File.Create(_configFileName).Close();
                isNewInitiCreate = true;
            }
            config = new IniConfigSource(_configFileName);
            if (!isNewInitiCreate)
            {
                return;
            }
            SaveOptions(new Option());
        }

        #region []GetList 获得IP列表
        /// <summary>
        /// 获得IP列表
        /// </summary>
        /// <returns></returns>
        public ArrayList GetList()
        {
            ArrayList list = new ArrayList();
            // Each section other than the options one becomes an IPEntity whose Title is the
            // section name. A key that is absent comes back from Get as null.
            foreach (IConfig con in config.Configs)
            {
                if (con.Name == IPSWITCH_OPTION_NAME)
                {
                    continue;
                }
                IPEntity entity = new IPEntity();
                entity.IP = con.Get("IP");
                entity.Title = con.Name;
                entity.Mask = con.Get("Mask");
                entity.Gateway = con.Get("Gateway");
                entity.DNS1 = con.Get("DNS1");
                entity.DNS2 = con.Get("DNS2");
                entity.MACAddress = con.Get("MACAddress");
                entity.State = (IPSwitchStates)con.GetInt("State");
                list.Add(entity);
            }
            return list;
        }
        #endregion

        #region []AddIP 增加IP
        /// <summary>
        /// 增加IP
        /// </summary>
        /// <param name="ip"></param>
        public void AddIP(IPEntity ip)
        {
            // The section name is the title, so titles must be unique. A duplicate throws before
            // anything is added.
            if (config.Configs.Count > 0)
            {
                if (config.Configs[ip.Title] != null)
                {
                    throw new Exception("此名称的IP设置已经存在，请重新设置。");
                }
            }
            IConfig cf = config.AddConfig(ip.Title);
            cf.Set("IP", ip.IP);
            cf.Set("Mask", ip.Mask);
            cf.Set("Gateway", ip.Gateway);
            cf.Set("DNS1", ip.DNS1);
            cf.Set("DNS2", ip.DNS2);
            // A null MACAddress is stored as an empty string, so GetList reads it back as empty,
            // not null.
            cf.Set("MACAddress", ip.MACAddress ?? string.Empty);
            cf.Set("State", Convert.ToInt32(ip.State));
            Save();
        }
        #endregion

        #region []UpdateIP 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="ip"></param>
        public void UpdateIP(IPEntity ip)
        {
            // Only edits an existing section. The title is the lookup key, so an entity whose
            // Title was changed is reported as not found.
            if (config.Configs.Count < 1 || config.Configs[ip.Title] == null)
            {
                throw new Exception("此名称的IP设置不存在。");
            }
            IConfig cf = config.Configs[ip.Title];
            cf.Set("IP", ip.IP);
            cf.Set("Mask", ip.Mask);
            cf.Set("Gateway", ip.Gateway);
            cf.Set("DNS1", ip.DNS1);
            cf.Set("DNS2", ip.DNS2);
            cf.Set("MACAddress", ip.MACAddress ?? string.Empty);
            cf.Set("State", Convert.ToInt32(ip.State));
            Save();
        }
        #endregion

        #region []DeleteIP 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ipTitle"></param>
        public void DeleteIP(string ipTitle)
        {
            // A failure to remove, such as an unknown title, is swallowed; a failure to save is not.
            try
            {
                config.Configs.Remove(config.Configs[ipTitle]);
            }
            catch
            {
            }
            Save();
        }
        #endregion

        #region []SaveOptions 保存设置
        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="opt"></param>
        public void SaveOptions(Option opt)
        {
            // Creates the options section if it is missing, then writes the three flags and saves
            // the whole file.
            if (config.Configs.Count < 1)
            {
                config.AddConfig(IPSWITCH_OPTION_NAME);
            }
            else
            {
                if (config.Configs[IPSWITCH_OPTION_NAME] == null)
                {
                    config.AddConfig(IPSWITCH_OPTION_NAME);
                }
            }
            IConfig cf = config.Configs[IPSWITCH_OPTION_NAME];

            // The booleans are stored as text, which GetOptions() reads back with GetBoolean.
            cf.Set("MinNotify", opt.MinNotify);
            cf.Set("NoLocalConnTip", opt.NoLocalConnTip);
            cf.Set("AutoStartIPSwitch", opt.AutoStartIPSwitch);

            Save();
        }
        #endregion

        #region []GetOptions 获得设置
        /// <summary>
        /// 获得设置
        /// </summary>
        /// <param name="name">输入设置的名字</param>
        /// <returns></returns>
        public string GetOptions(string name)
        {
            // With no options section at all, this returns null rather than the Option default.
            if (config.Configs.Count < 1 || config.Configs[IPSWITCH_OPTION_NAME] == null)
            {
                return null;
            }
            else
            {
                try
                {
                    // Returns the stored text if the key exists. Otherwise it takes the default
                    // from a fresh Option through reflection, so GetOptions("MinNotify") on a file
                    // without that key returns "True".
                    string value = config.Configs[IPSWITCH_OPTION_NAME].Get(name);
                    if (value != null)
                    {
                        return value;
                    }
                    else
                    {
                        Option opt = new Option();
                        // For a name that is not an Option property, GetProperty returns null,
                        // GetValue on it throws, and the catch turns that into a null result.
                        PropertyInfo pi = opt.GetType().GetProperty(name);
                        object obj = pi.GetValue(opt, null);
                        return obj.ToString();
                    }
                    
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 获得设置
        /// </summary>
        /// <returns></returns>
        public Option GetOptions()
        {
            Option opt = new Option();
            // A missing section or key yields Option's defaults: MinNotify true, and the other two
            // false.
            if (config.Configs.Count < 1 || config.Configs[IPSWITCH_OPTION_NAME] == null)
            {
                return opt;
            }
            else
            {
                IConfig cf = config.Configs[IPSWITCH_OPTION_NAME];
                opt.MinNotify = cf.GetBoolean("MinNotify", opt.MinNotify);
                opt.NoLocalConnTip = cf.GetBoolean("NoLocalConnTip", opt.NoLocalConnTip);
                opt.AutoStartIPSwitch = cf.GetBoolean("AutoStartIPSwitch", opt.AutoStartIPSwitch);
                return opt;
            }
        }
        /// <summary>
        /// 设置设置
        /// </summary>
        /// <param name="name">要设置的设置的名</param>
        /// <param name="value">要设置的设置的值</param>
        public void SetOptions(string name, string value)
        {
            // Writes any key by name as raw text, so it can add keys that Option has no property
            // for. GetOptions(name) returns those keys as stored.
            if (config.Configs.Count < 1 || config.Configs[IPSWITCH_OPTION_NAME] == null)
            {
                config.AddConfig(IPSWITCH_OPTION_NAME);
            }
            IConfig cf = config.Configs[IPSWITCH_OPTION_NAME];
            cf.Set(name, value);
            Save();
        }
        #endregion

        #region []ChangeLocalArea 改变当前IP设置
        /// <summary>
        /// 改变当前IP设置
        /// </summary>
        /// <param name="ip"></param>
        public void ChangeLocalArea(IPEntity ip)
        {
            // Marks the section whose name equals ip.Title as Started and every other section as
            // Stopped, so at most one entry is Started. If no title matches, all are Stopped. The
            // options section is visited too and gets a State key, which GetList never reads.
            foreach (IConfig con in config.Configs)
            {
                if (ip.Title == con.Name)
                {
                    ip.State = IPSwitchStates.Started;
                    con.Set("State", Convert.ToInt32(ip.State));
                }
                else
                {
                    con.Set("State", Convert.ToInt32(IPSwitchStates.Stopped));
                }
            }
            Save();
        }
        #endregion

        #region []Save 保存
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Rewrites the whole file from the in-memory config, at the current static path.
            config.Save(_configFileName);
        }
        #endregion


        #region []Start 执行选定的IP设置
        /// <summary>
        /// 执行选定的IP设置
        /// </summary>
        /// <param name="item"></param>
        public void Start(IPEntity item)
        {
            // Returns as soon as the thread starts. The outcome arrives later through the events,
            // and exceptions inside the thread never reach this caller.
            try
            {
                ParameterizedThreadStart ts = new ParameterizedThreadStart(SetNetworkAdapter);
                Thread t = new Thread(ts);
                t.Start(item);
            }
            catch (Exception e)
            {
                // A failure to create or start the thread sends an empty message and is rethrown
                // to the caller.
                SendMessage("");
                throw e;
            }
        }
        /// <summary>
        /// Thread body for Start. It applies the entry to the first adapter with IPEnabled true, in
        /// WMI enumeration order, and turns any failure into a MsgHandler message instead of an
        /// exception.
        /// </summary>
        private void SetNetworkAdapter(object o)
        {
            try
            {
                SendMessage("正在转换IP...");
                IPEntity ip = (IPEntity)o;
                ManagementBaseObject methodParamater = null;
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"])
                    {
                        // The auto-obtain marker in IP selects DHCP. EnableDHCP is skipped when
                        // the adapter already uses DHCP, but DNS is still set below.
                        if (ip.IP == "自动获取")
                        {
                            if (!(bool)mo["DHCPEnabled"])
                            {
                                methodParamater = mo.GetMethodParameters("EnableDHCP");
                                IPUtility.InvokeMethod(mo, "EnableDHCP", methodParamater);
                            }
                        }
                        else
                        {
                            // A static entry sends one address and one mask, then the single
                            // default gateway, each as the one-element string array these WMI
                            // methods take.
                            methodParamater = mo.GetMethodParameters("EnableStatic");
                            methodParamater["IPAddress"] = new String[] { ip.IP };
                            methodParamater["SubnetMask"] = new String[] { ip.Mask };
                            IPUtility.InvokeMethod(mo, "EnableStatic", methodParamater);

                            methodParamater = mo.GetMethodParameters("SetGateways");
                            methodParamater["DefaultIPGateway"] = new String[] { ip.Gateway };
                            IPUtility.InvokeMethod(mo, "SetGateways", methodParamater);
                        }
                        SendMessage("正在转换DNS...");
                        methodParamater = mo.GetMethodParameters("SetDNSServerSearchOrder");
                        // The auto-obtain marker in DNS1 clears the static DNS list by passing an
                        // empty array. Otherwise DNS1 comes first, followed by DNS2 if it is
                        // present.
                        if (ip.DNS1 == "自动获取")
                        {
                            methodParamater["DNSServerSearchOrder"] = new String[] { };
                        }
                        else
                        {
                            // An empty DNS2 is left out, as Windows refuses it.
                            methodParamater["DNSServerSearchOrder"] = String.IsNullOrEmpty(ip.DNS2) ? new String[] { ip.DNS1 } : new String[] { ip.DNS1, ip.DNS2 };
                        }

                        IPUtility.InvokeMethod(mo, "SetDNSServerSearchOrder", methodParamater);
                        // Every enumerated object is disposed, including the chosen one before the
                        // break.
                        mo.Dispose();
                        break;
                    }
                    mo.Dispose();
                }
                // The collection and class are disposed before the null check, so they are
                // released whether or not an adapter was found.
                moc.Dispose();
                mc.Dispose();
                // methodParamater is still null only when there is no IP-enabled adapter.
                if (methodParamater == null)
                {
                    throw new Exception("没有找到网卡");
                }
                // Only the passed object's State changes here. Section states in the file are set
                // by ChangeLocalArea, and Save writes whatever the in-memory config holds.
                ip.State = IPSwitchStates.Started;
                SendMessage("正在保存设置...");
                Save();

                SendMessage("设置完毕!");

                // Raised only after every WMI call and Save have succeeded, and on the worker
                // thread.
                if (IPChanged != null)
                {
                    IPChanged(this, ip);
                }
            }
            catch (Exception e)
            {
                // A refused or failed WMI call: nothing is marked Started and IPChanged is not raised.
                SendMessage("转换失败:" + e.Message);
            }
        }
        #endregion

        #region []GetCurrentNetworkAdapter 获得本机(该网卡)IP、子网掩码、网关、DNS

        public IPEntity GetCurrentNetworkAdapter()
        {
            IPEntity ipEntity = new IPEntity();
            Console.WriteLine("****** Current Network Adapter Information ******");
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"])
                {
                    Console.WriteLine("{0}\n SVC: '{1}' MAC: [{2}]",
                        (string)mo["Caption"], (string)mo["ServiceName"],
                        (string)mo["MACAddress"]);
                    // Each of these WMI array properties can be null, so each loop below is
                    // guarded.
                    string[] addresses = (string[])mo["IPAddress"];
                    string[] subnets = (string[])mo["IPSubnet"];
                    string[] gateways = (string[])mo["DefaultIPGateway"];
                    string[] DNSs = (string[])mo["DNSServerSearchOrder"];
                    // With DHCP on, IP becomes the auto-obtain marker and Mask and Gateway keep
                    // their defaults; Mask stays 255.255.255.0.
                    if ((bool)mo["DHCPEnabled"])
                    {
                        ipEntity.IP = "自动获取";
                    }
                    else
                    {
                        Console.WriteLine(" Addresses :");
                        if (addresses != null)
                        {
                            foreach (string ip in addresses)
                            {
                                ipEntity.IP = ip;
                                Console.WriteLine("\t'{0}'", ip);
                            }
                        }
                        Console.WriteLine(" Subnets :");
                        if (subnets != null)
                        {
                            foreach (string subnet in subnets)
                            {
                                ipEntity.Mask = subnet;
                                Console.WriteLine("\t'{0}'", subnet);
                            }
                        }

                        Console.WriteLine(" Gateways:");
                        if (gateways != null)
                        {
                            foreach (string gateway in gateways)
                            {
                                ipEntity.Gateway = gateway;
                                Console.WriteLine("\t'{0}'", gateway);
                            }
                        }
                    }
                    Console.WriteLine(" DNS:");
                    if (DNSs != null)
                    {
                        // Only the first two DNS servers are kept, as DNS1 and DNS2; any further
                        // ones are only printed.
                        for (int i = 0; i < DNSs.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    ipEntity.DNS1 = DNSs[i];
                                    break;
                                case 1:
                                    ipEntity.DNS2 = DNSs[i];
                                    break;
                            }
                            Console.WriteLine("\t'{0}'", DNSs[i]);
                        }
                    }
                    else
                    {
                        // No DNS list reads back as the auto-obtain marker, matching how
                        // SetNetworkAdapter treats DNS1.
                        ipEntity.DNS1 = "自动获取";
                    }
                }

                mo.Dispose();
            }
            moc.Dispose();
            mc.Dispose();

            return ipEntity;
        }

        

        #endregion


        #region []SettingWinRunning 设置开机自动运行
        /// <summary>
        /// Sets the per-user Run value to the executable path followed by -m, or to an empty string
        /// to turn it off; the value is never deleted.
        /// </summary>
        public void SettingWinRunning(bool isRun)
        {
            Microsoft.Win32.RegistryKey registryKey;
            registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                @"Software\Microsoft\Windows\CurrentVersion\Run", true);
            registryKey.SetValue("IPSwitch", 
                isRun ? (Application.ExecutablePath + " -m") : "");
            registryKey.Close();
        }

        

        #endregion

        #region []GetWinRunningValue 获得开机自动运行值
        /// <summary>
        /// True only when the Run value exists and is non-empty, matching the empty string that
        /// SettingWinRunning writes to turn it off.
        /// </summary>
        public bool GetWinRunningValue()
        {
            Microsoft.Win32.RegistryKey registryKey;
            registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                @"Software\Microsoft\Windows\CurrentVersion\Run", true);
            object ipswitch = registryKey.GetValue("IPSwitch");
            registryKey.Close();
            return (ipswitch != null && ipswitch.ToString() != string.Empty);
        }
        #endregion

        #region []IsIPAddress 判断字符串是否为IP地址
        /// <summary>
        /// 判断字符串是否为IP地址。
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IsIPAddress(string ip)
        {
            string[] items = ip.Split('.');
            if (items.Length != 4)
            {
                return false;
            }
            string pattern = @"^[0-9]{1,3}$";
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i];
                if (i == 0)
                {
                    if (item == "0")
                    {
                        return false;
                    }
                }
                if (!Regex.IsMatch(item, pattern))
                {
                    return false;
                }
                if (item != "0")
                {
                    // Leading zeros are allowed, so "010" becomes "10". A part made only of zeros,
                    // such as "00", trims to empty and fails, while a lone "0" skips this check.
                    item = item.TrimStart('0');
                    if (item == string.Empty)
                    {
                        return false;
                    }
                    if (int.Parse(item) > 255)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region []setNetworkAdapterBat
        private void setNetworkAdapterBat()
        {
        }
        #endregion
    }
}
