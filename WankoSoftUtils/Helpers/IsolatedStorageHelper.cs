/*
 * Stores objects as XML and pictures as JPEG in the application's isolated store, and reads them
 * back under a file name that the caller chooses. Each call opens and disposes its own store, so
 * calls share no state and may come in any order.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace WankoSoftUtils.Helpers
{
	/// <summary>
	/// Objects as XML and pictures in the app's isolated storage. A missing file loads as null.
	/// </summary>
	public static class IsolatedStorageHelper
	{
		/// <summary>
		/// T should match the runtime type that Save used for this file, because both sides build
		/// their XmlSerializer from that type.
		/// </summary>
		public static T Load<T>(string file) where T : class
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				if (!store.FileExists(file))
					return null;
				using (Stream stream = store.OpenFile(file, FileMode.Open))
					return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
			}
		}

		public static void Save(string file, object value)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			using (Stream stream = store.CreateFile(file))
				new XmlSerializer(value.GetType()).Serialize(stream, value);
		}

		public static BitmapImage LoadImage(string key)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				if (!store.FileExists(key))
					return null;
				BitmapImage image = new BitmapImage();
				using (Stream stream = store.OpenFile(key, FileMode.Open))
					image.SetSource(stream);
				return image;
			}
		}

		public static void SaveImage(BitmapImage image, string key)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			using (Stream stream = store.CreateFile(key))
			{
				WriteableBitmap bitmap = new WriteableBitmap(image);
				// CreateFile replaces any existing file under the same key. The picture is written
				// at its own pixel size with quality 100.
				bitmap.SaveJpeg(stream, bitmap.PixelWidth, bitmap.PixelHeight, 0, 100);
			}
		}
	}
}
