/*
 * Exposes full-frame scan settings for one beam-scanning object, together with that frame's
 * drift-correction parameters. Every item is addressed by appending a fixed suffix to the scanning
 * object's name. Resolution, colour depth and drift parameters are forwarded to two object-model
 * helpers, and their failures are turned into SALBeamsException or ArgumentOutOfRangeException.
 * The resolution-changed event is bridged lazily: the helper's event is subscribed only while this
 * object has at least one listener.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class FullFrameSettings : IFullFrameSettings
    {
        /// <summary>
        /// It provides resolution, colour depth and the source event; its own event is listened to
        /// only while scanResolutionChanged has subscribers.
        /// </summary>
        private readonly OMObjectFullFrameSettings fullFrameSettings;

        private readonly IDwellTime dwellTime;
        /// <summary>
        /// The list is kept as passed in and is used only to check colour depth values before they
        /// reach the object model.
        /// </summary>
        private readonly IList<int> platformSupportedColorDepths;


        private readonly IExternalScanSyncEnabled externalScanSyncEnabled;

        public FullFrameSettings(Infrastructure.ISessionInformation sessionInfo, string beamScanningObjectName, IList<int> platformSupportedColorDepths)
        {
            // For example, a scanning object named "Scan" gives "Scan.FullFrameSettings".
            string operationName = string.Format("{0}.{1}", beamScanningObjectName, "FullFrameSettings");

            this.fullFrameSettings = new OMObjectFullFrameSettings(sessionInfo, operationName);
            // The drift-correction helper is built on the same "…FullFrameSettings" name as the
            // settings helper, before operationName is reused for the sub-items below.
            this.beamDriftCorrectionParameters = new OMObjectBeamDriftCorrectionParameters(sessionInfo, operationName);
            operationName = string.Format("{0}.{1}", beamScanningObjectName, "FullFrameSettings.DwellTime");
            this.dwellTime = new DwellTime(sessionInfo, operationName);
            this.platformSupportedColorDepths = platformSupportedColorDepths;

            operationName = string.Format("{0}.{1}", beamScanningObjectName, "FullFrameSettings.ExternalScanSyncEnabled");
            this.externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, operationName);
        }

        #region IScanSettings members

        public IDwellTime DwellTime
        {
            get { return this.dwellTime; }
        }

        #endregion

        #region IFullFrameSettings members
        public IExternalScanSyncEnabled ExternalScanSyncEnabled
        {
            get { return this.externalScanSyncEnabled; }
        }

        /// <summary>
        /// The get and set paths catch different exceptions, so a getter failure of any kind
        /// becomes a SALBeamsException, but the setter wraps only COMException.
        /// </summary>
        public virtual ScanResolution Resolution
        {
            get
            {
                try
                {
                    return this.fullFrameSettings.GetResolution();
                }
                catch (Exception exception)
                {
                    throw new SALBeamsException("Cannot get full frame scan resolution.", exception);
                }
            }
            set
            {
                try
                {
                    this.fullFrameSettings.SetResolution(value.Width, value.Height, value.Depth);
                }
                catch (ArgumentException argEx)
                {
                    // The object model reports an unsupported resolution only through this message
                    // text, so it is matched to turn it into an ArgumentOutOfRangeException.
                    if (argEx.Message.Contains("no appropriate index was found"))
                    {
                        throw new ArgumentOutOfRangeException("Resolution not in the list of supported resolutions.", argEx);
                    }
                    // Any other ArgumentException is rethrown as it is, keeping its original stack
                    // trace.
                    throw;
                }
                catch (COMException exception)
                {
                    throw new SALBeamsException("Cannot set reduced area scan resolution.", exception);
                }
            }
        }

        public int ColorDepth
        {
            get
            {
                try
                {
                    return this.fullFrameSettings.GetColordepth();
                }
                catch (Exception exception)
                {
                    throw new SALBeamsException("Cannot get reduced area scan resolution.", exception);
                }
            }
            set
            {
                try
                {
                    // Unsupported depths are rejected before any object-model call; this exception
                    // is not a COMException, so it passes out of the catch below unchanged.
                    if (!this.platformSupportedColorDepths.Contains(value))
                    {
                        throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
                    }
                    this.fullFrameSettings.SetColorDepth(value);
                }
                catch (COMException comEx)
                {
                    // The message is checked in case the object model rejects a depth that is in
                    // the platform list.
                    if (comEx.Message.Contains("Depth shall be"))
                    {
                        throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
                    }
                    else
                    {
                        throw new SALBeamsException("Cannot set reduced area scan resolution.", comEx);
                    }
                }
            }
        }

        /// <summary>
        /// This backing delegate holds only this object's own listeners; it is null when nobody is
        /// subscribed.
        /// </summary>
        private event System.EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        public event System.EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
        {
            add
            {
                // The first subscriber hooks this object onto the helper's event, so the helper is
                // listened to once no matter how many subscribers there are.
                if (this.scanResolutionChanged == null)
                {
                    this.fullFrameSettings.ScanResolutionChanged += new EventHandler<ScanResolutionChangedEventArgs>(this.FullFrameSettings_ScanResolutionChanged);
                }

                this.scanResolutionChanged += value;
            }
            remove
            {
                this.scanResolutionChanged -= value;
                // After the last listener leaves, the bridge is removed. A new delegate matches
                // the old one because delegate equality compares the target and the method.
                if (this.scanResolutionChanged == null)
                {
                    this.fullFrameSettings.ScanResolutionChanged -= new EventHandler<ScanResolutionChangedEventArgs>(this.FullFrameSettings_ScanResolutionChanged);
                }

            }
        }

        private void FullFrameSettings_ScanResolutionChanged(object sender, ScanResolutionChangedEventArgs e)
        {
            this.OnScanResolutionChanged(e);
        }

        private void OnScanResolutionChanged(ScanResolutionChangedEventArgs args)
        {
            // The handler is copied to a local first, so a listener removed on another thread
            // between the null check and the call cannot cause a null invocation.
            System.EventHandler<ScanResolutionChangedEventArgs> eh = this.scanResolutionChanged;
            if (eh != null)
            {
                // The sender is this object, not the helper that raised the original event.
                eh(this, args);
            }
        }

        #endregion


        #region IBeamDriftCorrectionParameters


        /// <summary>
        /// It is created in the constructor next to fullFrameSettings, on the same operation name.
        /// </summary>
        private readonly OMObjectBeamDriftCorrectionParameters beamDriftCorrectionParameters;


        public Rendario.Common.Quantities.Time TimeOffset
        {
            get
            {
                try
                {
                    // The raw value from the helper is wrapped in a Time quantity on every read;
                    // nothing is cached.
                    return  new Rendario.Common.Quantities.Time(this.beamDriftCorrectionParameters.GetTimeOffset());
                }
                catch (Exception e)
                {
                    throw new SALBeamsException("Cannot get the TimeOffset.", e);
                }
            }
        }
        public DcmDriftCorrectionParametersSingleAxis XParams
        {
            get 
            {
                try
                {
                    return this.beamDriftCorrectionParameters.GetXParams();
                }
                catch (Exception e)
                {
                    throw new SALBeamsException("Cannot get the Drift correction parameters axis value of X.", e);
                }
            }
        }
        public DcmDriftCorrectionParametersSingleAxis YParams
        {
            get 
            {
                try
                {
                    return this.beamDriftCorrectionParameters.GetYParams();
                }
                catch (Exception e)
                {
                    throw new SALBeamsException("Cannot get the Drift correction parameters axis value of Y", e);
                }                
            }
        }


        /// <summary>
        /// All three values go to the object model in one call, so X and Y are always written
        /// together with the time offset.
        /// </summary>
        public void SetXYParams (Rendario.Common.Quantities.Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {
            try
            {
                // The Time quantity is reduced to its raw value with GetValue before it is passed
                // on; the axis parameters are passed as they are.
                this.beamDriftCorrectionParameters.SetXYParams(timeOffset.GetValue(), valueX, valueY);
            }
            catch (Exception e)
            {
                throw new SALBeamsException("Cannot set the Drift correction XY axis parameters.",e);
            }
        }


        #endregion
    }
}
