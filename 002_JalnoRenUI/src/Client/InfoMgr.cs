/*
 * Loads portal content from the information service into static lists that the rest of the client
 * reads. InitInformation resets every list through Init, then fetches the root channels. For each
 * channel it requests news, pictures, grouped info entries and Q&A, and tags each item with that
 * channel's Uid. An exception stops the fetching, keeps whatever was added so far, and records the
 * failure in InitSuccess and ErrorMessage. Afterwards, each collected picture is downloaded in the
 * background into the pic folder under the current directory.
 */
namespace JalnoRen.UI.Client
{
    using System;
    using System.Net;
    using System.IO;
    using System.Collections.Generic;
    using JalnoRen.UI.DataService;
    using System.ServiceModel;
    using System.Linq;
    using JalnoRen.UI.InformationService;

    public class InfoMgr
    {
        /// <summary>
        /// Init replaces these lists with new instances on each load, so a reader holding an
        /// earlier reference keeps the previous load's items.
        /// </summary>
        public static List<LocalChannel> ListChannel { get; set; }
        public static List<LocalNews> ListNews { get; set; }
        public static List<LocalPic> ListPic { get; set; }
        public static List<LocalInfoC1> ListInfoC1 { get; set; }
        public static List<LocalQA> ListQA { get; set; }
        /// <summary>
        /// Set true only when the requests for every channel finished without an exception.
        /// </summary>
        public static bool InitSuccess { get; set; }
        public static string ErrorMessage { get; set; }
        /// <summary>  
        /// 初始化资讯  
        /// </summary>  
        public static void InitInformation()
        {
            // Must run before the fetches: it starts empty lists so a repeated call does not
            // append to the last load, and it presets the failure state.
            Init();
            try
            {
                GetInformationClient proxy = UIHelper.GetInformationClient();
                GetChannel_REQ req1 = new GetChannel_REQ();
                req1.pid = 0;
                // pid 0 asks for the top-level channels; the Uid of each wrapped channel keys
                // every later request in the loop.
                proxy.GetChannel(req1).ChannelList.ToList().ForEach(i =>
                {
                    LocalChannel lc = new LocalChannel(i);
                    ListChannel.Add(lc);
                });

                foreach (var item in ListChannel)
                {
                    GetNews_REQ req2 = new GetNews_REQ();
                    req2.id = item.Uid;
                    // The count values (10 news, 3 pictures, 6 Q&A) are sent to the service, which
                    // decides how many items come back.
                    req2.count = 10;
                    var list2 = proxy.GetNews(req2).NewsList.ToList();
                    list2.ForEach(news =>
                    {
                        LocalNews ln = new LocalNews(item.Uid, news);
                        ListNews.Add(ln);
                    });

                    GetPic_REQ req3 = new GetPic_REQ();
                    req3.id = item.Uid;
                    req3.count = 3;
                    var resp3 = proxy.GetPic(req3);
                    var list3 = resp3.PicList.ToList();
                    list3.ForEach(pic =>
                    {
                        LocalPic lp = new LocalPic(item.Uid, pic);
                        ListPic.Add(lp);
                    });

                    GetInfo_REQ req4 = new GetInfo_REQ();
                    req4.id = item.Uid;
                    GetInfo_RESP resp4 = proxy.GetInfo(req4);
                    foreach (c_1 c1 in resp4.c_1List)
                    {
                        // The c_2 children are converted first so each LocalInfoC1 is built with
                        // its complete child list.
                        List<LocalInfoC2> listc2 = new List<LocalInfoC2>();
                        foreach (c_2 c2 in c1.c_2List)
                        {
                            listc2.Add(new LocalInfoC2(c2));
                        }

                        LocalInfoC1 linfoc1 = new LocalInfoC1(item.Uid, c1, listc2);
                        ListInfoC1.Add(linfoc1);
                    }

                    GetQA_REQ req5 = new GetQA_REQ();
                    req5.id = item.Uid;
                    req5.count = 6;
                    var resp5 = proxy.GetQA(req5);
                    foreach (var qa in resp5.QAList)
                    {
                        LocalQA lqa = new LocalQA(item.Uid, qa);
                        ListQA.Add(lqa);
                    }
                }

                InitSuccess = true;
            }
            catch (Exception ex)
            {
                ErrorMessage = "加载资讯失败" + ex.Message;
                InitSuccess = false;
            }

            // Runs after the try block even on failure, so pictures gathered before an exception
            // are still fetched.
            foreach (LocalPic lp in ListPic)
            {
                DownloadPicAynsc(lp.PicName, lp.DownloadUrl);
            }
        }
        private static void Init()
        {
            ListChannel = new List<LocalChannel>();
            ListNews = new List<LocalNews>();
            ListPic = new List<LocalPic>();
            ListInfoC1 = new List<LocalInfoC1>();
            ListQA = new List<LocalQA>();
            InitSuccess = false;
            ErrorMessage = "未加载资讯信息";
        }

        /// <summary>  
        /// 异步下载大图  
        /// </summary>  
        private static void DownloadPicAynsc(string name, string url)
        {
            // Both paths are made absolute and compared by prefix, so a name resolving outside the
            // pic folder is skipped; case is ignored as in Windows paths. Because basePath ends in
            // "\pic\", a sibling folder such as "pic2" does not match the prefix.
            string basePath = Path.GetFullPath(CurrPath);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Creates the pic folder if it is absent, and does nothing if it already exists.
            Directory.CreateDirectory(basePath);
            WebClient wc = new WebClient();
            // A relative or null URL cannot be downloaded; that picture is skipped.
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                return;
            // Returns at once; the file is written in the background after the call.
            wc.DownloadFileAsync(uri, fullPath);
        }

        internal static string CurrPath
        {
            get
            {
                // Read again on every call, so it follows any change of the current directory.
                return Environment.CurrentDirectory + "\\pic\\";
            }
        }
    }
}
