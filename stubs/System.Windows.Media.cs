// Stand-in for System.Windows.Media of the Windows Phone 8 runtime: colours and pictures are kept,
// never drawn, and a picture is not decoded: it keeps the bytes it was given.
using System;
using System.IO;

namespace System.Windows.Media
{
	public struct Color
	{
		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public override string ToString()
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
		}
	}

	public class SolidColorBrush
	{
		public SolidColorBrush(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		public override string ToString()
		{
			return Color.ToString();
		}
	}
}

namespace System.Windows.Media.Imaging
{
	public class BitmapSource
	{
		internal byte[] Bytes;

		public int PixelWidth { get; internal set; }
		public int PixelHeight { get; internal set; }

		public void SetSource(Stream streamSource)
		{
			MemoryStream copy = new MemoryStream();
			streamSource.CopyTo(copy);
			Bytes = copy.ToArray();
		}

		public override string ToString()
		{
			return "picture of " + (Bytes == null ? 0 : Bytes.Length) + " bytes";
		}
	}

	public class BitmapImage : BitmapSource
	{
		public BitmapImage()
		{
		}

		/// <summary>
		/// A picture among the resources of an assembly.
		/// </summary>
		public BitmapImage(Uri uriSource)
		{
			UriSource = uriSource;
			SetSource(Application.GetResourceStream(uriSource).Stream);
		}

		public Uri UriSource { get; private set; }

		public override string ToString()
		{
			return UriSource == null ? base.ToString() : UriSource.OriginalString;
		}
	}

	public class WriteableBitmap : BitmapSource
	{
		public WriteableBitmap(BitmapSource source)
		{
			Bytes = source.Bytes;
		}
	}

	public static class Extensions
	{
		/// <summary>
		/// Writes the picture's bytes as they came: the stand-in does not encode.
		/// </summary>
		public static void SaveJpeg(this WriteableBitmap bitmap, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
		{
			if (bitmap.Bytes != null)
				targetStream.Write(bitmap.Bytes, 0, bitmap.Bytes.Length);
		}
	}
}
