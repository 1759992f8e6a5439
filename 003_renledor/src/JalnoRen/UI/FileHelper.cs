/*
 * Builds the client's folder layout under the roaming application-data folder and saves or loads
 * objects there with BinaryFormatter, either raw or gzip-compressed. Paths are built in layers:
 * the manufacturer folder, the application folder inside it, a shared courses folder with one
 * ".crs" file per course, and one folder per user with one ".str" file per course. The saving
 * methods open the file directly and do not create folders, so the Create...IfNotExists methods
 * and InitUserFolders must run first. Both load methods pass every type name in the file through
 * the nested ModelBinder and turn any failure into default(T).
 */
using System;
using System.IO;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using JalnoRen.UI;
using JalnoRen.UI.Client;


namespace JalnoRen.UI
{
    /// <summary>
    /// 此类为JalnoRen将文件存放在用户本地前，获取路径等基本操作
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// lazetest运行后在本地的应用程序路径
        /// </summary>
        public static string AppDataPath
        {
            // Reads RelativeAppDataDir on each call. CourseDownloadDir's initializer calls this
            // getter, so RelativeAppDataDir must stay declared above it, or the courses path would
            // be built before it is set.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), RelativeAppDataDir); }
        }

        /// <summary>
        /// 制造商的基本路径
        /// </summary>
        public static string ManufactureDirPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.EN_ManufactureName);
            }
        }

        /// <summary>
        /// 客户端运行文件的所在路径
        /// </summary>
        public static string ExePath
        {
            // The executable's own folder, which is separate from the application-data tree.
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        /// <summary>
        /// 应用程序数据的相对路径
        /// </summary>
        public static string RelativeAppDataDir = Constants.EN_ManufactureName + "\\" + Constants.EN_SoftwareName;
        /// <summary>
        /// 课程文件的下载路径
        /// </summary>
        public static string CourseDownloadDir = AppDataPath + "\\courses";

        /// <summary>
        /// 用户数据文件的保存目录
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        public static string GetUserDataFolder(string userName)
        {
            // Only builds the path; InitUserFolders is what creates the folder.
            return Path.Combine(AppDataPath, userName);
        }

        /// <summary>
        /// 初始化用户自己的文件夹
        /// </summary>
        /// <param name="userName">用户名</param>
        public static void InitUserFolders(string userName)
        {
            if (!Directory.Exists(GetUserDataFolder(userName)))
            {
                Directory.CreateDirectory(GetUserDataFolder(userName));
            }
        }



        /// <summary>
        /// 客户端序列化保存对象，大文件执行压缩操作
        /// </summary>
        public static void SaveAndCompress<T>(T obj, string fileName)
        {
            // FileMode.Create replaces any existing file. The gzip stream is disposed before the
            // file stream, so the compressed trailer is written before the file closes. Data is
            // always compressed, whatever its size, and any write error reaches the caller.
            using (var fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var compressedStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Compress))
            {
                var bf = new BinaryFormatter();
                bf.Serialize(compressedStream, obj);
            }
        }



        /// <summary>
        /// 客户端系列化反序列化对象
        /// </summary>
        public static T LoadAndDecompress<T>(string fileName) where T : class
        {
            try
            {
                // A missing file, corrupt or uncompressed data, a type that ModelBinder rejects,
                // or a failed cast all end in the catch, so the caller gets null and cannot tell
                // these cases apart. A file written by Save is not gzip data, so reading it here
                // also gives null.
                using (var fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                using (var compressedStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Decompress))
                {
                    var bf = new BinaryFormatter();
                    // Without this binder, the formatter would load whatever type the file names.
                    bf.Binder = new ModelBinder();
                    return (T)bf.Deserialize(compressedStream);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }


        /// <summary>
        /// 保存数据
        /// </summary>
        public static void Save<T>(T obj, string fileName)
        {
            // Works like SaveAndCompress without compression; only Load can read the result.
            using (Stream fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fileStream, obj);
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        public static T Load<T>(string fileName)
        {
            Stream fileStream = null;
            try
            {
                fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new ModelBinder();
                var result = (T)bf.Deserialize(fileStream);
                fileStream.Close();
                return result;
            }
            catch (Exception)
            {
                // This is null for a reference type; for a value type it is that type's zero
                // value, which looks the same as a stored zero.
                return default(T);
            }
            finally
            {
                // Closes the stream on the failure paths as well; on success it was already
                // closed, and closing it again does nothing.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

        }

        /// <summary>
        /// 公司目录
        /// </summary>
        public static void CreateManufactureDirIfNotExists()
        {
            if (!Directory.Exists(ManufactureDirPath))
            {
                Directory.CreateDirectory(ManufactureDirPath);
            }
        }

        /// <summary>
        /// 在appdata目录下，初始化应用程序目录
        /// </summary>
        public static void CreateAppdataDirIfNotExists()
        {
            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
        }

        /// <summary>
        ///  初始化course目录
        /// </summary>
        public static void CreateCourseDirIfNotExists()
        {
            // Creates the outer folders first, then the courses folder inside them.
            CreateManufactureDirIfNotExists();
            CreateAppdataDirIfNotExists();
            if (!Directory.Exists(CourseDownloadDir))
            {
                Directory.CreateDirectory(CourseDownloadDir);
            }
        }




        #region GetFile

        /// <summary>
        /// 将Guid转化为课程文件名
        /// </summary>
        /// <param name="uid">课程唯一id</param>
        /// <returns></returns>
        public static string GuidToCourseFileName(Guid uid)
        {
            // Guid.ToString() gives the 36-character form with four hyphens. Splitting on '-' and
            // joining again removes them, so xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx becomes 32 hex
            // digits followed by ".crs".
            return String.Join("", uid.ToString().Split('-')) + ".crs";
        }

        /// <summary>
        /// 将课程id转化为进度文件名
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public static string GuidToStairFileName(Guid uid)
        {
            // Uses the same 32-digit name as the course file, but ends in ".str".
            return String.Join("", uid.ToString().Split('-')) + ".str";
        }

        /// <summary>
        /// 课程存放路径
        /// </summary>
        public static string GetCourseFileName(Guid courseUID)
        {
            // Course files sit in the shared courses folder, so every user reads the same file for
            // a given course.
            return Path.Combine(CourseDownloadDir, GuidToCourseFileName(courseUID));
        }

        /// <summary>
        /// 不同用户看同一门课程，存放进度文件路径
        /// </summary>
        public static string GetStairFileName(string userName, Guid courseUID)
        {
            // Progress files sit in each user's own folder, so two users of one course keep
            // separate .str files.
            return Path.Combine(GetUserDataFolder(userName), GuidToStairFileName(courseUID));
        }
        #endregion

        /// <summary>
        /// 反序列化时只放行本程序自己的类型（课程、目录、进度）及其用到的List和Guid，其它类型一律拒绝
        /// </summary>
        private sealed class ModelBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set to false, a name that cannot be resolved gives null
                // instead of an exception, and ResolveAssembly limits which assemblies are
                // searched.
                Type type = Type.GetType(typeName + ", " + assemblyName, ResolveAssembly, null, false);
                if (type == null || !IsAllowed(type))
                {
                    // The load methods catch this exception and return default(T), so a rejected
                    // file reads the same as a missing one.
                    throw new SerializationException("不允许反序列化的类型：" + typeName + ", " + assemblyName);
                }
                return type;
            }

            /// <summary>
            /// 只在本程序集和mscorlib中查找类型，不加载其它程序集
            /// </summary>
            private static System.Reflection.Assembly ResolveAssembly(System.Reflection.AssemblyName name)
            {
                // Compares only the simple assembly name, so the version and key recorded in the
                // stream are ignored. Any other assembly gives null, which makes Type.GetType
                // return null and the type be rejected.
                if (name.Name == typeof(ModelBinder).Assembly.GetName().Name)
                {
                    return typeof(ModelBinder).Assembly;
                }
                if (name.Name == typeof(object).Assembly.GetName().Name)
                {
                    return typeof(object).Assembly;
                }
                return null;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsGenericType)
                {
                    // A generic type passes only if it is List<T> and its element type passes the
                    // same check, applied recursively; List<List<Guid>> passes, while a Dictionary
                    // fails.
                    return type.GetGenericTypeDefinition() == typeof(List<>) && IsAllowed(type.GetGenericArguments()[0]);
                }
                // A non-generic type passes only if it is declared in this assembly or is Guid;
                // other mscorlib types, such as string, fail this test.
                return type.Assembly == typeof(ModelBinder).Assembly || type == typeof(Guid);
            }
        }
    }


}
