using System;
using System.Windows;
using Applications.Epu.ShellWpf.Properties;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.ShellWpf.Common;

namespace Applications.Epu.ShellWpf
{
	public class AppResources : IAppResources
	{
		private string _appTitle;
		private Uri _iconUri;

		/// <summary>
		/// Built on first read and cached, so the offline check runs once per instance.
		/// </summary>
		public string AppTitle => _appTitle ?? (_appTitle = GetAppTitle());

		public string AppVersionStatement => Resources.Version_Statement;

		public string AppEmailAddress => Resources.Application_Email;

		/// <summary>
		/// the full view uri for the Splash image
		/// </summary>
		public Uri SplashImageUri { get; } = new Uri("/EPU;component/Resources/EPU-Splashscreen.png", UriKind.Relative);

		/// <summary>
		/// the full view uri for the About Box image
		/// </summary>
		public Uri AboutImageUri { get; } = new Uri("/EPU;component/Resources/EPU-AboutBox.png", UriKind.Relative);

		/// <summary>
		/// the full view uri for the Help | Credits image
		/// </summary>
		public Uri CreditsImageUri { get; } = new Uri("/EPU;component/Resources/EPU-CreditsBox.png", UriKind.Relative);

		/// <summary>
		/// Cached like AppTitle; the offline choice is fixed after the first read.
		/// </summary>
		public Uri IconUri => _iconUri ?? (_iconUri = GetIconUri());

		protected virtual string GetAppTitle()
		{
			var title = Resources.Application_Title;
			// Offline runs get a suffix, e.g. a title "X" becomes "X [Offline]".
			return OfflineApplicationHelper.IsOffline() ? title + " [Offline]" : title;
		}

		protected virtual Uri GetIconUri()
		{
			// Absolute pack URIs, unlike the relative image URIs above; offline runs get their own
			// icon.
			return OfflineApplicationHelper.IsOffline()
				? new Uri("pack://application:,,,/EPU;component/Resources/EPUOffline.ico", UriKind.Absolute)
				: new Uri("pack://application:,,,/EPU;component/Resources/EPU.ico", UriKind.Absolute);
		}
	}
}
