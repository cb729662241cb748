namespace WankoSoftUtils.Helpers
{
	/// <summary>
	/// The maker's own phones skip the trial. They are not known here, so no phone is one of them.
	/// </summary>
	public static class MyPhoneHelper
	{
		public static bool IsMyPhone
		{
			get { return false; }
		}
	}
}
