using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.ShellWpf.Common.SingleInstance;
using UnifiedUI.Controls;
using UnifiedUI;
using UnifiedUI.Theme;
using UnifiedUI.Theme.Palettes;
using Ribbon = UnifiedUI.Ribbon.Core;

namespace Applications.SciencesAppsShared.ShellWpf.Common;

/// <summary>
///     All the functionality that is shared between all science apps that use Prism and a Wpf Shell, but each app has it's
///     own window(s) and Prism modules
/// </summary>
public sealed class ProgramHelpers<TApp, TAppResources> : ProgramHelpers
	where TApp : Application, new()
	where TAppResources : IAppResources, new()
{
	/// <summary>
	///     Instantiate <see cref="ProgramHelpers{TApp, TAppResources}" />.
	/// </summary>
	/// <param name="palette">Used to to change the color of the app icons and the background colors</param>
	public ProgramHelpers(UnifiedUIPalettes palette = UnifiedUIPalettes.Default)
	{
		Palette = palette;
	}

	private UnifiedUIPalettes Palette { get; }

	private TApp App { get; set; }

	/// <summary>
	///     Closes this process when another instance of the application is already running, asking the user first
	/// </summary>
	public void EnsureSingleInstance()
	{
		var appResources = new TAppResources();
		// The callbacks ask the user, exit the process and write to the event log, keeping
		// SingleInstanceCheck free of UI code.
		var singleInstanceCheck = SingleInstanceCheck.CreateInstance(
			args => ShowYesNoMessageBoxDialog(() => appResources.IconUri,
				args.Caption,
				args.Message),
			Environment.Exit,
			args => EventLog.WriteEntry(args.Source,
				args.Message,
				args.MessageType));

		singleInstanceCheck.CloseWhenApplicationAlreadyRunning();
	}

	/// <summary>
	///     Runs an instance of an app that use Prism and a Wpf shell.
	/// </summary>
	/// <returns>WpfApplication.Current.Run(); return code.</returns>
	public int RunApp<TBootstrapper>()
		where TBootstrapper : IBootstrapper, IDisposable, new()
	{
		var application = EnsureApplication();
		application.ShutdownMode = ShutdownMode.OnMainWindowClose;
		var bootstrapper = new TBootstrapper();
		bootstrapper.Run();
		var exitCode = application.Run();
		bootstrapper.Shutdown();
		bootstrapper.Dispose();
		return exitCode;
	}

	private Application EnsureApplication()
	{
		// The application is created once and reused, so the dialog and RunApp share the same
		// styled instance.
		if (App != null)
		{
			return App;
		}
		// OnExplicitShutdown keeps the application alive when the single-instance dialog closes;
		// RunApp switches to OnMainWindowClose before running.
		var app = new TApp { ShutdownMode = ShutdownMode.OnExplicitShutdown };
		UnifiedUIStyle.LoadStyle(app, Palette);
		Ribbon.LoadStyle(app);
		RibbonStyleHelper.LoadRibbonStyle();
		App = app;
		return App;
	}

	private bool ShowYesNoMessageBoxDialog(Func<Uri> getApplicationIcoUri, string caption, string message)
	{
		// The message box needs the themed application and its styles loaded before it is shown,
		// even when this runs before RunApp.
		EnsureApplication();
		// UUIMessageBox exposes no public constructor, so reflection takes the first non-public
		// instance constructor, which must take no arguments because Invoke is passed null.
		var constructors = typeof(UUIMessageBox).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic);
		var messageBoxRw = (UUIMessageBox)constructors[0].Invoke(null);

		messageBoxRw.Icon = new BitmapImage(getApplicationIcoUri.Invoke());
		messageBoxRw.Caption = caption;
		messageBoxRw.Message = message;
		messageBoxRw.MessageBoxButton = MessageBoxButton.YesNo;
		messageBoxRw.DefaultResult = MessageBoxResult.Yes;
		messageBoxRw.MessageBoxImage = MessageBoxImage.Hand;
		messageBoxRw.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		messageBoxRw.ShowDialog();

		// Closing the dialog without choosing counts as No, since only an explicit Yes returns
		// true.
		return messageBoxRw.MessageBoxResult == MessageBoxResult.Yes;
	}
}
