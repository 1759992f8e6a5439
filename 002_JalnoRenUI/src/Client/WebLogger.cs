/*
 * Provides a static Log method whose body does nothing with its arguments.
 */
using JalnoRen.UI.Client;

namespace JalnoRen.UI.Client
{
    public static class WebLogger
    {
        public static void Log(string userName, string message)
        {
        }
    }
}
