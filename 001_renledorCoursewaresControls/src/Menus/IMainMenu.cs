using System;

namespace renledor.Coursewares.Controls.Menus
{
    /// <summary>
    /// A menu that finishes its StepPanel's step by raising Next.
    /// </summary>
    public interface IMainMenu
    {
        event EventHandler Next;
    }
}
