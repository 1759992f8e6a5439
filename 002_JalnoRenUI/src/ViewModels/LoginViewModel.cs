/*
 * Backs a login view: UserName and Password notify bindings when set, and commands start login,
 * trial and registration. A login first raises BeforeLogin and checks both fields. It then sends
 * them to the login service, each passed through ZJCryptoClient.PublicEncrept. It reports the
 * outcome through UserLogined with a message constant and, where the service returns one, the
 * token string. Registration opens a modal dialog whose success handler fills UserName and closes
 * it.
 */
using System;
using System.Windows.Input;
using JalnoRen.Model;
using JalnoRen.UI.LoginService;
using JalnoRen.UI.Client;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Events;
using JalnoRen.UI.View;

namespace JalnoRen.UI.ViewModels {
    public class LoginViewModel : ViewModelBase{
        private string _userName;
        private string _password;
        ICommand _loginCommand;
        ICommand _registerCommand;
        /// <summary>
        /// Holds the last service response, replaced by each login attempt that reaches the
        /// service.
        /// </summary>
        LoginResponse resp = null;
        public LoginViewModel(string title) {
            this.Title = title;
        }


        public string UserName {
            get { return this._userName; }
            set { _userName = value;this.RaisePropertyChanged(() => UserName); }
        }
        public string Password {
            get { return this._password; }
            set { _password = value; this.RaisePropertyChanged(() => Password); }
        }

        public string Title { get; set; }
        public ICommand LoginCommand{
            // Created once and reused, so every binding sees the same command instance.
            get { return this._loginCommand ?? (this._loginCommand = new RelayCommand(p => _login())); }

        }

        public ICommand TrialCommand {
            // Returns a new command on every get, unlike LoginCommand and RegisterCommand.
            get { return new RelayCommand(p => _try()); }
        }

        void _try() {
            this.OnUserTrial();
        }
        void _login() {
            // Raised before validation, so listeners see it even when the attempt fails at once on
            // empty fields.
            this.OnBeforeLogin();
            LoginServiceClient lsc = UIHelper.GetLoginServiceClient();
            // A null or empty name or password skips the service call and reports failure with
            // Constants.NeedUserNameOrPassword and no token.
            if (String.IsNullOrEmpty(UserName) || String.IsNullOrEmpty(Password)) {
                this.OnUserLogined(new LoginedEventArgs(false, UserName, Constants.NeedUserNameOrPassword,null));
            }else {
                CryptoLib.ZJCryptoClient zjcc = new CryptoLib.ZJCryptoClient();
                try {
                    this.resp = lsc.Login(new ZJClaim() { UserName = zjcc.PublicEncrept(UserName), Password =zjcc.PublicEncrept(Password) } );
                    if (this.resp.Code == LoginCode.Success) {
                        // The event carries the plain UserName, not the encrypted value sent to
                        // the service.
                        this.OnUserLogined(new LoginedEventArgs(true, UserName,null,this.resp.TokenString));
                    }
                    else if (this.resp.Code == LoginCode.InvalideUser) {
                        this.OnUserLogined(new LoginedEventArgs(false, UserName, Constants.InvalidUserNameOrPassword,this.resp.TokenString));
                    }
                }
                catch (Exception ex) {
                    NLog.LogManager.GetCurrentClassLogger().Warn("{0}: {1}", UserName, ex.Message + "\r\n" + ex.StackTrace);
                    System.Windows.MessageBox.Show(ex.Message);
                    if (ex.InnerException != null) {
                        System.Windows.MessageBox.Show(ex.InnerException.Message);
                        System.Windows.MessageBox.Show(ex.InnerException.StackTrace);
                    }
                    this.OnUserLogined(new LoginedEventArgs(false, UserName, Constants.NetworkError,null));
                }
            }
        }

        public ICommand RegisterCommand {
            get {
                return this._registerCommand ??( this._registerCommand = new RelayCommand(p=>this.OnRegister()));
            }
        }

        void OnRegister() {
            RegisterDialog dialog = new RegisterDialog();
            var vm = new RegisterDialogViewModel();
            // The handler receives the registered name, so the login form is pre-filled
            // afterwards.
            vm.RegisterSuccessEvent += t => {
                this.UserName = t;
                dialog.Close();
            };
            dialog.DataContext = vm;
            dialog.ShowDialog();
        }
        public event EventHandler<LoginedEventArgs> UserLogined;
        public event EventHandler BeforeLogin;
        public event EventHandler UserTrial;

        protected virtual void OnUserTrial() {
            // Copies the handler to a local first so it cannot become null between the check and
            // the call.
            EventHandler ev = this.UserTrial;
            if (ev != null) ev(this,EventArgs.Empty);
        }
        protected virtual void OnBeforeLogin() {
            EventHandler ev = this.BeforeLogin;
            if (ev != null) ev(this, EventArgs.Empty);
        }
        protected virtual void OnUserLogined(LoginedEventArgs e) {
            var ev = this.UserLogined;
            if (ev != null) {
                ev(this, e);
            }
        }
        
    }
}
