/*
 * Carries the values of a registration form: user name, password, a second password value, email
 * and phone. Each property only stores and returns its field; nothing here checks, trims or
 * compares the values, passWord against passWord2 included.
 */
namespace JalnoRen.UI.Model
{
    public class RegisterData
    {
        private string _userName;
        private string _passWord;
        private string _passWord2;
        private string _email;
        private string _phone;

        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string passWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }

        public string passWord2
        {
            get { return _passWord2; }
            set { _passWord2 = value; }
        }

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
    }
}
