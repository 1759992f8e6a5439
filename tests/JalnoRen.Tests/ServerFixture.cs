using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;

namespace JalnoRen.Tests
{
    /// <summary>
    /// Runs the stand-in server (mono JalnoRenServer.exe DATA_FOLDER PORT) on a free loopback port
    /// over a temporary data folder holding one account, alice/secret; kills it at the end.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        private readonly Process _server;

        public string Folder { get; private set; }
        public string BaseUrl { get; private set; }

        public ServerFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "JalnoRenServer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "courses"));
            Directory.CreateDirectory(Path.Combine(Folder, "trial"));
            File.WriteAllText(Path.Combine(Folder, "accounts.txt"), "alice\tsecret\n");

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";

            // tests/JalnoRen.Tests/bin/CONFIGURATION/net48 -> stubs/JalnoRenServer/bin/CONFIGURATION/net48
            string dir = Path.GetDirectoryName(new Uri(typeof(ServerFixture).Assembly.CodeBase).LocalPath);
            string exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "..", "stubs", "JalnoRenServer", "bin",
                Path.GetFileName(Path.GetDirectoryName(dir)), "net48", "JalnoRenServer.exe"));
            _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}", exe, Folder, port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // It writes "Serving FOLDER" once every service listens.
            Task<string> ready = Task.Run(() =>
            {
                string line;
                while ((line = _server.StandardOutput.ReadLine()) != null && !line.StartsWith("Serving")) { }
                return line;
            });
            if (!ready.Wait(TimeSpan.FromSeconds(60)) || ready.Result == null)
            {
                Dispose();
                throw new InvalidOperationException("JalnoRenServer did not start: " + exe);
            }
        }

        /// <summary>
        /// Stores a course under the data folder as FileHelper.SaveAndCompress does (GZip + BinaryFormatter).
        /// </summary>
        public void StoreCourse(string subFolder, Guid uid, object course)
        {
            using (var stream = new GZipStream(File.Create(Path.Combine(Folder, subFolder, uid.ToString("N") + ".crs")), CompressionMode.Compress))
            {
                new BinaryFormatter().Serialize(stream, course);
            }
        }

        /// <summary>
        /// Reads downloaded bytes back as FileHelper.LoadAndDecompress does.
        /// </summary>
        public static T Decompress<T>(byte[] bytes)
        {
            using (var stream = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        public void Dispose()
        {
            if (!_server.HasExited)
                _server.Kill();
            _server.WaitForExit(10000);
            Directory.Delete(Folder, true);
        }
    }
}
