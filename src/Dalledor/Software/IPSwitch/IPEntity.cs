/*
 * Holds one named IP setting (address, mask, gateway, two DNS servers, state and adapter details)
 * and raises PropertyChanged whenever one of its seven backed properties is set, so bound UI can
 * refresh. Equality is by Title alone, matching ConfigWriter's use of the title as the INI section
 * name. Clone copies everything except ChangeNum into a fresh object.
 */
using System;
using System.ComponentModel;

namespace Dalledor.Software.IPSwitch
{
    [Serializable]
    public class IPEntity : INotifyPropertyChanged, IEquatable<IPEntity>, ICloneable
    {
        private string _ip = string.Empty;
        private string _title = string.Empty;
        private string _mask = "255.255.255.0";
        private string _gateway = string.Empty;
        private string _dns1 = string.Empty;
        private string _dns2 = string.Empty;
        private IPSwitchStates _state = IPSwitchStates.Stopped;

        public IPEntity()
        {
            ChangeNum = 0;
        }

        /// <summary>
        /// Raised by the seven backed setters even when the value does not change. The
        /// auto-properties never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 网络连接名(从systeminfo获得)
        /// </summary>
        public string NetworkName { get; set; }


        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            get { return _ip; }
            set { _ip = value; OnPropertyChanged("IP"); }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged("Title"); }
        }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Mask
        {
            get { return _mask; }
            set { _mask = value; OnPropertyChanged("Mask"); }
        }
        /// <summary>
        /// 网关
        /// </summary>
        public string Gateway
        {
            get { return _gateway; }
            set { _gateway = value; OnPropertyChanged("Gateway"); }
        }
        /// <summary>
        /// DNS1
        /// </summary>
        public string DNS1
        {
            get { return _dns1; }
            set { _dns1 = value; OnPropertyChanged("DNS1"); }
        }
        /// <summary>
        /// DNS2
        /// </summary>
        public string DNS2
        {
            get { return _dns2; }
            set { _dns2 = value; OnPropertyChanged("DNS2"); }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public IPSwitchStates State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged("State"); }
        }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MACAddress { get; set; }

        /// <summary>
        /// 网卡的名(从wmi获得)
        /// </summary>
        public string NetworkAdapter
        {
            get;
            set;
        }

        public int ChangeNum
        {
            get;
            set;
        }

        /// <summary>
        /// 事件通知
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// 通过Title判断是否相等
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(IPEntity other)
        {
            // Entries with the same Title are equal whatever their addresses, so List lookups
            // through IEquatable find an entry even after its settings change.
            return Title == other.Title;
        }
        /// <summary>
        /// clone一个IPEntity
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy starts with no PropertyChanged subscribers and ChangeNum 0. The
            // initializer's setters raise events only on the new object, which has no listeners
            // yet.
            return new IPEntity
            {
                IP = this.IP,
                Title = this.Title,
                Mask = this.Mask,
                Gateway = this.Gateway,
                DNS1 = this.DNS1,
                DNS2 = this.DNS2,
                State = this.State,

                MACAddress = this.MACAddress,
                NetworkAdapter = this.NetworkAdapter,
                NetworkName = this.NetworkName
            };
        }
    }
}
