/*
 * Turns a LocalQA record into display strings. The question, asker and date each get a fixed label
 * prefix, while the channel UID and URL are copied unchanged.
 */
using System;
using JalnoRen.UI.Client;
namespace JalnoRen.UI.ViewModels
{
    public class QAViewModel : ViewModelBase
    {
        public QAViewModel(LocalQA qa)
        {
            this.Cuid = qa.ChannelUid;
            this.Url = qa.Url;
            this.Question = "问    题：" + qa.Name;
            this.Username ="提 问 人：" + qa.User;
            // ToShortDateString formats with the current culture and drops the time of day.
            this.QTime = "提问时间：" + qa.QATime.ToShortDateString();
        }


        public Guid Cuid { get; set; }
        public String Url { get; set; }

        public String Question { get; set; }

        public String Username { get; set; }

        public String QTime { get; set; }
    }
}
