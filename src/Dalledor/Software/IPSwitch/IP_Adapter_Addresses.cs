using System;
using System.Runtime.InteropServices;

namespace Dalledor.Software.IPSwitch
{
    /// <summary>
    /// IP Helper's IP_ADAPTER_ADDRESSES, in the Windows field order up to PhysicalAddress, as
    /// GetAdaptersAddresses fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class IP_Adapter_Addresses
    {
        public uint Length;
        public uint IfIndex;
        public IntPtr Next;
        public IntPtr AdapterName;
        public IntPtr FirstUnicastAddress;
        public IntPtr FirstAnycastAddress;
        public IntPtr FirstMulticastAddress;
        public IntPtr FirstDnsServerAddress;
        public IntPtr DnsSuffix;
        public IntPtr Description;
        public IntPtr FriendlyName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PhysicalAddress;
    }
}
