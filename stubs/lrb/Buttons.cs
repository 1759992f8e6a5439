// Stand-in for the outside assembly lrb: the skinned controls that the client names, as plain
// WPF controls with no skin of their own.
using System.Windows.Controls;

namespace lrb
{
    public class bluebutton : Button { }

    public class greenbutton : Button { }

    public class yellowbutton : Button { }

    public class radiobutton : RadioButton { }

    public class checkbox : CheckBox { }
}
