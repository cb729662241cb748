/*
 * Code-behind for the settings page. It forwards the Save and Cancel clicks to the SettingsPageVM
 * in its DataContext, and holds the page open on back while that view model reports no valid
 * contact.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using CallMeNow.ViewModels;
using WankoSoftUtils.Navigation;
using CallMeNow.Translations;

namespace CallMeNow.Views
{
    public partial class SettingsPageView : PageBase
    {
        /// <summary>
        /// This is null if the DataContext is not a SettingsPageVM, and every handler below
        /// dereferences it.
        /// </summary>
        private SettingsPageVM vm { get { return DataContext as SettingsPageVM; } }

        public SettingsPageView()
        {
            InitializeComponent();
        }

        private void Save_Click(object sender, EventArgs e)
        {
            vm.Save();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            vm.Cancel();
        }

        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            // Back is cancelled only while there is no valid contact; otherwise normal back
            // navigation proceeds.
            if (!vm.HasValidContact())
                e.Cancel = true;
        }
    }
}
