using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.Text;
using CryptoLib;
using JalnoRen.Model;
using JalnoRen.UI.Client;
using JalnoRen.UI.DataService;
using JalnoRen.UI.InformationService;
using JalnoRen.UI.LoginService;
using JalnoRen.UI.Model;
using Xunit;

namespace JalnoRen.Tests
{
    /// <summary>
    /// The client's network jobs through its own proxies and helpers, built as UIHelper and the view
    /// models build them, against the stand-in server.
    /// </summary>
    public class ServerTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public ServerTests(ServerFixture server)
        {
            _server = server;
        }

        private LoginResponse Login(string userName, string password)
        {
            // As LoginViewModel builds the claim.
            var zjcc = new ZJCryptoClient();
            var client = new LoginServiceClient(new BasicHttpBinding(), new EndpointAddress(_server.BaseUrl + "LoginService.svc"));
            // Both fields are encoded, so sending the plain text would not match what the server
            // decodes.
            return client.Login(new ZJClaim { UserName = zjcc.PublicEncrept(userName), Password = zjcc.PublicEncrept(password) });
        }

        private RegisterResponse Register(string userName, string password, string confirmation)
        {
            // As RegisterDialogViewModel.OnRegister sends it.
            string req = JsonHelper.Serialize(new RegisterData { userName = userName, passWord = password, passWord2 = confirmation, email = "bob@example.com", Phone = "10000" });
            var http = new LTHttpWebRequest();
            http.Create(_server.BaseUrl + "Account/Regist");
            // The server routes any path that starts with /Account/Regist to its Register handler
            // and answers with a JSON RegisterResponse.
            return JsonHelper.Deserialize<RegisterResponse>(http.WritePostAndGetResponse(Encoding.UTF8, req, "application/Json"));
        }

        private DataServiceClient DataService()
        {
            return new DataServiceClient(new BasicHttpBinding(), new EndpointAddress(_server.BaseUrl + "DataService.svc"));
        }

        [Fact]
        public void LoginAcceptsOnlyTheSampleAccountsPassword()
        {
            // The copied sample data must hold the account student with password 123456.
            LoginResponse response = Login("student", "123456");
            Assert.Equal(LoginCode.Success, response.Code);
            Assert.False(string.IsNullOrEmpty(response.TokenString));
            Assert.Equal(LoginCode.InvalideUser, Login("student", "wrong").Code);
        }

        [Fact]
        public void RegistrationRefusesADifferingConfirmationAndTakesANewNameOnce()
        {
            // The stub checks in this order: empty fields give 2, a differing confirmation gives
            // 3, and a taken name gives 1. Here pw2 differs from pw1, so the result is 3 and bob
            // is not stored.
            RegisterResponse differing = Register("bob", "pw1", "pw2");
            Assert.NotEqual(0, differing.StatusCode);
            Assert.False(string.IsNullOrEmpty(differing.StatusDescription));
            // Success leaves StatusCode at 0 and appends "bob<TAB>pw1" to accounts.txt.
            Assert.Equal(0, Register("bob", "pw1", "pw1").StatusCode);
            // bob is now in the file, so the name check answers 1 even with a matching
            // confirmation.
            RegisterResponse again = Register("bob", "pw2", "pw2");
            Assert.NotEqual(0, again.StatusCode);
            Assert.False(string.IsNullOrEmpty(again.StatusDescription));
            // The test expects login to find the line that registration appended, with the first
            // password.
            Assert.Equal(LoginCode.Success, Login("bob", "pw1").Code);
        }

        [Fact]
        public void ActivationIsRefused()
        {
            // The activation service always refuses, so a valid token still ends in a non-Success
            // code with a message.
            ActivationResponse response = DataService().Activate(new ActivationRequest { MCode = "MC01", SN = "SN-0001", TokenString = Login("student", "123456").TokenString });
            Assert.NotEqual(ActivationCode.Success, response.Code);
            Assert.False(string.IsNullOrEmpty(response.Message));
        }

        [Fact]
        public void RootPkgLoadsAndEveryCourseItListsDownloadsAndNeedsUpdateOnlyForAnotherVersion()
        {
            DataServiceClient client = DataService();
            var web = new WebClient();

            // As RootPkgDownloader: root.pkg is read as FileHelper.Load does (BinaryFormatter, no GZip).
            ProgramCategoryModel root = (ProgramCategoryModel)new BinaryFormatter().Deserialize(new MemoryStream(web.DownloadData(new Uri(client.GetRootPkgUrl()))));
            Assert.NotEmpty(root.GetCourseUIDs());
            foreach (Guid uid in root.GetCourseUIDs())
            {
                // As CourseDownloader: the URL, "//", then FileHelper.GuidToCourseFileName's name.
                string fileName = uid.ToString("N") + ".crs";
                // The "//" leaves an empty path segment, which the server's file handler drops
                // when it maps the URL onto the data folder.
                CourseModel full = ServerFixture.Decompress<CourseModel>(web.DownloadData(new Uri(client.GetCourseDownloadUrl(uid, false) + "//" + fileName)));
                Assert.Equal(uid, full.UID);
                Assert.Equal(uid, ServerFixture.Decompress<CourseModel>(web.DownloadData(new Uri(client.GetCourseDownloadUrl(uid, true) + "//" + fileName))).UID);
                // NeedUpdate is false for the version the course file carries and true for any
                // other GUID.
                Assert.False(client.NeedUpdate(uid, full.VersionUID));
                Assert.True(client.NeedUpdate(uid, Guid.NewGuid()));
            }
        }

        [Fact]
        public void InformationAnswersChannelsAndNewsAsTheDataFileHoldsThem()
        {
            Guid news = Guid.NewGuid(), exams = Guid.NewGuid(), n1 = Guid.NewGuid();
            // Each line is tab-separated: kind, then parent (0 or a channel id), own id, order,
            // name, and for news a URL. The one channel under pid 1 must not appear in the pid 0
            // list.
            File.WriteAllLines(Path.Combine(_server.Folder, "info.txt"), new[]
            {
                "channel\t0\t" + news + "\t1\t新闻",
                "channel\t0\t" + exams + "\t2\t考试",
                "channel\t1\t" + Guid.NewGuid() + "\t1\t子栏目",
                "news\t" + news + "\t" + n1 + "\t1\t报名开始\thttp://www.exam.example/n1",
                "news\t" + news + "\t" + Guid.NewGuid() + "\t2\t成绩公布\thttp://www.exam.example/n2",
                "news\t" + exams + "\t" + Guid.NewGuid() + "\t1\t考试大纲\thttp://www.exam.example/n3"
            });
            var client = new GetInformationClient(new BasicHttpBinding(), new EndpointAddress(_server.BaseUrl + "InformationService.svc"));

            // As InfoMgr.InitInformation: the channels under pid 0, then a channel's news by id and count.
            var channels = client.GetChannel(new GetChannel_REQ { pid = 0 }).ChannelList.Select(c => new LocalChannel(c)).ToList();
            // Channels come back in file order, and the child channel is left out.
            Assert.Equal(new[] { news, exams }, channels.Select(c => c.Uid));
            Assert.Equal(new[] { "新闻", "考试" }, channels.Select(c => c.Name));
            // count = 1 limits the news of the first channel to one item, the one with order 1.
            LocalNews first = Assert.Single(client.GetNews(new GetNews_REQ { id = news, count = 1 }).NewsList.Select(n => new LocalNews(news, n)));
            Assert.Equal(new object[] { news, n1, 1, "报名开始", "http://www.exam.example/n1" }, new object[] { first.ChannelUid, first.Uid, first.Order, first.Name, first.Url });
        }
    }
}
