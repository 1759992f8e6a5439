namespace JalnoRen.UI.Client
{
    using System;
    using System.Collections.Generic;
    using JalnoRen.UI.InformationService;

    /// <summary>  
    /// 栏目  
    /// </summary>  
    public class LocalChannel
    {
        public int Uid { get; set; }
        public string Title { get; set; }
        public string NavigateUrl { get; set; }
        public string DownloadUrl { get; set; }
        /// <summary>  
        /// 图片文件名  
        /// </summary>  
        public string PicName { get; set; }

        public LocalChannel()
        {
        }
        /// <summary>
        /// Fills only Uid, Title and NavigateUrl; DownloadUrl and PicName stay null.
        /// </summary>
        public LocalChannel(Channel channel)
        {
            this.Uid = channel.Uid;
            this.Title = channel.Title;
            this.NavigateUrl = channel.NavigateUrl;
        }
    }
}

namespace JalnoRen.UI.Client
{
    using System;
    using System.Collections.Generic;
    using JalnoRen.UI.InformationService;

    /// <summary>  
    /// 信息  
    /// </summary>  
    public class LocalInfoC1
    {
        public int ParentId { get; set; }//父级栏目ID  
        public int Uid { get; set; }
        public string Title { get; set; }
        public string NavigateUrl { get; set; }
        public List<LocalInfoC2> C2 { get; set; }

        public LocalInfoC1()
        {
        }

        public LocalInfoC1(int id, c_1 c1, List<LocalInfoC2> c2)
        {
            // ParentId is the channel Uid the caller passes, not a value taken from c1.
            this.ParentId = id;
            this.Uid = c1.Uid;
            this.Title = c1.Title;
            this.NavigateUrl = c1.NavigateUrl;
            // Keeps the caller's list itself, so later changes to that list show here.
            this.C2 = c2;
        }
    }
}

namespace JalnoRen.UI.Client
{
    using System;
    using System.Collections.Generic;
    using JalnoRen.UI.InformationService;

    /// <summary>  
    /// 信息  
    /// </summary>  
    public class LocalInfoC2
    {
        public int Uid { get; set; }
        public string Title { get; set; }
        public string NavigateUrl { get; set; }
        public DateTime POtime { get; set; }

        public DateTime TheDayTime
        {
            get
            {
                // Not stored: each read returns the current local time, so two reads can differ.
                return DateTime.Now;
            }
        }

        public LocalInfoC2()
        {
        }
        public LocalInfoC2(c_2 c2)
        {
            this.Uid = c2.Uid;
            this.Title = c2.Title;
            this.NavigateUrl = c2.NavigateUrl;
            this.POtime = c2.POtime;
        }
    }
}

namespace JalnoRen.UI.Client
{
    using System;
    using System.Collections.Generic;
    using JalnoRen.UI.InformationService;

    public class LocalNews
    {
        public int ParentId { get; set; }
        public int Uid { get; set; }
        public string Title { get; set; }
        public string NavigateUrl { get; set; }

        public LocalNews()
        {
        }
        public LocalNews(int id, News news)
        {
            // ParentId links the news item to its channel's Uid.
            this.ParentId = id;
            this.Uid = news.Uid;
            this.Title = news.Title;
            this.NavigateUrl = news.NavigateUrl;
        }
    }
}

namespace JalnoRen.UI.Client
{
    using System;
    using System.Collections.Generic;
    using JalnoRen.UI.InformationService;

    /// <summary>  
    /// 信息  
    /// </summary>  
    public class LocalQA
    {
        public int ParentId { get; set; }
        public int Uid { get; set; }
        public string Title { get; set; }
        public string NavigateUrl { get; set; }

        public LocalQA()
        {

        }
        public LocalQA(int id, QA qa)
        {
            // ParentId links the Q&A item to its channel's Uid.
            this.ParentId = id;
            this.Uid = qa.Uid;
            this.Title = qa.Title;
            this.NavigateUrl = qa.NavigateUrl;
        }
    }
}

namespace JalnoRen.UI.Client
{
    using System;
    using System.Collections.Generic;
    using JalnoRen.UI.InformationService;

    /// <summary>  
    /// 资讯图片  
    /// </summary>  
    public class LocalPic
    {
        public int ParentId { get; set; }
        public int Uid { get; set; }
        public string Title { get; set; }
        public string NavigateUrl { get; set; }
        public string DownloadUrl { get; set; }
        /// <summary>  
        /// 图片文件名  
        /// </summary>  
        public string PicName { get; set; }

        public LocalPic()
        {
        }
        public LocalPic(int id, Pic pic)
        {
            this.ParentId = id;
            this.Uid = pic.Uid;
            this.Title = pic.Title;
            this.NavigateUrl = pic.NavigateUrl;
            // Must be an absolute URL, or creating the download Uri throws.
            this.DownloadUrl = pic.DownloadUrl;
            // Used as the file name under the pic folder; names resolving outside it are not
            // downloaded.
            this.PicName = pic.PicName;
        }
    }
}
