namespace JalnoRen.UI.Client
{
    /// <summary>
    /// The instance properties read and write the static fields, so every instance shares one set
    /// of values.
    /// </summary>
    public class globla
    {   
        public static string user = "";
        public static string userx = "";
        public static string kslx = "";


        /// <summary>
        /// This is a method, not a constructor. The fields stay empty until it is called.
        /// </summary>
        public void Globalparams()
        {
            user = "abcd";
            userx = "cs";
        }

        public string User { get { return user; } set { user = value; } }

        public string Kslx { get { return kslx; } set { kslx = value; } }

        public string Userx { get { return userx; } set { userx = value; } }
    }
}
