/*
 * Carries a test score, fixed in the constructor, as the Score of TestFinishedEventArgs.
 */
using renledor.AddInViews;

namespace renledor.Coursewares.Controls
{
    public class MyTestFinishedEventArgs : TestFinishedEventArgs
    {
        private float _score;

        public MyTestFinishedEventArgs(float score)
        {
            _score = score;
        }

        public override float Score
        {
            get { return _score; }
        }
    }
}
