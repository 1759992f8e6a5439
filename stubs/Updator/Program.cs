// Stand-in for the client's updater JalnoRen.Update.Updator.exe, an outside program that can't be
// had: when the server's version is newer than Constants.Version, UpdateHelper.StartUpdator starts
// it (no arguments) from the folder of JalnoRen.UI.exe and the client closes. It only says that an
// update was asked for and that no update package exists here, and exits.
using System;

namespace JalnoRen.Update.Updator
{
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("客户端请求了更新。");
            Console.WriteLine("此更新程序为替身，这里没有更新包，客户端未更新。");
        }
    }
}
