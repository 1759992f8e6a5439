// Temporary placeholders, compiled only through the "until the UI issue" ItemGroup of
// src/JalnoRen.UI.csproj: the core (Client/UIGlobal.cs, CourseActivator.cs, Model/ExerciseQuestionData.cs,
// Controllers/LoginController.cs) names these UI types, which the UI issue ("The client's UI (002)
// builds") brings. Delete this file together with that ItemGroup.
using System;
using System.Linq.Expressions;
using System.Windows;

namespace JalnoRen.UI
{
    public partial class MainWindow : Window { }
}

namespace JalnoRen.UI.ViewModels
{
    public abstract class ViewModelBase
    {
        protected void RaisePropertyChanged<T>(Expression<Func<T>> property) { }
    }

    public abstract class WorkspaceViewModel : ViewModelBase
    {
        public virtual void OnCourseChanged() { }
    }

    public class MainWindowViewModel { }

    public class LoginViewModel { }
}
