/*
 * Event arguments carrying selected program IDs; the constructor copies them into a new list
 * detached from the given sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalnoRen.UI.Events
{
   public class ProgramSelectedEventArgs:EventArgs
    {
       public List<Guid> SelectedPrograms 
       {
           get;
           set;
       }
       public ProgramSelectedEventArgs(IEnumerable<Guid> selectedPrograms)
       {
           SelectedPrograms = selectedPrograms.ToList();
       }
    }

}
