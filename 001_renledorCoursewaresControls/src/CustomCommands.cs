/*
 * Holds a single static RoutedCommand that WPF elements can bind to.
 */
using System.Windows.Input;

namespace renledor.Coursewares.Controls
{
    public static class CustomCommands
    {
        public static RoutedCommand NextHotKeyCommand = new RoutedCommand("NextHotKeyCommand", typeof(CustomCommands));
    }
}
