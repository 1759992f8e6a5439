// Stand-in for the servers that the client (JalnoRen.UI) and the exam program (renledor) call and
// that can't be had here: the login service, the account registration address, the data service,
// the information service, plain file downloads, and renledor's serial-number SOAP service. The
// activation and the serial-number services are licence servers: they always refuse. Everything
// is answered from the data folder on 127.0.0.1:PORT (README lists the addresses and the folder):
//     mono JalnoRenServer.exe DATA_FOLDER PORT
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using JalnoRen.UI.DataService;
using JalnoRen.UI.InformationService;
using JalnoRen.UI.LoginService;
using JalnoRen.UI.Model;

namespace JalnoRenServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]);
            string baseUrl = "http://127.0.0.1:" + int.Parse(args[1]) + "/";

            // One host a service (Mono serves only one endpoint of a host), with the exact host name
            // and no base address (so no help page): they listen on 127.0.0.1 only, and the
            // HttpListener below shares the port with them.
            var services = new Services(folder, baseUrl + "files/");
            var binding = new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact };
            Open(services, typeof(ILoginService), binding, baseUrl + "LoginService.svc");
            Open(services, typeof(IDataService), binding, baseUrl + "DataService.svc");
            Open(services, typeof(IGetInformation), binding, baseUrl + "InformationService.svc");

            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "files/");
            listener.Prefixes.Add(baseUrl + "Account/Regist/");
            listener.Prefixes.Add(baseUrl + "Register.asmx/");
            listener.Start();

            Console.WriteLine("LoginUrl=" + baseUrl + "LoginService.svc");
            Console.WriteLine("RegisterUrl=" + baseUrl + "Account/Regist");
            Console.WriteLine("DataServiceUrl=" + baseUrl + "DataService.svc");
            Console.WriteLine("InformationServiceUrl=" + baseUrl + "InformationService.svc");
            Console.WriteLine("Serial-number service: " + baseUrl + "Register.asmx");
            Console.WriteLine("Files: " + baseUrl + "files/");
            Console.WriteLine("Serving " + folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, folder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(context.Request.Url + ": " + ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Open(Services services, Type contract, BasicHttpBinding binding, string address)
        {
            var host = new ServiceHost(services);
            host.AddServiceEndpoint(contract, binding, address);
            host.Open();
        }

        private static void Answer(HttpListenerContext context, string folder)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            if (path.StartsWith("/files/"))
            {
                // The client joins a course folder's address and the file name with "//": empty
                // segments are skipped.
                string file = Path.Combine(new[] { folder }.Concat(path.Substring(7).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());
                if (File.Exists(file))
                    Write(context, "application/octet-stream", File.ReadAllBytes(file));
                else
                    context.Response.StatusCode = 404;
            }
            else if (path.StartsWith("/Account/Regist"))
                Write(context, "application/json", Encoding.UTF8.GetBytes(Register(folder, ReadBody(context))));
            else
                Write(context, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(RefuseSerial(ReadBody(context))));
        }

        /// <summary>
        /// RegisterData (JSON) in, RegisterResponse out: a new name is added to accounts.txt; an empty
        /// name or password, a confirmation (passWord2) that differs and a name already there are
        /// refused.
        /// </summary>
        private static string Register(string folder, string body)
        {
            var serializer = new JavaScriptSerializer();
            RegisterData data = serializer.Deserialize<RegisterData>(body);
            string accounts = Path.Combine(folder, "accounts.txt");
            var response = new RegisterResponse();
            if (string.IsNullOrEmpty(data.userName) || string.IsNullOrEmpty(data.passWord))
            {
                response.StatusCode = 2;
                response.StatusDescription = "请输入用户名和密码";
            }
            else if (data.passWord2 != data.passWord)
            {
                response.StatusCode = 3;
                response.StatusDescription = "两次输入的密码不一致";
            }
            else if (File.ReadAllLines(accounts).Any(l => l.Split('\t')[0] == data.userName))
            {
                response.StatusCode = 1;
                response.StatusDescription = string.Format("用户名“{0}”已经在使用", data.userName);
            }
            else
                File.AppendAllText(accounts, data.userName + "\t" + data.passWord + Environment.NewLine);
            return serializer.Serialize(response);
        }

        /// <summary>
        /// renledor's GetRegisterCode (SOAP 1.1, http://tempuri.org/), a licence server: the result is
        /// always a refusal and rsa stays empty.
        /// </summary>
        private static string RefuseSerial(string body)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", tempuri = "http://tempuri.org/";
            string machineCode = (string)XDocument.Parse(body).Descendants(tempuri + "machineCode").FirstOrDefault();
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(tempuri + "GetRegisterCodeResponse",
                    new XElement(tempuri + "GetRegisterCodeResult", string.Format("机器码“{0}”的注册码申请被拒绝：此服务器为替身，不发放注册码", machineCode)),
                    new XElement(tempuri + "rsa", ""))))).ToString();
        }

        private static string ReadBody(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static void Write(HttpListenerContext context, string contentType, byte[] bytes)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
