/*
 * Opens the DMP portal in a browser and reports the outcome as a Result. The constructor
 * subscribes to the service's DMP version events. Each non-null version stored by
 * OnDMPVersionChanged decides how the browser is started: at or above the configured minimum the
 * URL is started directly, below it the configured browser is started with the URL. Before
 * launching, the configured portal URL is resolved with one non-redirecting request. On failure, a
 * message box is raised when an interaction request is passed.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Rendario.Applications.Common.Logging;
using Prism.Interactivity.InteractionRequest;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Helpers
{
    public class DMPPortalLauncher : DisposableObjectBase, IDMPPortalLauncher
    {
        private IProcessHelper ProcessHelper { get; }
        /// <summary>
        /// Stays null until the first non-null version event, and launching fails until then.
        /// </summary>
        private Version DMPVersion { get; set; }
        /// <summary>
        /// Names the browser in messages. It switches to "default browser" once a version at or
        /// above the minimum arrives and is never switched back here.
        /// </summary>
        private string CurrentBrowserString { get; set; } = DMPGeneralSettings.Browser;
        private static ILogMessage Log { get; } = new LogMessage("DMPPortalLauncher", typeof(DMPPortalLauncher));

        public DMPPortalLauncher(IDMPService dmpService, IProcessHelper processHelper)
        {
            ProcessHelper = processHelper;

            // The second lambda mirrors the first and removes the handler that the first one adds.
            DisposableAction(
                dmpService.AcquisitionRun.Events,
                s =>
                {
                    s.DMPVersionChanged += OnDMPVersionChanged;
                },
                s =>
                {
                    s.DMPVersionChanged -= OnDMPVersionChanged;
                });
        }

        public async Task<Result> LaunchDMPPortal(InteractionRequest<MessageBoxNotification> messageBoxNotificationRequest = null, string workspaceId = null)
        {
            // A null or empty URL fails at once, with no request and no message box.
            if (string.IsNullOrEmpty(DMPGeneralSettings.PortalURL))
            {
                return Result.Failed("Could not launch DMP Portal: No portal URL has been set");
            }

            try
            {
                var dmpUrl = await GetRealURLAsync(DMPGeneralSettings.PortalURL);
                // Example: resolved URL U and workspace id "42" give U/workspace/42; with no
                // workspace id, U is used as is.
                var url = !string.IsNullOrEmpty(workspaceId) ? $"{dmpUrl}/workspace/{workspaceId}" : dmpUrl;
                // Thrown rather than returned, so the catch below can tell it apart and show the
                // no-version message instead of the invalid-browser one.
                if (DMPVersion == null)
                {
                    throw new NotSupportedException("No DMP Version available.");
                }

                // Example: with a minimum of 2.0, version 2.1 starts the URL itself as the process
                // target. Version 1.9 starts the configured browser with the URL as its argument.
                var result = DMPVersion != null && DMPVersion >= DMPGeneralSettings.MinimalVersionForMPCDefaultBrowser
                    ? ProcessHelper.StartProcess(new ProcessStartInfo(url), false)
                    : ProcessHelper.StartProcess(new ProcessStartInfo(DMPGeneralSettings.Browser, url), false);

                if (!result.Succeeded)
                {
                    if (messageBoxNotificationRequest != null)
                    {
                        InvalidBrowserNotification(messageBoxNotificationRequest);
                    }

                    return Result.Failed(result.Message);
                }

                // The launcher keeps no reference to the value; it is disposed when present.
                result.Value?.Dispose();
                return Result.Ok();
            }
            catch (Exception e)
            {
                // The message carries the current browser description and the full exception text;
                // it is both logged and returned.
                var message = $"Can not launch DMP Portal in {CurrentBrowserString}.{Environment.NewLine}{e}";
                Log.Developer1.Warning(message);

                if (messageBoxNotificationRequest != null)
                {
                    if (e is NotSupportedException)
                    {
                        NoDMPVersionNotification(messageBoxNotificationRequest);
                    }
                    else
                    {
                        InvalidBrowserNotification(messageBoxNotificationRequest);
                    }
                }

                return Result.Failed(message);
            }
        }

        private void OnDMPVersionChanged(Version dmpVersion)
        {
            // A null version is ignored, so any version received earlier stays in effect.
            if (dmpVersion == null)
            {
                return;
            }

            DMPVersion = dmpVersion;
            if (DMPVersion >= DMPGeneralSettings.MinimalVersionForMPCDefaultBrowser)
            {
                CurrentBrowserString = "default browser";
            }
        }

        private void InvalidBrowserNotification(InteractionRequest<MessageBoxNotification> messageBoxNotificationRequest)
        {
            messageBoxNotificationRequest.Raise(new MessageBoxNotification
            {
                Title = Strings.InvalidBrowser_MessageBox_Title,
                Content = Strings.InvalidBrowser_MessageBox_Content.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName, CurrentBrowserString),
                MessageBoxImage = MessageBoxImage.Exclamation,
                AllowedUserResponses = MessageBoxButton.OK,
            });
        }

        private void NoDMPVersionNotification(InteractionRequest<MessageBoxNotification> messageBoxNotificationRequest)
        {
            messageBoxNotificationRequest.Raise(new MessageBoxNotification
            {
                Title = Strings.string_DMP_Not_Logged_In.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName),
                Content = Strings.string_NoDMPVersion_MessageBox_Content.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName),
                MessageBoxImage = MessageBoxImage.Exclamation,
                AllowedUserResponses = MessageBoxButton.OK,
            });
        }

        /// <summary>
        /// Returns the redirect target of the portal URL. The URL itself comes back when the
        /// response is neither OK nor carries a Location header, or when the request throws.
        /// </summary>
        private async Task<string> GetRealURLAsync(string url)
        {
            try
            {
                // Redirects are not followed, so the first response's Location header can be read;
                // only TLS 1.2 is allowed.
                using var httpHandler = new HttpClientHandler { AllowAutoRedirect = false };
                httpHandler.SslProtocols = SslProtocols.Tls12;
                using var httpClient = new HttpClient(httpHandler);
                var response = await httpClient.GetAsync(url);
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return response.RequestMessage.RequestUri.OriginalString;
                }

                if (response.Headers.Location != null)
                {
                    var location = response.Headers.Location;
                    // A relative Location is resolved against the request URI. For example, a
                    // request to H/portal with Location /app gives H/app.
                    return location.IsAbsoluteUri ? location.OriginalString : new Uri(response.RequestMessage.RequestUri, location).AbsoluteUri;
                }

                return url;
            }
            catch (Exception e)
            {
                Log.Developer2.Warning($"Can not retrieve real URL for {url}{Environment.NewLine}{e}");
                return url;
            }
        }
    }
}
