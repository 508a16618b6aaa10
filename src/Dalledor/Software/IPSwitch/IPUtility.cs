/*
 * Applies and reads adapter IP settings through WMI's Win32_NetworkAdapterConfiguration, and also
 * handles the startup Run entry and dotted IPv4 text checks. One shared instance is reached
 * through Instance. Start runs SetNetworkAdapter on a new thread, which sets Status, reports
 * progress through MsgHandler and, on success, raises IPChangedHandler with the applied IPEntity.
 * Both events are raised on that worker thread. GetNetworkAdapterList reads the same WMI class to
 * build IPEntity values in the form SetNetworkAdapter accepts, using the same marker text for
 * DHCP.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Net;
using Nini.Config;
using System.Deployment.Application;

namespace Dalledor.Software.IPSwitch
{
    class IPUtility
    {
        private const string IPSWITCH_OPTION_NAME = "ipswitch_options";
        public static string IPSWITCH_VERSION
        {
            get
            {
                string _vers = "v2.6";
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment cd = ApplicationDeployment.CurrentDeployment;
                    _vers ="v" + cd.CurrentVersion.ToString();
                }
                return _vers;
            }
         }
         WebBrowser m_statWB = new WebBrowser();

        /// <summary>
        /// 查看统计
        /// </summary>
        public void ViewStats(bool isFirst)
        {
            string src = "skycn";
            // The placeholders are filled out of order: {0} is the version, {1} is isFirst
            // (formatted as True or False) and {2} is the source tag.
            m_statWB.Navigate(string.Format("http://stats.example/?key=ipswitch{0}&s={2}&c={1}", IPSWITCH_VERSION, isFirst, src));
        }
        #region events
        /// <summary>
        /// Both events use explicit accessors that lock this instance while handlers are added or
        /// removed; raising an event reads the field without the lock.
        /// </summary>
        public delegate void MessageEventHandler(object sender, string message);
        private MessageEventHandler _MsgHandler;
        public event MessageEventHandler MsgHandler
        {
            add
            {
                lock (this)
                {
                    _MsgHandler += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _MsgHandler -= value;
                }
            }
        }

        public delegate void IPChangedEventHandler(object sender, IPEntity ip);
        private IPChangedEventHandler _IpChangedHandler;
        public event IPChangedEventHandler IPChangedHandler
        {
            add
            {
                lock (this)
                {
                    _IpChangedHandler += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _IpChangedHandler -= value;
                }
            }
        }
        #endregion
        /// <summary>
        /// Set from the worker thread: Starting while the adapter is being changed, Stopped once
        /// IPChangedHandler has returned or the switch has failed.
        /// </summary>
        public IPSwitchStates Status { get; set; }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="message"></param>
        void SendMessage(string message)
        {
            // The handlers run on the caller's thread, which for SetNetworkAdapter is the worker
            // thread. Form handlers must therefore marshal to the UI thread themselves.
            if (_MsgHandler != null)
            {
                _MsgHandler(this, message);
            }
        }
        static IPUtility _instance;
        /// <summary>
        /// 获得实例
        /// </summary>
        public static IPUtility Instance
        {
            get
            {
                // Created on the first read and reused for the rest of the process.
                if (_instance == null)
                {
                    _instance = new IPUtility();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 开始设置
        /// </summary>
        /// <param name="item"></param>
        public void Start(IPEntity item)
        {
            try
            {
                // ChangeNum is counted when the switch is requested, before the thread runs and
                // whatever the result turns out to be.
                item.ChangeNum += 1;
                ParameterizedThreadStart pts = new ParameterizedThreadStart(SetNetworkAdapter);
                Thread thread = new Thread(pts);
                // Returns at once; completion is signalled by the final message and
                // IPChangedHandler, a failure by a message alone, not by this call.
                thread.Start(item);
            }
            catch (Exception exp)
            {
                // An empty message is raised before the exception is passed on to the caller.
                SendMessage("");
                throw exp;
            }
        }

        /// <summary>
        /// 转换IP线程
        /// </summary>
        /// <param name="o"></param>
        void SetNetworkAdapter(object o)
        {
            try
            {
                this.Status = IPSwitchStates.Starting;
                SendMessage("正在转换IP...");
                IPEntity item = (IPEntity)o;
                ManagementBaseObject inPar = null;
                ManagementClass wmi = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = wmi.GetInstances();
                // Only an IP-enabled adapter whose MAC text exactly equals item.MACAddress is
                // changed. The compare is case-sensitive, so the MAC must be in WMI's
                // colon-separated upper-case form.
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"])
                    {
                        if ((string)mo["MACAddress"] == item.MACAddress)//win network adapter
                        {
                            // The marker text in IP selects DHCP. EnableDHCP is only called when
                            // the adapter is not already on DHCP, but DNS is still set below in
                            // either case.
                            if (item.IP == "自动获取")
                            {
                                if (!(bool)mo["DHCPEnabled"])
                                {
                                    inPar = mo.GetMethodParameters("EnableDHCP");
                                    InvokeMethod(mo, "EnableDHCP", inPar);
                                }
                            }
                            else
                            {
                                // EnableStatic and SetGateways take arrays; one address, one mask
                                // and one gateway are sent, replacing the adapter's current static
                                // values.
                                inPar = mo.GetMethodParameters("EnableStatic");
                                inPar["IPAddress"] = new string[] { item.IP };
                                inPar["SubnetMask"] = new string[] { item.Mask };
                                InvokeMethod(mo, "EnableStatic", inPar);

                                inPar = mo.GetMethodParameters("SetGateways");
                                inPar["DefaultIPGateway"] = new string[] { item.Gateway };
                                InvokeMethod(mo, "SetGateways", inPar);
                            }
                            SendMessage("正在转换DNS...");
                            inPar = mo.GetMethodParameters("SetDNSServerSearchOrder");
                            if (item.DNS1 == "自动获取")
                            {
                                // An empty search order leaves the adapter with no static DNS
                                // servers.
                                inPar["DNSServerSearchOrder"] = new string[] { };
                            }
                            else
                            {
                                // Order matters: DNS1 becomes the preferred server and DNS2 the
                                // alternate. An empty DNS2 is left out, as Windows refuses it.
                                inPar["DNSServerSearchOrder"] = string.IsNullOrEmpty(item.DNS2) ? new string[] { item.DNS1 } : new string[] { item.DNS1, item.DNS2 };
                            }
                            InvokeMethod(mo, "SetDNSServerSearchOrder", inPar);
                            mo.Dispose();
                            // Only the first matching adapter is changed. It is disposed here
                            // because break skips the disposal at the end of the loop.
                            break;
                        }
                    }
                    mo.Dispose();
                }
                moc.Dispose();
                wmi.Dispose();
                // inPar is still null only when no enabled adapter has the MAC.
                if (inPar == null)
                {
                    throw new Exception("没有找到网卡" + item.MACAddress);
                }
                // The item is marked Started before the handlers receive it.
                item.State = IPSwitchStates.Started;
                SendMessage("设置完毕!");
                if (_IpChangedHandler != null)
                {
                    _IpChangedHandler(this, item);
                }
                this.Status = IPSwitchStates.Stopped;
            }
            catch (Exception exp)
            {
                // Nothing is marked Started and IPChangedHandler is not raised. Status is Stopped
                // before the message, which tells the form that the switch has ended.
                this.Status = IPSwitchStates.Stopped;
                SendMessage("转换失败:" + exp.Message);
            }
        }

        /// <summary>
        /// Runs a WMI method and throws when Windows refuses it: a ReturnValue of 0 is done, 1 done
        /// but a restart is needed, and any other value a failure.
        /// </summary>
        internal static void InvokeMethod(ManagementObject mo, string methodName, ManagementBaseObject inPar)
        {
            // Only ReturnValue is read from the method's output.
            uint ret = (uint)mo.InvokeMethod(methodName, inPar, null)["ReturnValue"];
            if (ret > 1)
            {
                throw new Exception("错误" + ret);
            }
        }

        /// <summary>
        /// 得到当前正在运作的适配器列表
        /// </summary>
        /// <returns></returns>
        public List<IPEntity> GetNetworkAdapterList()
        {
            // Builds one IPEntity per IP-enabled adapter and logs each to the console. DHCP
            // adapters get the marker in IP and no mask or gateway. Static adapters get their
            // first address, first mask and last gateway. DNS1 and DNS2 take the first two
            // servers, or the marker when WMI reports none.
            List<IPEntity> list = new List<IPEntity>();
            Console.WriteLine("****** Current Network Adapter Information ******");
            ManagementClass wmi = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = wmi.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"])
                {
                    IPEntity item = new IPEntity();
                    Console.WriteLine(
                      "{0}\n SVC: '{1}' MAC: [{2}]",
                      (string)mo["Caption"],
                      (string)mo["ServiceName"],
                      (string)mo["MACAddress"]);
                    item.MACAddress = (string)mo["MACAddress"];
                    item.NetworkName = (string)mo["Caption"];
                    string[] addresses = (string[])mo["IPAddress"];
                    string[] subnets = (string[])mo["IPSubnet"];
                    string[] gateways = (string[])mo["DefaultIPGateway"];
                    string[] dnsServers = (string[])mo["DNSServerSearchOrder"];

                    if ((bool)mo["DHCPEnabled"])
                    {
                        item.IP = "自动获取";
                    }
                    else
                    {
                        Console.WriteLine(" Addresses :");
                        if (addresses != null)
                        {
                            // Only the first address and the first mask are kept.
                            item.IP = addresses[0];
                            Console.WriteLine("\t'{0}'", addresses[0]);
                        }

                        Console.WriteLine(" Subnets :");
                        if (subnets != null)
                        {
                            item.Mask = subnets[0];
                            Console.WriteLine("\t'{0}'", subnets[0]);
                        }

                        Console.WriteLine(" Gateways:");
                        if (gateways != null)
                        {
                            foreach (string gateway in gateways)
                            {
                                item.Gateway = gateway;
                                Console.WriteLine("\t'{0}'", gateway);
                            }
                        }
                    }

                    Console.WriteLine(" DNS:");

                    if (dnsServers != null)
                    {
                        for (int n = 0; n < dnsServers.Length; n++)
                        {
                            // Servers past the second are only logged.
                            switch (n)
                            {
                                case 0: item.DNS1 = dnsServers[n]; break;
                                case 1: item.DNS2 = dnsServers[n]; break;
                            }
                            Console.WriteLine("\t'{0}'", dnsServers[n]);
                        }
                    }
                    else
                    {
                        // A missing DNS list is treated as automatic DNS, even for a static
                        // adapter.
                        item.DNS1 = "自动获取";
                    }
                    list.Add(item);
                }
                // Every instance is disposed, whether or not it is enabled.
                mo.Dispose();
            }
            moc.Dispose();
            wmi.Dispose();
            return list;
        }


        /// <summary>
        /// 设置为开机启动 
        /// </summary>
        public void SettingWinRunning(bool isRun)
        {
            // Enabling writes the executable path followed by -m under the IPSwitch value of the
            // current user's Run key. Disabling writes an empty string rather than deleting the
            // value.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            reg.SetValue("IPSwitch", isRun ? Application.ExecutablePath+" -m" : "");
            reg.Close();
        }

        public bool GetWinRunningValue()
        {
            RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            object o = reg.GetValue("IPSwitch");
            reg.Close();
            // A missing value and an empty value both count as off, which matches what
            // SettingWinRunning writes.
            return o != null && o.ToString() != string.Empty;
        }
        /// <summary>
        /// 检查合法IP段
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IsIPAddress(string ip)
        {
            string[] ipSec = ip.Split('.');
            if (ipSec.Length != 4)
            {
                return false;
            }
            string reg = @"^\d{1,3}$";
            for (int n = 0; n < ipSec.Length; n++)
            {
                string ipSection = ipSec[n];
                // Only a first part written as exactly "0" is caught here; "00" or "000" fails
                // further down after trimming.
                if (n == 0 && ipSection == "0")
                {
                    return false;
                }
                if (!Regex.IsMatch(ipSection, reg))//非数字
                {
                    return false;
                }
                else
                {
                    // A lone zero is allowed in the later parts. Any other all-zero part such as
                    // "00" trims to an empty string and is rejected, while leading zeros before
                    // other digits are dropped, so "010" counts as 10.
                    if (ipSection == "0")
                        continue;
                    ipSection = ipSection.TrimStart('0');
                    if (ipSection == "")
                        return false;
                    if (int.Parse(ipSection) > 255)//大于255
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
