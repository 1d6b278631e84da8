// Stand-in for the Panuon.UI.Silver package (a WPF control library), which the NuGet registry
// here does not serve. It holds only the members that PelsaRio calls, built on plain WPF.
using System.Windows;

namespace Panuon.UI.Silver
{
	/// <summary>The window class that MainWindow derives from: a plain WPF window.</summary>
	public class WindowX : Window
	{
	}

	public static class ButtonHelper
	{
		/// <summary>While set, the button is disabled: it shows that it is busy and can't be clicked again.</summary>
		public static void SetIsWaiting ( UIElement button , bool value )
		{
			button.IsEnabled = !value;
		}
	}

	public static class Notice
	{
		/// <summary>Shows the message under the title to the user.</summary>
		public static void Show ( string message , string title )
		{
			MessageBox.Show (message , title);
		}
	}
}
