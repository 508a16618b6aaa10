/*
 * A plain holder for three program flags that ConfigWriter saves and reads. A new instance
 * supplies the defaults used when a stored key is missing.
 */
namespace Dalledor.Software.IPSwitch
{
    public class Option
    {
        /// <summary>
        /// MinNotify defaults to true, while the other two flags default to false.
        /// </summary>
        private bool _minNotify = true;
        private bool _NoLocalConnTip;
        private bool _AutoStartIPSwitch;
        /// <summary>
        /// 最小化到系统托盘
        /// </summary>
        public bool MinNotify
        {
            get { return _minNotify; }
            set { _minNotify = value; }
        }
        /// <summary>
        /// 没有发现活动的本地连接
        /// </summary>
        public bool NoLocalConnTip
        {
            get { return _NoLocalConnTip; }
            set { _NoLocalConnTip = value; }
        }
        /// <summary>
        /// 自动启动时是否自动转换IP
        /// </summary>
        public bool AutoStartIPSwitch
        {
            get { return _AutoStartIPSwitch; }
            set { _AutoStartIPSwitch = value; }
        }
    }
}
