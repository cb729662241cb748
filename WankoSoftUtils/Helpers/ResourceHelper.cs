/*
 * Builds the relative URI "/assembly;component/path", turning backslashes into slashes, and opens
 * it as a stream or a bitmap.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace WankoSoftUtils.Helpers
{
	/// <summary>
	/// The resources of an assembly, by their path with \ or /.
	/// </summary>
	public static class ResourceHelper
	{
		public static Stream GetStream(string path, string assemblyName)
		{
			return Application.GetResourceStream(ToUri(path, assemblyName)).Stream;
		}

		public static BitmapImage GetBitmap(string path, string assemblyName)
		{
			return new BitmapImage(ToUri(path, assemblyName));
		}

		private static Uri ToUri(string path, string assemblyName)
		{
			// For example, Images\Logo.png in assembly App gives /App;component/Images/Logo.png.
			return new Uri("/" + assemblyName + ";component/" + path.Replace('\\', '/'), UriKind.Relative);
		}
	}
}
