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
    /// over a temporary copy of the sample data folder stubs/JalnoRenServer/data (tests write to
    /// it); kills it at the end.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        private readonly Process _server;

        public string Folder { get; private set; }
        public string BaseUrl { get; private set; }

        public ServerFixture()
        {
            // tests/JalnoRen.Tests/bin/CONFIGURATION/net48 -> stubs/JalnoRenServer
            string dir = Path.GetDirectoryName(new Uri(typeof(ServerFixture).Assembly.CodeBase).LocalPath);
            // Five ".." steps climb from the test output directory to the repository root.
            string server = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "..", "stubs", "JalnoRenServer"));
            string data = Path.Combine(server, "data");
            Folder = Path.Combine(Path.GetTempPath(), "JalnoRenServer-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                // Cutting the data prefix off each path keeps its subfolders under the new folder.
                string copy = Folder + file.Substring(data.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            // Port 0 lets the OS choose a free port. It is released at once so the server can bind
            // it, which leaves a short window in which another process could take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";

            // The configuration name is the parent of the net48 directory, so a Debug test run
            // starts the Debug server.
            string exe = Path.Combine(server, "bin", Path.GetFileName(Path.GetDirectoryName(dir)), "net48", "JalnoRenServer.exe");
            _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}", exe, Folder, port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // It writes "Serving FOLDER" once every service listens.
            Task<string> ready = Task.Run(() =>
            {
                string line;
                // Lines are read until one starts with "Serving" or until output ends, in which
                // case line is null.
                while ((line = _server.StandardOutput.ReadLine()) != null && !line.StartsWith("Serving")) { }
                return line;
            });
            // Startup fails on either a 60-second timeout or a null result, meaning the process
            // exited before it was ready.
            if (!ready.Wait(TimeSpan.FromSeconds(60)) || ready.Result == null)
            {
                // A constructor that throws hands out no object, so Dispose is called here to kill
                // the process and remove the copied folder.
                Dispose();
                throw new InvalidOperationException("JalnoRenServer did not start: " + exe);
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
            // The recursive delete also removes files that tests wrote, such as the new account
            // lines and info.txt.
            Directory.Delete(Folder, true);
        }
    }
}
