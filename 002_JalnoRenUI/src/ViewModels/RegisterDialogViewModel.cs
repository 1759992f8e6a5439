/*
 * Collects registration fields for a dialog, posts them as JSON to the registration URL when
 * RegisterCommand runs, and reports the outcome. Success passes the user name to
 * RegisterSuccessEvent; a failure status is stored in ErroMessage and shown in a message box.
 */
using JalnoRen.UI.Client;
using System;
using System.Text;
using JalnoRen.UI.Commands;
using System.Windows.Input;
using System.Windows;

namespace JalnoRen.UI.ViewModels
{
    public class RegisterDialogViewModel : ViewModelBase 
    {
        private string _userName = string.Empty;

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        private string _passWordConfirm = string.Empty;

        public string PassWordConfirm
        {
            get { return _passWordConfirm; }
            set
            {
                _passWordConfirm = value;
                RaisePropertyChanged(() => PassWordConfirm);
            }
        }

        private string _passWord = string.Empty;
        public string PassWord
        {
            get { return _passWord; }
            set
            {
                _passWord = value;
                RaisePropertyChanged(() => PassWord);
            }
        }

        private string _email = string.Empty;
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        private string _erroMessage = string.Empty;
        public string ErroMessage
        {
            get { return _erroMessage; }
            set
            {
                _erroMessage = value;
                RaisePropertyChanged(() => ErroMessage);
            }
        }

        private string _Phone =string.Empty;
        public string Phone
        {
            get { return _Phone; }
            set
            {
                _Phone = value;
                RaisePropertyChanged(() => Phone);
            }
        }

        public RegisterDialogViewModel()
        {
        }

        private ICommand _registerCommand;
        public ICommand RegisterCommand
        {
            get
            {
                // Created on first read and reused afterwards; the command parameter is ignored.
                if (_registerCommand == null)
                    _registerCommand = new RelayCommand(p=>OnRegister());
                return _registerCommand;
            }
        }

        /// <summary>
        /// Assigned from outside to receive the registered user name after a successful
        /// registration.
        /// </summary>
        public Action<string> RegisterSuccessEvent;

        private void OnRegister()
        {
            // Both password fields go into the request as entered; no check on them is made here.
            string req = JsonHelper.Serialize<Model.RegisterData>(new Model.RegisterData
            {
                userName = UserName,
                passWord = PassWord,
                passWord2 = PassWordConfirm,
                email = this.Email,
                Phone = this.Phone
            });
            string contenttype = "application/Json";

            LTHttpWebRequest http = new LTHttpWebRequest();
            http.Create(Constants.RegisterUrl);
            // The body is encoded as UTF-8 with an application/Json content type, and the response
            // text is deserialized into RegisterResponse before an outcome is chosen.
            string res = http.WritePostAndGetResponse(Encoding.UTF8, req, contenttype);
            Model.RegisterResponse response = JsonHelper.Deserialize<Model.RegisterResponse>(res);
            // A null StatusDescription counts as success whatever the code; otherwise a non-zero
            // StatusCode is an error shown to the user, and code 0 with a description is also
            // success. E.g. code 3 with text "exists" shows "exists"; code 0 with text "ok" calls
            // RegisterSuccessEvent.
            if (response.StatusDescription == null)
            {
                RegisterSuccessEvent(UserName);
            }
            else
            if (response.StatusCode != 0)
            {
                ErroMessage = response.StatusDescription;
                MessageBox.Show(ErroMessage);
            }
            else
            {
                if (RegisterSuccessEvent != null)
                {
                    RegisterSuccessEvent(this.UserName);
                }
            }
        }
    }
}
