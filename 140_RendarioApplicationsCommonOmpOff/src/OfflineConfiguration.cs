/*
 * Holds the offline instrument settings in one static, process-wide OfflineOmpConfiguration and
 * exposes each setting as a read-only static property. CreateConfiguration must run first: it
 * resolves the file name against the folder containing this assembly and loads it. Until then
 * Config is null, so any property read throws NullReferenceException. Every property reads Config
 * anew on each access, so a later CreateConfiguration call changes what all subsequent reads
 * return, with no locking between loading and reading.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal static class OfflineConfiguration
    {
        /// <summary>
        /// Keeps the name as passed, not the combined path; it is set before loading, so it holds
        /// the new name even when Load throws.
        /// </summary>
        public static string ConfigurationFileName { get; private set; }

        public static void CreateConfiguration(string configurationFileName)
        {
            ConfigurationFileName = configurationFileName;

            // Location is the assembly file's own path, so GetDirectoryName yields its folder and
            // the file is looked up there rather than in the working directory.
            var currentPath = typeof(OfflineConfiguration).Assembly.Location;
            // For a folder D and a name N the path is D\N; Path.Combine returns a rooted name
            // unchanged, so an absolute path bypasses the assembly folder.
            var pluginPath = Path.Combine(Path.GetDirectoryName(currentPath), ConfigurationFileName);
            Config = OfflineOmpConfiguration.Load(pluginPath);
        }


        #region OmpConfigSettings

        /// <summary>
        /// Private backing store shared by every property below; CreateConfiguration replaces it as
        /// a whole.
        /// </summary>
        static OfflineOmpConfiguration Config { get; set; }

        /// <summary>
        /// The Initial properties give the configured starting state and keep returning the loaded
        /// value however the simulated instrument changes afterwards.
        /// </summary>
        internal static IlluminationMode InitialIlluminationMode
        {
            get
            {
                return Config.InitialIlluminationMode;
            }
        }     

        internal static bool ShowInstrumentSettingsForm
        {
            get
            {
                return Config.ShowInstrumentSettingsForm;
            }
        }        

        internal static InstrumentMode InitialInstrumentMode
        {
            get
            {
                return Config.InitialInstrumentMode;
            }
        }

        internal static bool IsFringeFreeIlluminationModeAvailable
        {
            get
            {
                return Config.IsFringeFreeIlluminationModeAvailable;
            }
        }

        internal static bool IsXLModeAvailable
        {
            get
            {
                return Config.IsXLModeAvailable;
            }
        }

        internal static double HighVoltage
        {
            get
            {
                return Config.HighVoltage;
            }
        }

        /// <summary>
        /// Passes the loaded sequence straight through; this getter adds no copying or filtering.
        /// </summary>
        internal static IEnumerable<string> AvailableStemDetectors
        {
            get
            {
                return Config.AvailableStemDetectors;
            }
        }

        internal static MicroscopeType ProductFamily
        {
            get
            {
                return Config.ProductFamily;
            }
        }

        internal static string ProductName
        {
            get
            {
                return Config.ProductName;
            }
        }

        internal static Interface.Types.SystemType SystemType
        {
            get
            {
                return Config.SystemType;
            }
        }

        internal static bool StemAvailable
        {
            get
            {
                return Config.StemAvailable;
            }
        }

        internal static CondenserLensSystem CondenserLensSystem
        {
            get
            {
                return Config.CondenserLensSystem;
            }
        }

        internal static bool AutoloaderAvailable
        {
            get
            {
                return Config.AutoloaderAvailable;
            }
        }

        internal static bool MonochromatorAvailable
        {
            get
            {
                return Config.MonochromatorAvailable;
            }
        }

        internal static bool PhasePlateAvailable
        {
            get
            {
                return Config.PhasePlateAvailable;
            }
        }

        internal static bool SampleLoaderAvailable
        {
            get
            {
                return Config.SampleLoaderAvailable;
            }
        }

        internal static bool VibrationManagerAvailable
        {
            get
            {
                return Config.VibrationManagerAvailable;
            }
        }

        internal static IEnumerable<string> AvailableCameras
        {
            get
            {
                return Config.AvailableCameras;
            }
        }

        internal static string InitialCurrentCamera
        {
            get
            {
                return Config.InitialCurrentCamera;
            }
        }

        /// <summary>
        /// The two FakeImages flags are exposed as loaded; this class neither combines them nor
        /// applies them to any image.
        /// </summary>
        internal static bool FakeImagesAddBlurr
        {
            get
            {
                return Config.FakeImagesAddBlurr;
            }
        }

        internal static bool FakeImagesAddNoise
        {
            get
            {
                return Config.FakeImagesAddNoise;
            }
        }

        /// <summary>
        /// Declared public but inside an internal class, so it is visible only within the assembly,
        /// like the internal properties.
        /// </summary>
        public static int StageMoveTimeoutInMs
        {
            get { return Config.StageMoveTimeoutInMs; }
        }

        internal static StageType StageType
        {
            get
            {
                return Config.StageType;
            }
        }

        /// <summary>
        /// TiltAxisOrientation and EnableFakeTiltAxisOrientation are read independently; nothing
        /// here ties the value to the flag.
        /// </summary>
        internal static double TiltAxisOrientation
        {
            get
            {
                return Config.TiltAxisOrientation;
            }
        }

        internal static bool EnableFakeTiltAxisOrientation
        {
            get
            {
                return Config.EnableFakeTiltAxisOrientation;
            }
        }

        /// <summary>
        /// Starting vacuum status and valve state for the simulated instrument, public like the
        /// timeout and column pressure properties that follow.
        /// </summary>
        public static VacuumStatus InitialOfflineInstrumentVacuumStatus
        {
            get { return Config.InitialOfflineInstrumentVacuumStatus; }
        }

        public static ValveState InitialOfflineInstrumentValveState
        {
            get { return Config.InitialOfflineInstrumentValveState; }
        }

        /// <summary>
        /// Timeouts are integer milliseconds as stored in the file; no minimum or unit conversion
        /// is applied here.
        /// </summary>
        public static int AirlockTMPStateChangeTimeoutInMs
        {
            get { return Config.AirlockTMPStateChangeTimeoutInMs; }
        }

        public static double ColumnPressure
        {
            get { return Config.ColumnPressure; }
        }

        /// <summary>
        /// Unsigned, so a negative index cannot come through this property.
        /// </summary>
        internal static uint InitialMagnificationIndex
        {
            get
            {
                return Config.InitialMagnificationIndex;
            }
        }

        internal static SourceType SourceType
        {
            get
            {
                return Config.SourceType;
            }
        }

        internal static bool FegFlashingSupported
        {
            get
            {
                return Config.FegFlashingSupported;
            }
        }

        /// <summary>
        /// Each flashing temperature has separate Fails and Throws flags; both are passed on
        /// exactly as loaded, and callers decide how they combine.
        /// </summary>
        internal static bool HighTempFlashingFails
        {
            get
            {
                return Config.HighTempFlashingFails;
            }
        }

        internal static bool HighTempFlashingThrows
        {
            get
            {
                return Config.HighTempFlashingThrows;
            }
        }

        internal static bool LowTempFlashingFails
        {
            get
            {
                return Config.LowTempFlashingFails;
            }
        }

        internal static bool LowTempFlashingThrows
        {
            get
            {
                return Config.LowTempFlashingThrows;
            }
        }

        internal static FegFlashingConfigType AdvicedFegFlashing
        {
            get
            {
                return Config.AdvicedFegFlashing;
            }
        }

        /// <summary>
        /// The interval and both timeouts are unsigned whole seconds, so zero is the smallest value
        /// they can carry.
        /// </summary>
        internal static uint FegFlashingIntervalInSeconds
        {
            get
            {
                return Config.FegFlashingIntervalInSeconds;
            }
        }

        internal static uint HighTemperatureFegFlashingTimeoutInSeconds
        {
            get
            {
                return Config.HighTemperatureFegFlashingTimeoutInSeconds;
            }
        }

        internal static uint LowTemperatureFegFlashingTimeoutInSeconds
        {
            get
            {
                return Config.LowTemperatureFegFlashingTimeoutInSeconds;
            }
        }

        internal static FegType TipType
        {
            get
            {
                return Config.TipType;
            }
        }

        internal static MonochromatorState MonochromatorState
        {
            get
            {
                return Config.MonochromatorState;
            }
        }

        internal static EnergyFilterType EnergyFilterType
        {
            get
            {
                return Config.EnergyFilterType;
            }
        }

        internal static MagnificationSeries InitialMagnificationSeries
        {
            get
            {
                return Config.InitialMagnificationSeries;
            }
        }

        /// <summary>
        /// The four aperture lists each return the loaded sequence of doubles unchanged.
        /// </summary>
        internal static IEnumerable<double> C1Apertures
        {
            get
            {
                return Config.C1Apertures;
            }
        }

        internal static IEnumerable<double> C2Apertures
        {
            get
            {
                return Config.C2Apertures;
            }
        }

        internal static IEnumerable<double> ObjApertures
        {
            get
            {
                return Config.ObjApertures;
            }
        }

        internal static IEnumerable<double> SaApertures
        {
            get
            {
                return Config.SaApertures;
            }
        }

        #endregion
    }
}
