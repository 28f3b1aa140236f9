/*
 * Reports and sets whether the easylift overlay layer is shown, by opening a short-lived WCF
 * net.tcp channel to an EasyLiftUI service on the microscope server for each property access. When
 * the service can be reached and reports itself available, visibility is read or switched through
 * it. Otherwise the getter and setter fall back to an instrument user-data entry holding 1 or 0.
 * Each access gets its own ChannelFactory from CreateChannel, closes it with a 3-second timeout on
 * success and aborts it on failure, so no state is kept between calls.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;
    using System.ServiceModel;

    using Rendario.XT.Instrument.gen;


    internal class ManipulatorOverlayEnabled : IManipulatorOverlayEnabled
    {
        /// <summary>
        /// User-data key shared by the getter and setter fallback paths; its value is stored as an
        /// Int32.
        /// </summary>
        private const string ManipulatorLayerEnabledUserData = "ManipulatorLayerAutoShowHide";
        private const Int32 ManipulatorLayerEnabled = 1;
        /// <summary>
        /// The setter writes only 0 or 1, but the getter treats any value other than 0 as visible.
        /// </summary>
        private const Int32 ManipulatorLayerDisabled = 0;
        /// <summary>
        /// The accessors discard every handler, so subscribers are never notified, even when the
        /// setter changes visibility.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ActualValueChanged
        {
            // We don't support the event.
            add { }
            remove { }
        }

        public bool ActualValue
        {
            get
            {
                ChannelFactory<IEasyLiftUI> channelFactory = null;
                bool easyLiftUIIsVisible = false;
                try
                {
                    IEasyLiftUI easyLiftUI = CreateChannel(out channelFactory);
                    if (easyLiftUI != null && easyLiftUI.IsAvailable())
                    {
                        easyLiftUIIsVisible = easyLiftUI.IsEasyLiftUIVisible();
                    }
                    else
                    {
                        // If easy lift UI isn't available, check the user data state to see
                        // if the setting is enabled.
                        Microscope microscope = Microscope.GetMicroscopeInterface();
                        // The object is unboxed straight to Int32, so the entry must hold an
                        // Int32; e.g. a stored 1 or 2 both give true, and only 0 gives false.
                        Object objState = microscope.Instrument.GetUserData(ManipulatorLayerEnabledUserData);
                        Int32 state = (Int32)objState;
                        if (state != ManipulatorLayerDisabled)
                        {
                            easyLiftUIIsVisible = true;
                        }
                    }

                    // Closing comes after the service calls so one channel serves both
                    // IsAvailable() and the visibility query; Close waits up to 3 seconds.
                    if (channelFactory != null)
                    {
                        channelFactory.Close(new TimeSpan(0, 0, 0, 3));
                        ((IDisposable)channelFactory).Dispose();
                    }
                }
                catch (TimeoutException)
                {
                    // On a timeout the factory is aborted instead of closed, and the getter
                    // returns whatever was determined before the failure, false if nothing was.
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                }
                catch (CommunicationException)
                {
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                }
                catch
                {
                    // Any other exception aborts the factory and then propagates to the caller.
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                    throw;
                }

                return (easyLiftUIIsVisible);
            }
            set
            {
                ChannelFactory<IEasyLiftUI> channelFactory = null;
                try
                {
                    IEasyLiftUI easyLiftUI = CreateChannel(out channelFactory);
                    // When the service is unavailable, the value goes to user data, so a later
                    // read through the getter's fallback path returns it.
                    if (easyLiftUI != null && easyLiftUI.IsAvailable())
                    {
                        if (value)
                        {
                            easyLiftUI.ShowEasyLiftUI();
                        }
                        else
                        {
                            easyLiftUI.HideEasyLiftUI();
                        }
                    }
                    else
                    {
                        // If easy lift UI isn't available, use the user data state
                        // as a fallback for the visibility setting.
                        Microscope microscope = Microscope.GetMicroscopeInterface();
                        // true stores 1 and false stores 0.
                        microscope.Instrument.SetUserData(ManipulatorLayerEnabledUserData, value ? ManipulatorLayerEnabled : ManipulatorLayerDisabled);
                    }

                    if (channelFactory != null)
                    {
                        channelFactory.Close(new TimeSpan(0, 0, 0, 3));
                        ((IDisposable)channelFactory).Dispose();
                    }
                }
                catch (TimeoutException)
                {
                    // A timeout or communication failure ends the set without rethrowing, so the
                    // caller gets no signal about it.
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                }
                catch (CommunicationException)
                {
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                }
                catch
                {
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// True only when the channel is created and the service answers as available; the
        /// user-data fallback is not consulted here.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                ChannelFactory<IEasyLiftUI> channelFactory = null;
                bool isAvailable = false;
                try
                {
                    IEasyLiftUI easyLiftUI = CreateChannel(out channelFactory);
                    if (easyLiftUI != null && easyLiftUI.IsAvailable())
                    {
                        isAvailable = true;
                    }

                    if (channelFactory != null)
                    {
                        channelFactory.Close(new TimeSpan(0, 0, 0, 3));
                        ((IDisposable)channelFactory).Dispose();
                    }
                }
                catch (TimeoutException)
                {
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                }
                catch (CommunicationException)
                {
                    if (channelFactory != null)
                    {
                        channelFactory.Abort();
                    }
                }
                catch
                {
                    // We are answering the call of IsAvailable which should not throw.
                    return false;
                }

                return (isAvailable);
            }
        }

        /// <summary>
        /// Builds a new factory on every call and hands it back through the out parameter, so the
        /// caller owns closing or aborting it; opening and receiving each time out after 10
        /// seconds.
        /// </summary>
        private IEasyLiftUI CreateChannel(out ChannelFactory<IEasyLiftUI> channelFactory)
        {
            NetTcpBinding netTcpBinding = new NetTcpBinding();
            netTcpBinding.ReceiveTimeout = new TimeSpan(0, 0, 0, 10);
            netTcpBinding.OpenTimeout = new TimeSpan(0, 0, 0, 10);
            // The host comes from the connection configuration's server address; port 59777 and
            // the service path are fixed.
            string uri = string.Format("net.tcp://{0}:59777/RendarioServices/EasyLiftUIService", Microscope.GetConnectionInterface().GetConfiguration().ConnectionSettings.ServerAddress);
            channelFactory = new ChannelFactory<IEasyLiftUI>(netTcpBinding, uri);
            // The channel is not opened here, so connection failures show up at the caller's first
            // service call, inside its try block.
            return channelFactory.CreateChannel();
        }
    }
}
