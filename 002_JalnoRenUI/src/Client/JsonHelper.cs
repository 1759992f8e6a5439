/*
 * Wraps one shared JavaScriptSerializer in static Serialize and Deserialize methods that both take
 * the same lock, so callers on different threads use the serializer one at a time.
 */
using System.Web.Script.Serialization;

namespace JalnoRen.UI.Client
{
    public class JsonHelper
    {
        private static JavaScriptSerializer serializer = new JavaScriptSerializer();
        private static object _lock = new object();
        public static string Serialize<T>(T data)
        {
            lock (_lock)
            {
                return serializer.Serialize(data);
            }
        }

        public static T Deserialize<T>(string input)
        {
            lock (_lock)
            {
                return (T)serializer.Deserialize(input, typeof(T));
            }
        }
    }
}
