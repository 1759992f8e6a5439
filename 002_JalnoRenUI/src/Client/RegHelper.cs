/*
 * Stores client settings in the current user's registry under Software\<manufacturer>\<software>.
 * The base key holds the install flag, the program version and the paper version. Each user gets a
 * subkey named after the user name, holding granted resources, an initialised flag and favourite
 * programs. RegInit creates the base key and must run before GetVersion or GetPaperVersion, which
 * only open the key and throw if it is missing. User methods go through GetUserReg, which creates
 * the user subkey on demand.
 */
using System;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace JalnoRen.UI.Client
{
    public static class RegHelper
    {
        
        public static string RegBaseAddress = "Software\\" + JalnoRen.UI.Client.Constants.EN_ManufactureName + "\\" + JalnoRen.UI.Client.Constants.EN_SoftwareName;


        /// <summary>
        /// Grants a resource by adding a hash to the user's RegAllowedRes multi-string value; an
        /// identical grant is not added a second time.
        /// </summary>
        public static void SetUserRes(Guid resId, string userName, string mCode)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            var resStrings = (string[])regUser.GetValue(Constants.RegAllowedRes);
            var resStringList = new List<String>();
            if (resStrings != null)
                resStringList = resStrings.ToList();
            // The resource id is not stored as plain text. The token matches only when the same
            // user name and mCode are supplied again, as IsResAllowed does.
            var res = UIHelper.GetMD5Hash(userName + mCode + resId.ToString());
            if (resStringList.Contains(res)) { }
            else
            {
                resStringList.Add(res);
                regUser.SetValue(Constants.RegAllowedRes, resStringList.ToArray());
            }
        }
        public static bool IsResAllowed(Guid resId, string userName, string mCode)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            var resStrings = (string[])regUser.GetValue(Constants.RegAllowedRes);
            var resStringList = new List<String>();
            if (resStrings != null)
                resStringList = resStrings.ToList();
            var res = UIHelper.GetMD5Hash(userName + mCode + resId.ToString());
            if (resStringList.Contains(res))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the stored hashes, not resource ids; an absent value gives an empty list.
        /// </summary>
        public static List<String> GetAllowableResources(string userName)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            var resStrings = (string[])regUser.GetValue(Constants.RegAllowedRes);
            if (resStrings == null) return new List<string>();
            return resStrings.ToList();
        }

        public static void SetVersion(int versionNumber)
        {
            var regBase = Registry.CurrentUser.CreateSubKey(RegBaseAddress);
            if (regBase == null) throw new InvalidOperationException(Constants.CannotLoadBaseReg);
            // An int is written as a DWORD, which GetVersion reads back with a direct int cast; a
            // value of another registry type there would make that cast throw.
            regBase.SetValue(Constants.RegVersionNumber, versionNumber);
            regBase.Close();
        }
        public static int GetVersion()
        {
            var regBase = Registry.CurrentUser.OpenSubKey(RegBaseAddress);
            if (regBase == null) throw new InvalidOperationException(Constants.CannotLoadBaseReg);
            var o = regBase.GetValue(Constants.RegVersionNumber);
            regBase.Close();
            // A missing value reads as version 0, so RegInit treats any positive Constants.Version
            // as newer.
            var i = 0;
            if (o != null)
            {
                i = (int)o;
            }
            return i;
        }

        public static void SetPaperVersion(int paperVersionNumber)
        {
            var regBase = Registry.CurrentUser.CreateSubKey(RegBaseAddress);
            if (regBase == null) throw new InvalidOperationException(Constants.CannotLoadBaseReg);
            regBase.SetValue(Constants.RegPaperVersionNumber, paperVersionNumber);
            regBase.Close();
        }
        public static int GetPaperVersion()
        {
            var regBase = Registry.CurrentUser.OpenSubKey(RegBaseAddress);
            if (regBase == null) throw new InvalidOperationException(Constants.CannotLoadBaseReg);
            var o = regBase.GetValue(Constants.RegPaperVersionNumber);
            regBase.Close();
            var i = 0;
            if (o != null) { i = (int)o; }
            return i;
        }
        public static void SetUserInited(string userName)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            regUser.SetValue(Constants.RegUserInited, 1);
        }
        public static bool UserInited(string userName)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            var o = regUser.GetValue(Constants.RegUserInited);
            if (o == null) return false;
            // Only the DWORD 1 written by SetUserInited counts; any other integer gives false.
            if ((int)o == 1)
            {
                return true;
            }
            return false;
        }
        public static void SetFavoriteProgram(Guid[] programUIDs, string userName)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            var programStrings = new List<String>();
            foreach (var uid in programUIDs)
            {
                // Stored in the default Guid string form, which new Guid(string) in
                // GetFavoritePrograms parses back.
                programStrings.Add(uid.ToString());
            }
            regUser.SetValue(Constants.RegFavorite, programStrings.ToArray());
        }
        public static IEnumerable<Guid> GetFavoritePrograms(string userName)
        {
            var regUser = GetUserReg(userName);
            if (regUser == null) throw new InvalidOperationException(Constants.CannotLoadUserReg);
            var o = regUser.GetValue(Constants.RegFavorite);
            if (o == null) { return new List<Guid>(); }
            // One unparsable entry, or a value that is not a string array, discards the whole list
            // and returns an empty one rather than a partial result.
            try
            {
                var programStrings = ((string[])regUser.GetValue(Constants.RegFavorite)).ToList();
                var programUIDs = programStrings.Select(uidString => new Guid(uidString)).ToList();
                return programUIDs;
            }
            catch (Exception)
            {

                return new List<Guid>();
            }

        }
        public static void RegInit()
        {
            var baseReg = Registry.CurrentUser.CreateSubKey(RegBaseAddress);
            if (baseReg == null)
            {
                throw new Exception(Constants.ErrorWhenLoadBaseReg);
            }

            var inited = baseReg.GetValue("Installed");
            int insat;
            try
            {
                // Installed is set to 1 when it is missing or not 1. A value that parses as a
                // number but is not stored as a DWORD makes the int cast throw, which surfaces as
                // ErrorWhenReadRegistry; the key is closed either way.
                if (inited == null || !Int32.TryParse(inited.ToString(), out insat) || ((int)inited != 1))
                {
                    baseReg.SetValue("Installed", 1);
                }
            }
            catch (Exception)
            {
                throw new Exception(Constants.ErrorWhenReadRegistry);
            }
            finally
            {
                baseReg.Close();
            }

            // Stored versions are raised to the constants but never lowered: stored 3 with
            // Constants.Version 5 becomes 5, while stored 7 stays 7.
            var currentVersion = GetVersion();
            if (currentVersion < Constants.Version) SetVersion(Constants.Version);

            var paperVersion = GetPaperVersion();
            if (paperVersion < Constants.PaperVersion)
            {
                SetPaperVersion(Constants.PaperVersion);
            }
        }

        private static RegistryKey GetUserReg(string userName)
        {
            var regDirectoryStr = RegBaseAddress + "\\" + userName;
            // CreateSubKey opens the key writable and creates it when it is absent, so user-level
            // calls work for a user name never seen before.
            var regUser = Registry.CurrentUser.CreateSubKey(regDirectoryStr);
            if (regUser == null)
            {
                throw new Exception(Constants.ErrorWhenReadUserRegistry);
            }
            return regUser;

        }



    }
}
