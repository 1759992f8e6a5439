/*
 * Wraps a LocalChannel for display in a list. Name reads the channel's name on every get, so a
 * null channel makes it throw, and replacing the channel raises no notification.
 */
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    public class ChannelViewModel:ViewModelBase
    {

        private LocalChannel _cnl;

        public LocalChannel Channel
        {
            get { return _cnl; }
            set { _cnl = value; }
        }

        public ChannelViewModel(LocalChannel cnl)
        {
           Channel=cnl;
        }
        /// <summary>
        /// 通道名称（列表）
        /// </summary>
        public string Name
        {
            get { 
                return Channel.Name; 
            }
        }
    }
}
