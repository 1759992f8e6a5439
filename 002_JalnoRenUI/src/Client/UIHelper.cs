/*
 * Collects static helpers for the client UI. It builds WCF proxies over plain HTTP to URLs held in
 * Constants, reads a machine code from the C: volume serial, and loads the saved program category
 * through FileHelper. It can restart the app, and it can hand a number to an external program
 * through a text file and then start that program. It also hashes text to MD5 hex and builds
 * course web links that carry the user token. The class keeps no fields, so its methods share
 * nothing except Constants, UIGlobal.UserToken and the files they read or write.
 */
using System;
using System.Linq;
using System.ServiceModel;
using JalnoRen.UI.DataService;
using JalnoRen.UI.LoginService;
using JalnoRen.Model;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using JalnoRen.UI.InformationService;
using System.Management;

namespace JalnoRen.UI.Client
{
    /// <summary>
    /// The class is static and has no fields, so each method works only from its arguments,
    /// Constants, UIGlobal and the disk. The class itself puts no required order on its methods.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Returns a new proxy on every call and caches nothing, so the caller owns each instance
        /// and is the one to close or abort it.
        /// </summary>
        public static DataServiceClient GetDataServiceClient()
        {
            // A default BasicHttpBinding sends SOAP over HTTP with no security and a 65,536-byte
            // default limit on received messages. Larger replies fail unless the binding is
            // configured here.
            var binding = new BasicHttpBinding();
            // The URL is read from Constants.DataServiceUrl on each call. The service behind it
            // must expose a matching basicHttp endpoint, or the first call through the proxy
            // fails.
            var address = new EndpointAddress(Constants.DataServiceUrl);
            return new DataServiceClient(binding, address);
        }

        /// <summary>
        /// Follows the same pattern as the data service factory but points at Constants.LoginUrl.
        /// Each call gives a separate proxy for the caller to close.
        /// </summary>
        public static LoginServiceClient GetLoginServiceClient()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            EndpointAddress address = new EndpointAddress(Constants.LoginUrl);
            return new LoginServiceClient(binding, address);
        }
        /// <summary>
        /// Builds a new proxy for Constants.InformationServiceUrl with the same default binding, so
        /// the size and security defaults noted for the data service apply here too.
        /// </summary>
        public static GetInformationClient GetInformationClient()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            EndpointAddress address = new EndpointAddress(Constants.InformationServiceUrl);
            return new GetInformationClient(binding, address);
        }


        /// <summary>
        /// Returns an eight-character code taken from the volume serial number of drive C:, read
        /// through WMI. A failure returns a fixed string instead of throwing, so callers get a
        /// string either way.
        /// </summary>
        public static string GetMCode()
        {
            try
            {
                ManagementClass mc = new ManagementClass("win32_Processor");                
                // The object path selects the logical disk whose DeviceID is c:. A machine with no
                // C: drive therefore lands in the catch.
                ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");                //C为要取得哪个硬盘的卷标
                // A serial such as 1A2B3C4D is returned whole. A serial shorter than eight
                // characters makes Substring throw, and a missing value makes ToString throw; both
                // end in the fallback.
                return mo.GetPropertyValue("VolumeSerialNumber").ToString().Substring(0, 8);
            }
            catch (Exception ex)
            {
                // Every machine whose lookup fails gets this same code, so those machines can't be
                // told apart by it.
                return "ABCDABCD";
            }
        }


        /// <summary>
        /// Reads the program category from the file named by Constants.File_ProgramCategory inside
        /// FileHelper.AppDataPath. How a missing or unreadable file is handled is left to
        /// FileHelper.Load.
        /// </summary>
        public static ProgramCategoryModel LoadProgramCategory()
        {
            return FileHelper.Load<ProgramCategoryModel>(System.IO.Path.Combine(FileHelper.AppDataPath, Constants.File_ProgramCategory));
        }
        /// <summary>
        /// Relaunches the application in two steps: a new copy is requested first, then the running
        /// WPF instance is closed.
        /// </summary>
        public static void Restart()
        {
            // WinForms' Application.Restart starts a new process for the same executable.
            System.Windows.Forms.Application.Restart();
            // Shutdown comes after the restart request, so the new copy is already asked for while
            // this one still runs. Shutdown then ends the WPF application of the current instance.
            System.Windows.Application.Current.Shutdown();

        }
        /// <summary>
        /// Launches the external tool on module 1. First it writes the module number to txt.txt
        /// under the AppData folder, then it starts the first renledor.exe found. It returns true
        /// once the process has been started, not when the tool finishes. Any exception gives
        /// false.
        /// </summary>
        public static bool StartAECApp()
        {
            try
            {

                // Root of the per-user folder under roaming AppData that holds the hand-off file.
                // The folder must already exist, because CreateText does not create directories;
                // it would throw and the method would return false.
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                // Every StartAECApp method writes this same txt.txt, so the most recent call
                // decides its content.
                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                // CreateText opens the file for UTF-8 writing and truncates any old content, so
                // after this write the file holds only this method's number.
                StreamWriter sw = fi.CreateText();
                string[] s =new string[]{
"1"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                // Closing flushes the text to disk before the external program starts, so the file
                // is complete by the time the process exists.
                sw.Close();
                Process p = new Process();
              // First candidate: Constants.ACEAppExe inside Constants.ACEAppFolder under Program
              // Files.
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              // Third candidate: the same folder and file under Program Files (x86). It is built
              // here but checked last.
              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              // Working directory used when the AppData copy is chosen; it is the folder that
              // holds path3.
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              // Second candidate: renledor.exe in subfolder 1 of the same AppData folder that
              // holds txt.txt.
              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                // Both stay empty when no candidate exists. Process.Start then throws
                // InvalidOperationException because no file name is set, and the catch turns that
                // into false after txt.txt has already been rewritten.
                string exePath="";
                string exeStrPath="";

                // The checks run in a fixed priority: Program Files, then the AppData copy, then
                // Program Files (x86). If all three exist, the Program Files copy is started.
                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    // Each branch uses the folder of the executable it found as the working
                    // directory.
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }
                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    // These are set outside the branches, so they receive the empty strings when
                    // nothing was found.
                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                // Start returns as soon as the process is launched. The Process object is not
                // kept, so nothing here can later see the program's exit or its code.
                p.Start();
                return true;
            }
            catch
            {
                // Any failure, from writing txt.txt to starting the process, ends here, and the
                // caller sees only false with no detail.
                return false;
            }

        }




        /// <summary>
        /// Runs the same steps and search order as StartAECApp, but writes 2 to the hand-off file.
        /// The fifteen StartAECApp methods differ only in this number, so a change to the file path
        /// or the search must be made in each of them.
        /// </summary>
        public static bool StartAECApp2()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"2"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                // Uses the same priority as StartAECApp, so this method starts the same program as
                // every other number.
                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }



        /// <summary>
        /// Writes 3 to txt.txt, then starts the first program found in the same three places. It
        /// returns true once the launch succeeds and false on any exception.
        /// </summary>
        public static bool StartAECApp3()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"3"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                // The writer is closed before the search begins, so the number is on disk even
                // when no program is found.
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 4 to txt.txt and starts the program found by the shared three-location search.
        /// The result means the launch succeeded, not that the program finished.
        /// </summary>
        public static bool StartAECApp4()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"4"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 5 to txt.txt, then launches the program from Program Files, the AppData copy, or
        /// Program Files (x86), in that order of preference.
        /// </summary>
        public static bool StartAECApp5()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"5"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 6 to txt.txt and starts the program the same way. A missing AppData folder makes
        /// CreateText throw, so the result is false and nothing is launched.
        /// </summary>
        public static bool StartAECApp6()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"6"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 7 to txt.txt before the program search, so the file changes even if no program is
        /// found and the method returns false.
        /// </summary>
        public static bool StartAECApp7()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"7"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 8 to txt.txt and starts the first available program. Each call launches a new
        /// process, even if one is already running.
        /// </summary>
        public static bool StartAECApp8()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"8"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 9 to txt.txt and starts the program. The working directory is the folder of
        /// whichever executable was picked.
        /// </summary>
        public static bool StartAECApp9()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"9"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 10 to txt.txt. Two-digit numbers are written the same way, so the file reads 10
        /// followed by a newline.
        /// </summary>
        public static bool StartAECApp10()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"10"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 11 to txt.txt, then starts the first program found in the shared search.
        /// </summary>
        public static bool StartAECApp11()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"11"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 12 to txt.txt and launches the program. When no candidate exists, it returns
        /// false after the file is already rewritten.
        /// </summary>
        public static bool StartAECApp12()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"12"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 13 to txt.txt and starts the program. The result covers only the launch.
        /// </summary>
        public static bool StartAECApp13()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"13"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 14 to txt.txt, then starts the program from the highest-priority location that
        /// exists.
        /// </summary>
        public static bool StartAECApp14()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"14"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes 15 to txt.txt and starts the program; this is the highest number any StartAECApp
        /// method writes.
        /// </summary>
        public static bool StartAECApp15()
        {
            try
            {

                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通");



                FileInfo fi = new FileInfo(System.IO.Path.Combine(path, "txt.txt"));

                StreamWriter sw = fi.CreateText();
                string[] s = new string[]{
"15"
                        };

                foreach (var item in s)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                Process p = new Process();
              string  aceFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),Constants.ACEAppFolder);
              string acePath = System.IO.Path.Combine(aceFolderPath, Constants.ACEAppExe);

              string aceFolderPath2 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
              string acePath2 = System.IO.Path.Combine(aceFolderPath2, Constants.ACEAppExe);
              string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\");

              string path3 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通\\1\\renledor.exe");


                string exePath="";
                string exeStrPath="";

                if (File.Exists(acePath))
                {
                    exePath = acePath;
                    exeStrPath = aceFolderPath;
                }
                else if (File.Exists(path3))
                {
                    exePath = path3;
                    exeStrPath = folderPath;
                }

                else if (File.Exists(acePath2))
                {
                    exePath = acePath2;
                    exeStrPath = aceFolderPath2;
                }




                    p.StartInfo.FileName = exePath;
                    p.StartInfo.WorkingDirectory = exeStrPath;

                p.Start();
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Hashes the UTF-8 bytes of input with MD5 and returns the 16-byte digest as 32 lowercase
        /// hex characters; for example, abc gives 900150983cd24fb0d6963f7d28e17f72. A null input
        /// makes GetBytes throw instead of returning a hash.
        /// </summary>
        public static string GetMD5Hash(string input)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            // UTF-8 is fixed here, so anything that compares against these hashes must hash the
            // same bytes. Non-ASCII text, such as Chinese characters, gives a different digest
            // under another encoding.
            byte[] bs = Encoding.UTF8.GetBytes(input);

            // The byte array variable is reused to hold the 16-byte digest.
            bs = md5.ComputeHash(bs);
            StringBuilder s = new StringBuilder();

            foreach (byte b in bs)
            {
                // The x2 format writes each byte as exactly two hex digits with a leading zero, so
                // byte 10 becomes 0a and 16 bytes always give 32 characters.
                s.Append(b.ToString("x2").ToLower());
            }
            string strMD5 = s.ToString();

            return strMD5;

        }

        /// <summary>
        /// Builds the Q&amp;A page link for a course. Constants.EvdaLioURL is prefixed with no
        /// separator, so it has to end with a slash. The Guid is written in its default hyphenated
        /// 36-character form. The course and program names are inserted exactly as passed, so they
        /// must already be valid inside a query string. The token is read from UIGlobal.UserToken
        /// at call time, so a link built before login carries whatever token was set then.
        /// </summary>
        public static string GetQAUrl(Guid courseUID, string courseName,string programName)
        {
            return Constants.EvdaLioURL + string.Format("JalnoRen/QA?CourseUID={0}&CourseName={1}&ProgramName={2}&Token={3}",courseUID.ToString(), courseName,programName, UIGlobal.UserToken);

        }
        /// <summary>
        /// Builds the video page link the same way as the Q&amp;A link, differing only in the
        /// JalnoRen/Video path. The same prefix, escaping and token rules apply.
        /// </summary>
        public static string GetVideoUrl(Guid courseUID, string courseName,string programName)
        {

            // string.Format fills {0} to {3} in order, so the arguments must stay in the order
            // CourseUID, CourseName, ProgramName, Token.
            return Constants.EvdaLioURL + string.Format("JalnoRen/Video?CourseUID={0}&CourseName={1}&ProgramName={2}&Token={3}", courseUID.ToString(), courseName,programName, UIGlobal.UserToken);
 
        }
        /// <summary>
        /// Builds the course outline page link like the other two, with the path
        /// JalnoRen/CourseOutline.
        /// </summary>
        public static string GetCourseOutlineUrl(Guid courseUID, string courseName,string programName)
        {
            // string.Format writes a null courseName or programName as an empty string, so the
            // link still forms with that parameter left empty.
            return Constants.EvdaLioURL + string.Format("JalnoRen/CourseOutline?CourseUID={0}&CourseName={1}&ProgramName={2}&Token={3}", courseUID.ToString(), courseName,programName, UIGlobal.UserToken);
        }
    }
}
