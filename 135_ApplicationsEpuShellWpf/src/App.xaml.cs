using System.Windows;

namespace Applications.Epu.ShellWpf
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Loads App.xaml, which declares no StartupUri or application resources.
		/// </summary>
		public App()
		{
			InitializeComponent();
		}
	}
}
