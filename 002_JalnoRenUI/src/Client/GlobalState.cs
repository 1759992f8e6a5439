namespace JalnoRen.UI.Client
{
    /// <summary>
    /// The instance properties read and write the static fields, so every instance shares one set
    /// of values.
    /// </summary>
    public class GlobalState
    {   
        public static string exerciseMode = "";
        public static string questionNo = "";
        public static string examName = "";


        /// <summary>
        /// This is a method, not a constructor. The fields stay empty until it is called.
        /// </summary>
        public void Globalparams()
        {
            exerciseMode = "abcd";
            questionNo = "cs";
        }

        public string ExerciseMode { get { return exerciseMode; } set { exerciseMode = value; } }

        public string ExamName { get { return examName; } set { examName = value; } }

        public string QuestionNo { get { return questionNo; } set { questionNo = value; } }
    }
}
