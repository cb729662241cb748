/*
 * Holds the fake caller's name, number and picture, shared through the locator by the call and
 * answer pages. Init fills these from App.Settings and from the image stored in isolated storage
 * under "Picture". Save writes them back to settings.xml and the image store. ChoosePicture opens
 * the photo chooser, and its completion handler replaces the picture.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using WankoSoftUtils.Helpers;

using Microsoft.Phone.Tasks;
using System.Windows.Media.Imaging;

namespace CallMeNow.ViewModels
{
    public class CallingPersonVM : ViewModelBase
    {
        private BitmapImage _picture;
        private string _name;
        private string _number;

        public RelayCommand ChoosePictureCommand { get; set; }

        public BitmapImage Picture
        {
            get { return _picture; }
            set
            {
                _picture = value;
                RaisePropertyChanged("Picture");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Number
        {
            get { return _number; }
            set
            {
                _number = value;
                RaisePropertyChanged("Number");
            }
        }

        public CallingPersonVM()
        {
            ChoosePictureCommand = new RelayCommand(ChoosePicture);
            Init();
        }
        
        public void Init()
        {
            // Before any settings exist, the name and number start as empty strings.
            Name = App.Settings != null ? App.Settings.Nome : "";
            Number = App.Settings != null ? App.Settings.Numero : "";

            Picture = IsolatedStorageHelper.LoadImage("Picture");
        }

        public void Save()
        {
            // The settings object is created on the first save, and Firstrun is set to false on
            // every save.
            if (App.Settings == null) App.Settings = new Settings();
            App.Settings.Nome = Name;
            App.Settings.Numero = Number;
            App.Settings.Firstrun = false;

            IsolatedStorageHelper.Save("settings.xml", App.Settings);
            IsolatedStorageHelper.SaveImage(Picture, "Picture");
        }

        private void ChoosePicture()
        {
            PhotoChooserTask PhotoTask = new PhotoChooserTask();
            PhotoTask.Completed += new EventHandler<PhotoResult>(PhotoTask_Completed);
            // The chooser crops the chosen photo to 250×250 pixels and offers the camera as a
            // source.
            PhotoTask.PixelHeight = PhotoTask.PixelWidth = 250;
            PhotoTask.ShowCamera = true;
            PhotoTask.Show();
        }

        void PhotoTask_Completed(object sender, PhotoResult e)
        {
            // If no photo is returned, or the result has an error, the current picture is kept.
            if (e.ChosenPhoto != null)
            {
                if (e.Error == null)
                {
                    // The new image is set on the field and the change is raised by hand, which
                    // has the same effect as the property setter.
                    _picture = new BitmapImage();
                    _picture.SetSource(e.ChosenPhoto);
                    RaisePropertyChanged("Picture");
                }
            }
        }
    }
}
