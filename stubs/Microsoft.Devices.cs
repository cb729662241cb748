// Stand-in for the phone's vibration and XNA sound: nothing vibrates or plays, each start and each stop
// of a running vibration or sound prints a line, and a sound lasts as long as its WAV data on the
// phone's clock.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using WindowsPhone;

namespace Microsoft.Devices
{
	public class VibrateController
	{
		private static readonly VibrateController _default = new VibrateController();
		private TimeSpan _until;

		public static VibrateController Default
		{
			get { return _default; }
		}

		public void Start(TimeSpan duration)
		{
			_until = PhoneHost.Clock + duration;
			PhoneHost.Print("vibrates for " + duration.TotalSeconds.ToString(CultureInfo.InvariantCulture) + " s");
		}

		public void Stop()
		{
			if (PhoneHost.Clock < _until)
				PhoneHost.Print("vibration stops");
			_until = PhoneHost.Clock;
		}
	}
}

namespace Microsoft.Xna.Framework
{
	public static class FrameworkDispatcher
	{
		public static void Update()
		{
		}
	}
}

namespace Microsoft.Xna.Framework.Audio
{
	public class SoundEffect
	{
		public TimeSpan Duration { get; private set; }

		/// <summary>
		/// Reads the WAV's chunks: "fmt " gives the bytes a second, "data" the length of the sound.
		/// </summary>
		public static SoundEffect FromStream(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);
			reader.ReadBytes(12);
			int bytesPerSecond = 0;
			while (true)
			{
				string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
				int size = reader.ReadInt32();
				if (id == "data")
					return new SoundEffect { Duration = TimeSpan.FromSeconds((double)size / bytesPerSecond) };
				byte[] chunk = reader.ReadBytes(size + size % 2);
				if (id == "fmt ")
					bytesPerSecond = BitConverter.ToInt32(chunk, 8);
			}
		}

		public SoundEffectInstance CreateInstance()
		{
			return new SoundEffectInstance { Effect = this };
		}
	}

	public class SoundEffectInstance
	{
		internal SoundEffect Effect;
		private TimeSpan _until;

		public void Play()
		{
			_until = PhoneHost.Clock + Effect.Duration;
			PhoneHost.Print("sound plays for " + Effect.Duration.TotalSeconds.ToString(CultureInfo.InvariantCulture) + " s");
		}

		public void Stop()
		{
			if (PhoneHost.Clock < _until)
				PhoneHost.Print("sound stops");
			_until = PhoneHost.Clock;
		}
	}
}
