/*
 * Backs the about page. It exposes the app's version string and opens a prefilled feedback email.
 * OnSendMail builds an EmailComposeTask addressed to the fixed contact, with the version in the
 * subject line, and shows it.
 */
using GalaSoft.MvvmLight.Command;

using Microsoft.Phone.Tasks;
using WankoSoftUtils.Navigation;

namespace CallMeNow.ViewModels
{
    public class ContactViewModel : ViewModelBase
    {
        private string VERSION = "1.4.0";
        const string EMAIL = "feedback@developer.example";

        public string Version { get { return VERSION; } }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        public RelayCommand SendMailCommand
        {
            get; set;
        }

        public ContactViewModel()
        {
            SendMailCommand = new RelayCommand(OnSendMail);
        }

        private void OnSendMail()
        {
            EmailComposeTask emailcomposer = new EmailComposeTask();

            emailcomposer.To = EMAIL;
            // The subject ends with the Version property, so the version text is written in one
            // place only.
            emailcomposer.Subject = "Review for Call Me Now - Version " + Version;
            emailcomposer.Show();
        }
    }
}
