// The stand-in's WCF services (see Program.cs): the login, data and information services over the
// client's own contracts, each answer read from the data folder. Activation always refuses.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using CryptoLib;
using JalnoRen.Model;
using JalnoRen.UI.DataService;
using JalnoRen.UI.InformationService;
using JalnoRen.UI.LoginService;

namespace JalnoRenServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Services : ILoginService, IDataService, IGetInformation
    {
        private readonly string _folder;
        private readonly string _filesUrl;

        /// <summary>
        /// folder is the data folder; filesUrl the address of its file downloads, ending with "/".
        /// </summary>
        public Services(string folder, string filesUrl)
        {
            _folder = folder;
            _filesUrl = filesUrl;
        }

        /// <summary>
        /// Plain sign-in over accounts.txt ("name&lt;TAB&gt;password" a line); the claim's fields come
        /// encoded by CryptoLib.
        /// </summary>
        public LoginResponse Login(ZJClaim claim)
        {
            var crypto = new ZJCryptoClient();
            string account = crypto.PrivateDecrept(claim.UserName) + "\t" + crypto.PrivateDecrept(claim.Password);
            if (File.ReadAllLines(Path.Combine(_folder, "accounts.txt")).Contains(account))
                return new LoginResponse { Code = LoginCode.Success, TokenString = Guid.NewGuid().ToString("N") };
            return new LoginResponse { Code = LoginCode.InvalideUser };
        }

        /// <summary>
        /// A licence server: every serial is refused.
        /// </summary>
        public ActivationResponse Activate(ActivationRequest request)
        {
            return new ActivationResponse { Code = ActivationCode.InvalidSN, Message = string.Format("激活码“{0}”无效：此服务器为替身，不接受任何激活码", request.SN) };
        }

        /// <summary>
        /// True when courses/ holds the course with another VersionUID (GZip + BinaryFormatter, as
        /// FileHelper.SaveAndCompress stores it).
        /// </summary>
        public bool NeedUpdate(Guid courseUID, Guid versionNumber)
        {
            using (var stream = new GZipStream(File.OpenRead(Path.Combine(_folder, "courses", CourseFileName(courseUID))), CompressionMode.Decompress))
            {
                return ((CourseModel)new BinaryFormatter().Deserialize(stream)).VersionUID != versionNumber;
            }
        }

        /// <summary>
        /// The folder of the course's file download (trial/ or courses/), to which the client adds
        /// "//" and the file name; null when the data folder lacks the course.
        /// </summary>
        public string GetCourseDownloadUrl(Guid courseUID, bool trial)
        {
            string folder = trial ? "trial" : "courses";
            return File.Exists(Path.Combine(_folder, folder, CourseFileName(courseUID))) ? _filesUrl + folder : null;
        }

        public string GetRootPkgUrl()
        {
            return File.Exists(Path.Combine(_folder, "root.pkg")) ? _filesUrl + "root.pkg" : null;
        }

        public int GetVersionNumber(Guid schoolUID)
        {
            return int.Parse(File.ReadAllText(Path.Combine(_folder, "version.txt")).Trim());
        }

        public int GetPaperVersionNumber(Guid schoolUID)
        {
            return int.Parse(File.ReadAllText(Path.Combine(_folder, "paperversion.txt")).Trim());
        }

        public int TestConn()
        {
            return 0;
        }

        /// <summary>
        /// The course file name as FileHelper.GuidToCourseFileName makes it.
        /// </summary>
        private static string CourseFileName(Guid uid)
        {
            return uid.ToString("N") + ".crs";
        }

        /// <summary>
        /// The tab-separated rows of info.txt of one kind under one parent: channels under their
        /// parent id (pid), news, pic, c1 and qa under their channel's id, c2 under its c1's id.
        /// </summary>
        private string[][] Rows(string kind, object parent)
        {
            return File.ReadAllLines(Path.Combine(_folder, "info.txt")).Select(l => l.Split('\t'))
                .Where(r => r[0] == kind && string.Equals(r[1], parent.ToString(), StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public GetChannel_RESP GetChannel(GetChannel_REQ req)
        {
            return new GetChannel_RESP { ChannelList = Rows("channel", req.pid).Select(r => new Channel { id = Guid.Parse(r[2]), order = int.Parse(r[3]), name = r[4] }).ToArray() };
        }

        public GetNews_RESP GetNews(GetNews_REQ req)
        {
            return new GetNews_RESP { NewsList = Rows("news", req.id).Take(req.count).Select(r => new News { id = Guid.Parse(r[2]), order = int.Parse(r[3]), name = r[4], url = r[5] }).ToArray() };
        }

        public GetPic_RESP GetPic(GetPic_REQ req)
        {
            return new GetPic_RESP { PicList = Rows("pic", req.id).Take(req.count).Select(r => new Pic { id = Guid.Parse(r[2]), order = int.Parse(r[3]), name = r[4], url = r[5], picUrl = _filesUrl + "pictures/" + r[6] }).ToArray() };
        }

        public GetInfo_RESP GetInfo(GetInfo_REQ req)
        {
            return new GetInfo_RESP { c_1List = Rows("c1", req.id).Select(r => new c_1 { id = Guid.Parse(r[2]), order = int.Parse(r[3]), name = r[4],
                c_2List = Rows("c2", r[2]).Select(s => new c_2 { id = Guid.Parse(s[2]), order = int.Parse(s[3]), name = s[4], url = s[5] }).ToArray() }).ToArray() };
        }

        public GetQA_RESP GetQA(GetQA_REQ req)
        {
            return new GetQA_RESP { QAList = Rows("qa", req.id).Take(req.count).Select(r => new QA { id = int.Parse(r[2]), time = DateTime.Parse(r[3]), name = r[4], url = r[5], user = r[6] }).ToArray() };
        }

        public GetQAUrl_RESP GetQAUrl(GetQAUrl_REQ req)
        {
            return new GetQAUrl_RESP();
        }

        public GetSearchUrl_RESP GetSearchUrl()
        {
            return new GetSearchUrl_RESP();
        }
    }
}
