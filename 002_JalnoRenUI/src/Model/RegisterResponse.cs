/*
 * Holds a registration result as a numeric status code and a text description, which stay 0 and
 * null until set.
 */
namespace JalnoRen.UI.Model
{
    public class RegisterResponse
    {
        private int _statusCode;
        private string _statusDescription;

        public int StatusCode
        {
            get { return _statusCode; }
            set { _statusCode = value; }
        }

        public string StatusDescription
        {
            get { return _statusDescription; }
            set { _statusDescription = value; }
        }
    }
}
