/*
 * Declares what a paper-item view model exposes for binding: its identity, label, colour, order
 * and selection state.
 */
using System;
using System.Windows.Media;
using JalnoRen.Model;

namespace JalnoRen.UI.ViewModels
{
    public interface IPaperItemViewModel
    {
        Guid UID { get; }
        string DisplayName { get; }
        Brush DisplayColor { get;}
        int OrderNo { get; set; }
        bool IsSelected { get; set; }
    }
    
}
