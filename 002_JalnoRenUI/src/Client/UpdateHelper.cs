/*
 * Asks the data service for the latest version number for this school and compares it with the
 * local Constants.Version. RunUpdatorIfNeeded reports its outcome only through static properties
 * (ServerResponsed, NeedUpdate, Error), which a caller reads before deciding to call StartUpdator.
 */
using System;
using System.Reactive.Subjects;
using System.Reactive.Threading;
using System.Reactive.Linq;

using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


using JalnoRen.UI.DataService;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.Client
{
    public class UpdateHelper
    {
        public static bool NeedUpdate { get; set; }
        public static bool ServerResponsed { get; set; }
        public static string Error { get; set; }

        public static void RunUpdatorIfNeeded()
        {
            DataServiceClient client = UIHelper.GetDataServiceClient();
            try
            {
                // Any exception from this call, such as a failed connection, goes to the catch,
                // where ServerResponsed and NeedUpdate are left unchanged.
                int serverVersion = client.GetVersionNumber(Constants.SchoolUID);

                ServerResponsed = true;

                // Example: a local Version of 3 against a server value of 5 sets NeedUpdate. Equal
                // or lower server values leave it as it was.
                if (Constants.Version < serverVersion)
                {
                    NeedUpdate = true;
                    return;
                }

            }
            catch (Exception)
            {
                Error = Constants.CannotGetUpdationList;
             
            }
        }

        internal static void StartUpdator()
        {
            // The updater must sit in the same directory as the running executable. Process.Start
            // throws if the file is missing.
            Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "JalnoRen.Update.Updator.exe"));
        }
    }
}
