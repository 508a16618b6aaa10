using System.Collections.Generic;

namespace Dalledor.Software.IPSwitch
{
    /// <summary>
    /// The saved profiles and options, kept in ConfigWriter's INI file.
    /// </summary>
    public class Network
    {
        private List<IPEntity> _ipList = new List<IPEntity>();
        /// <summary>
        /// Titles of the profiles in the file as last loaded or saved, so Save can tell new, changed
        /// and removed profiles apart.
        /// </summary>
        private List<string> _savedTitles = new List<string>();
        private IPEntity _currentIPEntity;
        private Option _option = new Option();

        /// <summary>
        /// IP列表
        /// </summary>
        public List<IPEntity> IPList
        {
            get { return _ipList; }
        }

        /// <summary>
        /// 最后转换到的IP
        /// </summary>
        public IPEntity CurrentIPEntity
        {
            get { return _currentIPEntity; }
        }

        /// <summary>
        /// 最小化到系统托盘
        /// </summary>
        public bool MinNotify
        {
            get { return _option.MinNotify; }
            set { _option.MinNotify = value; }
        }

        /// <summary>
        /// 不再提示添加本地连接
        /// </summary>
        public bool NoLocalConnTip
        {
            get { return _option.NoLocalConnTip; }
            set { _option.NoLocalConnTip = value; }
        }

        /// <summary>
        /// 使用次数, written at once.
        /// </summary>
        public int UseCount
        {
            get
            {
                int count;
                int.TryParse(ConfigWriter.Instance.GetOptions("UseCount"), out count);
                return count;
            }
            set { ConfigWriter.Instance.SetOptions("UseCount", value.ToString()); }
        }

        /// <summary>
        /// 读取IP列表和设置
        /// </summary>
        public void Load()
        {
            _ipList.Clear();
            _savedTitles.Clear();
            foreach (IPEntity ip in ConfigWriter.Instance.GetList())
            {
                _ipList.Add(ip);
                _savedTitles.Add(ip.Title);
                if (ip.State == IPSwitchStates.Started)
                {
                    _currentIPEntity = ip;
                }
            }
            _option = ConfigWriter.Instance.GetOptions();
        }

        /// <summary>
        /// 保存IP列表和设置
        /// </summary>
        public void Save()
        {
            ConfigWriter writer = ConfigWriter.Instance;
            foreach (string title in _savedTitles)
            {
                if (!_ipList.Exists(delegate(IPEntity ip) { return ip.Title == title; }))
                {
                    writer.DeleteIP(title);
                }
            }
            foreach (IPEntity ip in _ipList)
            {
                if (_savedTitles.Contains(ip.Title))
                {
                    writer.UpdateIP(ip);
                }
                else
                {
                    writer.AddIP(ip);
                }
            }
            _savedTitles = _ipList.ConvertAll(delegate(IPEntity ip) { return ip.Title; });
            writer.SaveOptions(_option);
        }

        /// <summary>
        /// 改变当前IP: the profile is marked Started and every other Stopped.
        /// </summary>
        public void ChangeLocalArea(IPEntity ip)
        {
            foreach (IPEntity item in _ipList)
            {
                item.State = item.Title == ip.Title ? IPSwitchStates.Started : IPSwitchStates.Stopped;
            }
            ConfigWriter.Instance.ChangeLocalArea(ip);
            _currentIPEntity = ip;
        }
    }
}
