/*
 * Holds the LoginViewModel passed to its constructor in a private field, next to a parameterless
 * Start method.
 */
using JalnoRen.UI.ViewModels;

namespace JalnoRen.UI.Controllers
{
    public class LoginController
    {
        private JalnoRen.UI.ViewModels.LoginViewModel _vm;
        public LoginController(JalnoRen.UI.ViewModels.LoginViewModel vm)
        {
            this._vm = vm;
        }
        /// <summary>
        /// 启动Controller
        /// </summary>
        public void Start()
        {

        }

    }
}
