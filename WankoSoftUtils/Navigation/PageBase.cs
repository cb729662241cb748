using Microsoft.Phone.Controls;

namespace WankoSoftUtils.Navigation
{
	/// <summary>
	/// The base of the app's pages.
	/// </summary>
	public class PageBase : PhoneApplicationPage
	{
	}
}
