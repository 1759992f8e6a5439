/*
 * Event data for a login result, holding the success flag, user name, message and token. The
 * constructor takes the message before the token, which differs from the property order.
 */
using System;

namespace JalnoRen.UI.Events
{
    public class LoginedEventArgs:EventArgs
    {
        public bool Success { get; set; }
        public string UserName { get; set; }
        public string Token { get; set; }
        public string Message { get; set; }

        public LoginedEventArgs(bool success,string username,string message,string token)
        {
            this.Success = success;
            this.UserName = username;
            this.Message = message;
            this.Token = token;
        }
    }
}
