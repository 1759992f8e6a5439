/*
 * Describes one page of a paper by index and start position; End stays 0 until set separately.
 */
using System;

namespace JalnoRen.UI.Model
{
    public class PaperPage
    {
        public PaperPage(int index, int start)
        {
            Index = index;
            Start = start;
        }

        public int Index { get; set; }
        public int Start { get; set; }
        public int End { get; set; }
    }
}
