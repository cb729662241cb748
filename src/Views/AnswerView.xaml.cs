/*
 * Code-behind for the answered-call page. On every load it empties the navigation back stack. If
 * App.JustLoaded is set, it clears the flag and redirects to the main page. The back key is
 * overridden to go to the main page as well.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CallMeNow.ViewModels;
using GalaSoft.MvvmLight;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using WankoSoftUtils.Helpers;
using WankoSoftUtils.Navigation;

namespace CallMeNow.Views
{
    public partial class AnswerView : PageBase
    {
        public AnswerView()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(AnswerView_Loaded);
        }

        void AnswerView_Loaded(object sender, RoutedEventArgs e)
        {
            // Every back entry is removed, so the back key has no earlier page to return to.
            while (NavigationService.BackStack.Any())
            {
                NavigationService.RemoveBackEntry();
            }

            if (App.JustLoaded)
            {
                // The flag is cleared before navigating, so only the first load after JustLoaded
                // is set causes a redirect.
                App.JustLoaded = false;
                ViewModelLocator.GetInstance<MainPageVM>().NavigateToCommand.Execute("/MainPage.xaml");
            }
        }

        /// <summary>
        /// Back always goes to the main page; the press is cancelled, so the empty back stack can't
        /// close the app.
        /// </summary>
        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            ViewModelLocator.GetInstance<MainPageVM>().NavigateToCommand.Execute("/MainPage.xaml");
            e.Cancel = true;
        }
    }
}
