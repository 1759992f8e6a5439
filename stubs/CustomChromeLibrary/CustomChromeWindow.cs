// Stand-in for the outside assembly CustomChromeLibrary: a window with a custom frame. Callers use
// only Window's own members, so this is a plain Window.
using System.Windows;

namespace CustomChromeLibrary
{
    public class CustomChromeWindow : Window { }
}
