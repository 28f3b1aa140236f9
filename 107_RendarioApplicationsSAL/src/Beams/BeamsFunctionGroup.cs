/*
 * Builds and exposes the instrument's beams. The constructor tries to create the electron, ion and
 * infrared beams in turn, using their configuration settings and object-model names under
 * "Instrument.Beams". It stores each beam that is created in a dictionary keyed by beam type,
 * while a failed creation is logged and leaves that key absent. The infrared beam goes under the
 * NAVCAM type, and a separate nav-cam beam is built on the same infrared object-model name and
 * held in its own field. Initialize must be called after construction to hand the microscope to
 * the infrared beam.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Rendario.Applications.SAL.Beams
{
    public class BeamsFunctionGroup : FunctionGroup, IBeams
    {
        private const string BeamsObjectModelName = "Instrument.Beams";
        private const string ElectronBeamObjectModelName = "ElectronBeam";
        private const string IonBeamObjectModelName = "IonBeam";
        private const string InfraredBeamObjectModelName = "InfraredBeam";
        /// <summary>
        /// Holds only the beams whose creation succeeded; the named properties return null for an
        /// absent key, while the indexer throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Rendario.Common.Metadata.BeamType, IBeam> beams = new Dictionary<Rendario.Common.Metadata.BeamType, IBeam>();
        /// <summary>
        /// Unwrapped infrared beam, kept so Initialize can call it directly; it is assigned inside
        /// CreateInfraredBeam.
        /// </summary>
        private InfraredBeam infraredBeam;
        private INavCamBeam navCamBeam;

        public BeamsFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Electron Beam
            var electronBeamObjectModelName = string.Format("{0}.{1}", BeamsObjectModelName, ElectronBeamObjectModelName);
            var settings = configuration.BeamSettingsCollection[Rendario.Common.Metadata.BeamType.ELECTRON];
            var electronBeam = this.CreateElectronBeam(settings, sessionInfo, electronBeamObjectModelName);
            if (electronBeam != null)
            {
                this.beams.Add(Rendario.Common.Metadata.BeamType.ELECTRON, electronBeam);
            }

            // Ion Beam
            var ionBeamObjectModelName = string.Format("{0}.{1}", BeamsObjectModelName, IonBeamObjectModelName);
            settings = configuration.BeamSettingsCollection[Rendario.Common.Metadata.BeamType.ION];
            var ionBeam = this.CreateIonBeam(settings, sessionInfo, ionBeamObjectModelName);
            if (ionBeam != null)
            {
                this.beams.Add(Rendario.Common.Metadata.BeamType.ION, ionBeam);
            }

            // Infrared Beam
            var infraredBeamObjectModelName = string.Format("{0}.{1}", BeamsObjectModelName, InfraredBeamObjectModelName);
            // The infrared beam reads the NAVCAM settings and is stored under NAVCAM, which is the
            // key the InfraredBeam property looks up.
            settings = configuration.BeamSettingsCollection[Rendario.Common.Metadata.BeamType.NAVCAM];
            var infraBeam = this.CreateInfraredBeam(settings, sessionInfo, infraredBeamObjectModelName);
            if (infraBeam != null)
            {
                this.beams.Add(Rendario.Common.Metadata.BeamType.NAVCAM, infraBeam);
            }

            // CreateNavCamBeam first sets the field to the unwrapped object; this assignment then
            // replaces it with the wrapped interface, or with null if creation failed. The nav-cam
            // beam is not in the dictionary, so the indexer cannot reach it.
            this.navCamBeam = this.CreateNavCamBeam(sessionInfo, infraredBeamObjectModelName);
        }

        public void Initialize(IMicroscope microscope)
        {
            // Stores the microscope, then passes it to the infrared beam if one was constructed;
            // without this call the infrared beam is never initialized.
            this.microscopeParent = microscope;
            if (this.infraredBeam != null)
            {
                this.infraredBeam.Initialize(this.microscopeParent);
            }
        }

        /// <summary>
        /// Overridable factory. Any exception during creation is logged and turned into null, so
        /// the constructor skips this beam instead of failing.
        /// </summary>
        protected virtual IElectronBeam CreateElectronBeam(IBeamSettings settings, ISessionInformation sessionInfo, string fullElectronBeamObjectModelName)
        {
            try
            {
                return SalLogger.Create<ElectronBeam, IElectronBeam>(sessionInfo, settings, fullElectronBeamObjectModelName);
            }
            catch (Exception e)
            {
                SalLogger.Log("ElectronBeam not available: " + e.Message);
                return null;
            }
        }

        protected virtual IIonBeam CreateIonBeam(IBeamSettings settings, ISessionInformation sessionInfo, string fullIonBeamObjectModelName)
        {
            try
            {
                return SalLogger.Create<IonBeam, IIonBeam>(sessionInfo, settings, fullIonBeamObjectModelName);
            }
            catch (Exception e)
            {
                SalLogger.Log("IonBeam not available: " + e.Message);
                return null;
            }
        }

        protected virtual IInfraredBeam CreateInfraredBeam(IBeamSettings settings, ISessionInformation sessionInfo, string fullInfraredBeamObjectModelName)
        {
            try
            {
                // The raw instance goes into the field for Initialize, while the wrapped interface
                // is what the dictionary receives.
                this.infraredBeam = new InfraredBeam(sessionInfo, settings, fullInfraredBeamObjectModelName);
                return SalLogger.Wrap<IInfraredBeam>(this.infraredBeam);
            }
            catch (Exception ex)
            {
                SalLogger.Log("InfraredBeam not available: " + ex.Message);
                return null;
            }
        }

        protected virtual INavCamBeam CreateNavCamBeam(ISessionInformation sessionInfo, string fullInfraredBeamObjectModelName)
        {
            try
            {
                this.navCamBeam = new NavCamBeam(sessionInfo, fullInfraredBeamObjectModelName);
                return SalLogger.Wrap<INavCamBeam>(this.navCamBeam);
            }
            catch (Exception ex)
            {
                SalLogger.Log("NavCamBeam not available: " + ex.Message);
                return null;
            }
        }

        public IElectronBeam ElectronBeam
        {
            get
            {
                if (this.beams.ContainsKey(Rendario.Common.Metadata.BeamType.ELECTRON))
                {
                    // The as cast yields null rather than throwing if the stored beam does not
                    // implement IElectronBeam.
                    return this.beams[Rendario.Common.Metadata.BeamType.ELECTRON] as IElectronBeam;
                }
                else
                {
                    return null;
                }
            }
        }

        public IIonBeam IonBeam
        {
            get
            {
                if (this.beams.ContainsKey(Rendario.Common.Metadata.BeamType.ION))
                {
                    return this.beams[Rendario.Common.Metadata.BeamType.ION] as IIonBeam;
                }
                else
                {
                    return null;
                }
            }
        }

        public IInfraredBeam InfraredBeam
        {
            get
            {
                if (this.beams.ContainsKey(Rendario.Common.Metadata.BeamType.NAVCAM))
                {
                    return this.beams[Rendario.Common.Metadata.BeamType.NAVCAM] as IInfraredBeam;
                }
                else
                {
                    return null;
                }
            }
        }

        public INavCamBeam NavCamBeam
        {
            get
            {
                return this.navCamBeam;
            }
        }

        public ICollection<Rendario.Common.Metadata.BeamType> AvailableBeams
        {
            get
            {
                // Reports the beams listed in the offline configuration as a read-only view, not
                // the beams actually created, so a listed type can still be missing from the
                // dictionary.
                return OffLineSalConfigurationSingleton.GetConfiguration().AvailableBeams.AsReadOnly();
            }
        }

        public IBeam this[Rendario.Common.Metadata.BeamType beamType]
        {
            get
            {
                // Unlike the named properties, this throws KeyNotFoundException for a beam type
                // whose creation failed.
                return this.beams[beamType];
            }
        }
    }
}
