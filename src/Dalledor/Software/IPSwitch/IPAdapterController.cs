/*
 * Lists the machine's network adapters with their IPv4 settings. It asks Windows for the adapter
 * list through GetAdaptersAddresses, then reads each adapter's TCP/IP parameters from the
 * registry. The native call fills one unmanaged buffer, which is walked as a linked list of
 * IP_Adapter_Addresses nodes and freed once the walk ends. For each adapter whose registry node
 * exists, an IPEntity is built: DHCP adapters get the marker text in IP and DNS1, and static ones
 * get address, mask, gateway and up to two DNS servers. A text summary of the static adapters is
 * also built and written to the console.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Nini.Ini;
using System.IO;
using System.Windows.Forms;
using Nini.Config;

namespace Dalledor.Software.IPSwitch
{
    public class IPAdapterController
    {
        [DllImport("Iphlpapi.dll", CallingConvention = CallingConvention.Winapi)]
        private static extern uint GetAdaptersAddresses(uint Family, uint flags, IntPtr Reserved, IntPtr pAdapterAddresses, ref uint pOutBufLen);

        /// <summary>
        /// 得到所有网卡设备信息
        /// </summary>
        /// <returns></returns>
        public static List<IPEntity> GetIPAddressInfo()
        {
            List<IPEntity> entityList = new List<IPEntity>();
            string textInfo = string.Empty;
            bool _hasAddress = false;
            uint len = 100;
            //The current Adapter
            IntPtr buff = Marshal.AllocHGlobal((int)len);
            // Family 0 asks for every address family, and flags 0 asks for the default set of
            // data.
            uint ret = GetAdaptersAddresses(0, 0, IntPtr.Zero, buff, ref len);
            // When the buffer is too small the call returns 111 (buffer overflow) and writes the
            // size it needs into len. The buffer is then reallocated at that size and the call is
            // repeated once.
            if (ret == 111)
            {
                //free the memory again and get a pointer with enough memory space
                Marshal.FreeHGlobal(buff);
                buff = Marshal.AllocHGlobal((int)len);
                //recall with the new memory space
                ret = GetAdaptersAddresses(0, 0, IntPtr.Zero, buff, ref len);//adapt fills the infos into "buff"
            }
            // One managed object is reused for every node: PtrToStructure overwrites its fields at
            // each step of the walk.
            IP_Adapter_Addresses Addresses = new IP_Adapter_Addresses();
            // Adapters form a linked list inside buff; each Next points to the following node, and
            // the last is null. A failed call (any code but 0) leaves buff unfilled, so no adapter
            // is read.
            IntPtr pAdapter = ret == 0 ? buff : IntPtr.Zero;
            while (pAdapter != IntPtr.Zero)//if no more Adapter, it is null
            {
                //get the Adapter-Struct
                Marshal.PtrToStructure(pAdapter, Addresses);
                // AdapterName is read as an ANSI string and FriendlyName as a platform string;
                // AdapterName is the key used below to find the registry node.
                string sAdapterName = Marshal.PtrToStringAnsi(Addresses.AdapterName);
                string sFriendlyName = Marshal.PtrToStringAuto(Addresses.FriendlyName);
                //Get PhysicalAddress
                string sPhysicalAddress = string.Empty;
                // The first six bytes are written as upper-case hex pairs joined by colons, e.g.
                // bytes 0, 26, 43, 60, 77, 94 give "00:1A:2B:3C:4D:5E". SetNetworkAdapter compares
                // this text with WMI's MACAddress string.
                for (int i = 0; i < 6; i++)
                {
                    sPhysicalAddress += string.Format("{0:X2}", Addresses.PhysicalAddress[i]);
                    if (i < 5)
                    {
                        sPhysicalAddress += ":";
                    }
                }
                //Search the registry: normally look here
                RegistryKey rKey = Registry.LocalMachine;
                RegistryKey tcpKey = rKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\Interfaces");//*** Path to network adapter configuration registry node
                // tcpKey is only needed to reach the adapter's node, so it is closed at once;
                // subKey stays open and is closed on both the skip path and the normal path.
                RegistryKey subKey = tcpKey.OpenSubKey(sAdapterName);
                tcpKey.Close();
                IPEntity item = new IPEntity();
                // Adapters with no node under Interfaces are passed over without an entry.
                if (subKey != null)
                {
                    int nenableDHCP = -1;
                    try
                    {
                        // The default passed to GetValue is the key itself. If EnableDHCP is
                        // absent, casting the key to int throws, and the catch skips the adapter.
                        // The catch must move to Next itself, because continue bypasses the
                        // advance at the end of the loop.
                        nenableDHCP = (int)subKey.GetValue("EnableDHCP", subKey);
                    }
                    catch
                    {
                        pAdapter = Addresses.Next;
                        subKey.Close();
                        continue;
                    }
                    if (nenableDHCP == 1)//Remark: this is a DWORD
                    {
                        _hasAddress = true;
                        item.NetworkAdapter = sFriendlyName;
                        item.MACAddress = sPhysicalAddress;
                        // The marker text in IP and DNS1 is what SetNetworkAdapter reads as a
                        // request for DHCP.
                        item.IP = "自动获取";
                        item.DNS1 = "自动获取";
                    }
                    else
                    {
                        //字符串数组类型 ,多个IP
                        string[] arIPAddress = (string[])subKey.GetValue("IPAddress", subKey);
                        // textInfo only feeds the console output; it is not part of the returned
                        // list.
                        textInfo = textInfo + "Network adapter: " + sFriendlyName + "\r\n";
                        for (int n = 0; n < arIPAddress.Length; n++)
                        {
                            textInfo = textInfo + "IP Address: " + arIPAddress[n] + "\r\n";
                            _hasAddress = true;
                        }
                        textInfo = textInfo + "MAC Address: " + sPhysicalAddress + "\r\n\r\n";
                        item.NetworkAdapter = sFriendlyName;
                        // Only the first address is stored in the entity; the others appear only
                        // in textInfo.
                        if (arIPAddress.Length > 0)
                        {
                            item.IP = arIPAddress[0];
                        }
                        string strNameserver = (string)subKey.GetValue("NameServer", subKey);
                        string[] strSubnetMask = (string[])subKey.GetValue("SubnetMask", subKey);
                        string[] strDefaultGateway = (string[])subKey.GetValue("DefaultGateway", subKey);
                        item.MACAddress = sPhysicalAddress;

                        // The first non-empty mask is taken, and Mask stays unset if every entry
                        // is empty.
                        foreach (string s in strSubnetMask)
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                item.Mask = s;
                                break;
                            }
                        }
                        foreach (string s2 in strDefaultGateway)
                        {
                            if (!string.IsNullOrEmpty(s2))
                            {
                                item.Gateway = s2;
                                break;
                            }
                        }

                        if (strNameserver.Contains(","))
                        {
                            item.DNS1 = strNameserver.Split(',')[0];
                            item.DNS2 = strNameserver.Split(',')[1];
                        }
                        else
                        {
                            item.DNS1 = strNameserver;
                        }
                    }
                    entityList.Add(item);
                    subKey.Close();
                }
                //go to next Structure/Node
                pAdapter = Addresses.Next;
            }
            Marshal.FreeHGlobal(buff);
            // _hasAddress is set by any DHCP adapter, or by a static one listing at least one
            // address.
            if (!_hasAddress)
            {
                textInfo += "No network adapters configured/present\r\n";
            }
            Console.WriteLine(textInfo);
            return entityList;
        }
    }
}
