/*
 * Wraps a native X-ray analysis engine behind a managed class, together with the helpers it needs.
 * The interop types own unmanaged memory (a native array, a UTF-16 HGlobal string), and a context
 * releases every disposable node it holds. A static factory turns integer codes into
 * correction-method enum values, and the settings object starts from code 0 of each. The engine
 * wrapper passes its native pointer into calls for configuration, spectrum analysis and synthetic
 * spectrum generation, and three spectrum containers differ only in their count type. Module-load
 * exception types and a stack of handlers run when the domain unloads or the process exits.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis;
using QemScan.Measurement.XraySpectrumAnalysis.ZafMethod;
using XrayAnalysisEngine = Rendario.iDiscover.XraySpectrumAnalysis.XrayAnalysisEngine;

namespace msclr.interop
{
    /// <summary>
    /// Common base for the marshalling node types below; it holds no instance state of its own.
    /// </summary>
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// Static, so one value is shared by every derived type rather than stored per instance.
        /// </summary>
        public static bool _Needs_Context = true;
    } /* context_node_base */

    /// <summary>
    /// Owns a native sbyte array that is released through Module1.DeleteArray when the handle is
    /// disposed.
    /// </summary>
    internal unsafe class NativeBufferHandle : context_node_base, IDisposable
    {
        /// <summary>
        /// Raw pointer to the native buffer; this object is responsible for releasing it.
        /// </summary>
        private sbyte* _ptr;

        private void DestroyBuffer()
        {
            // GC.KeepAlive after the delete keeps this object reachable until the native call
            // returns, so it cannot be collected while the call is still using its field.
            Module1.DeleteArray(_ptr);
            GC.KeepAlive(this);
        }

        private void FinalizeBuffer()
        {
            Module1.DeleteArray(_ptr);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Both branches release the same buffer: the disposing path does it inline, and the
        /// non-disposing path goes through FinalizeBuffer.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.DeleteArray(_ptr);
                GC.KeepAlive(this);
            }
            else
            {
                FinalizeBuffer();
            }
        }

        /// <summary>
        /// Standard dispose entry: releases the buffer, then tells the GC no finalization is needed
        /// for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    } /* NativeBufferHandle */

    /// <summary>
    /// Copies a managed string into unmanaged UTF-16 memory and hands the caller a char pointer to
    /// it; the memory stays valid until this object is disposed.
    /// </summary>
    internal class UnmanagedUnicodeString : context_node_base, IDisposable
    {
        /// <summary>
        /// Handle returned by StringToHGlobalUni; IntPtr.Zero means nothing was allocated.
        /// </summary>
        private IntPtr _ip;

        /// <summary>
        /// The pointer written into *_to_object is owned by this object, so callers must not free
        /// it themselves and must not use it after Dispose.
        /// </summary>
        public unsafe UnmanagedUnicodeString(char** _to_object, string _from_object)
        {
            // StringToHGlobalUni allocates a null-terminated UTF-16 copy; for a null string it
            // returns IntPtr.Zero, and the caller then receives a null char pointer.
            IntPtr _temp_from_object = Marshal.StringToHGlobalUni(_from_object);
            _ip = _temp_from_object;
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Destroy()
        {
            FreeString();
        }

        private void FreeString()
        {
            // The zero check skips FreeHGlobal when no memory was allocated, for example when the
            // source string was null.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        /// <summary>
        /// Both the disposing and the finalizing path free the same HGlobal block.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeString();
            }
            else
            {
                FreeString();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    } /* UnmanagedUnicodeString */

    /// <summary>
    /// Collects objects created during marshalling and disposes them together when the context
    /// itself is disposed.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Nodes are appended by marshalling code; the list may also hold objects that do not
        /// implement IDisposable.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// Walks the list from head to tail, so nodes are disposed in the order they were added;
        /// entries that are not IDisposable are skipped.
        /// </summary>
        private void CleanUp()
        {
            IDisposable _disposable;
            LinkedList<object>.Enumerator _enumerator = _clean_up_list.GetEnumerator();

            // The first MoveNext guards the do-while loop, so an empty list disposes nothing.
            if (_enumerator.MoveNext())
            {
                do
                {
                    _disposable = _enumerator.Current as IDisposable;
                    if (_disposable != null)
                    {
                        _disposable.Dispose();
                    }
                } while (_enumerator.MoveNext());
            }
        }

        /// <summary>
        /// Only an explicit Dispose cleans up; with disposing false nothing is released, because
        /// the nodes are managed objects with their own cleanup.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Carries no data; its only use here is as a type.
        /// </summary>
        public class CleanUpToken
        {
            public CleanUpToken()
            {
            }
        }
    } /* marshal_context */
}

namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// Maps integer codes, numbered from 0, onto the correction-method enums used by ZafSettings;
    /// any code outside a method's list throws ArgumentOutOfRangeException.
    /// </summary>
    public class ZafMethodFactory
    {
        /// <summary>
        /// Codes 0, 1 and 2 only; for example 1 gives LoveScott, and 3 or -1 throws.
        /// </summary>
        public static AtomicNumberCorrectionMethod AtomicNumber(int i)
        {
            switch (i)
            {
            case 0:
            {
                return AtomicNumberCorrectionMethod.DuncumbReed;
            }
            case 1:
            {
                return AtomicNumberCorrectionMethod.LoveScott;
            }
            case 2:
            {
                return AtomicNumberCorrectionMethod.BrownPhiRhoZ;
            }
            default:
                {
                    throw new ArgumentOutOfRangeException("Invalid atomic number correction method");
                }
            }
        }

        /// <summary>
        /// Three codes, 0 to 2; for example 2 gives Armstrong_PB_1981_MAS.
        /// </summary>
        public static AbsorptionCorrectionMethod Absorption(int i)
        {
            switch (i)
            {
            case 0:
            {
                return AbsorptionCorrectionMethod.PackwoodBrown_1982_XRS;
            }
            case 1:
            {
                return AbsorptionCorrectionMethod.Bastin_1984_XRS;
            }
            case 2:
            {
                return AbsorptionCorrectionMethod.Armstrong_PB_1981_MAS;
            }
            default:
                {
                    throw new ArgumentOutOfRangeException("Invalid absorption correction method");
                }
            }
        }

        /// <summary>
        /// The widest map here: six codes, 0 to 5, ending at RectangularPrismModel for 5.
        /// </summary>
        public static PathLengthMethod PathLength(int i)
        {
            switch (i)
            {
            case 0:
            {
                return PathLengthMethod.ThinFilmModel;
            }
            case 1:
            {
                return PathLengthMethod.ParticleRectangularPrismModel;
            }
            case 2:
            {
                return PathLengthMethod.ParticleTetrahedronPrismModel;
            }
            case 3:
            {
                return PathLengthMethod.TriangularPrismModel;
            }
            case 4:
            {
                return PathLengthMethod.SquarePyramidModel;
            }
            case 5:
            {
                return PathLengthMethod.RectangularPrismModel;
            }
            default:
                {
                    throw new ArgumentOutOfRangeException("Invalid path length model");
                }
            }
        }

        /// <summary>
        /// Two codes only: 0 gives Reuter and 1 gives LoveScott.
        /// </summary>
        public static Phi0EquationMethod Phi0Equation(int i)
        {
            switch (i)
            {
            case 0:
            {
                return Phi0EquationMethod.Reuter;
            }
            case 1:
            {
                return Phi0EquationMethod.LoveScott;
            }
            default:
                {
                    throw new ArgumentOutOfRangeException("Invalid phi(0) equation");
                }
            }
        }

        /// <summary>
        /// Three codes, 0 to 2, selecting Reed or one of the two particle and thin-film Reed
        /// variants.
        /// </summary>
        public static FluorescenceCorrectionMethod Fluorescence(int i)
        {
            switch (i)
            {
            case 0:
            {
                return FluorescenceCorrectionMethod.Reed;
            }
            case 1:
            {
                return FluorescenceCorrectionMethod.ReedTpsOrArmstrongBuseckParticle;
            }
            case 2:
            {
              return FluorescenceCorrectionMethod.ReedTpsOrModifiedNockoldsThinFilm;
            }
            default:
                {
                    throw new ArgumentOutOfRangeException("Invalid fluorescence correction method");
                }
            }
        }

        public static BackscatterCoefficientMethod BackscatterCoefficient(int i)
        {
            switch (i)
            {
            case 0:
            {
                return BackscatterCoefficientMethod.Heinrich;
            }
            case 1:
            {
                return BackscatterCoefficientMethod.LoveScott;
            }
            default:
                {
                    // This message includes the rejected code, so BackscatterCoefficient(7)
                    // reports 7 in its text.
                    throw new ArgumentOutOfRangeException("Invalid back scatter coefficient " + i);
                }
            }
        }

        /// <summary>
        /// Two codes: 0 gives BergerSeltzer and 1 gives DuncumbDaCasa.
        /// </summary>
        public static MeanIonizationPotentialMethod MeanIonizationPotential(int i)
        {
            switch (i)
            {
            case 0:
            {
                return MeanIonizationPotentialMethod.BergerSeltzer;
            }
            case 1:
            {
                return MeanIonizationPotentialMethod.DuncumbDaCasa;
            }
            default:
                {
                    throw new ArgumentOutOfRangeException("Invalid mean ionization potential model");
                }
            }
        }

        /// <summary>
        /// The private constructor stops outside code from creating instances; all members are
        /// static.
        /// </summary>
        private ZafMethodFactory()
        {
        }
    } /* ZafMethodFactory */
}

namespace QemScan.Measurement.XraySpectrumAnalysis
{
    /// <summary>
    /// Holds one chosen method per correction stage; it has no validation and no dependency between
    /// the seven properties.
    /// </summary>
    public class ZafSettings
    {
        private AtomicNumberCorrectionMethod m_AtomicNumberCorrection;
        private AbsorptionCorrectionMethod m_AbsorptionCorrection;
        private PathLengthMethod m_PathLength;
        private Phi0EquationMethod m_Phi0Equation;
        private FluorescenceCorrectionMethod m_FluorescenceCorrection;
        private BackscatterCoefficientMethod m_BackscatterCoefficient;
        private MeanIonizationPotentialMethod m_MeanIonizationPotential;

        /// <summary>
        /// Each default equals the value ZafMethodFactory returns for code 0, so a new ZafSettings
        /// matches passing 0 to every factory method.
        /// </summary>
        public ZafSettings()
        {
            m_AtomicNumberCorrection = AtomicNumberCorrectionMethod.DuncumbReed;
            m_AbsorptionCorrection = AbsorptionCorrectionMethod.PackwoodBrown_1982_XRS;
            m_PathLength = PathLengthMethod.ThinFilmModel;
            m_Phi0Equation = Phi0EquationMethod.Reuter;
            m_FluorescenceCorrection = FluorescenceCorrectionMethod.Reed;
            m_BackscatterCoefficient = BackscatterCoefficientMethod.Heinrich;
            m_MeanIonizationPotential = MeanIonizationPotentialMethod.BergerSeltzer;
        }

        public AtomicNumberCorrectionMethod AtomicNumberCorrection
        {
            get
            {
               return m_AtomicNumberCorrection;
            }

            set
            {
               m_AtomicNumberCorrection = value;
            }
        }

        public AbsorptionCorrectionMethod AbsorptionCorrection
        {
            get
            {
               return m_AbsorptionCorrection;
            }

            set
            {
               m_AbsorptionCorrection = value;
            }
        }

        public PathLengthMethod PathLength
        {
            get
            {
               return m_PathLength;
            }

            set
            {
               m_PathLength = value;
            }
        }

        public Phi0EquationMethod Phi0Equation
        {
            get
            {
               return m_Phi0Equation;
            }

            set
            {
               m_Phi0Equation = value;
            }
        }

        public FluorescenceCorrectionMethod FluorescenceCorrection
        {
            get
            {
               return m_FluorescenceCorrection;
            }

            set
            {
               m_FluorescenceCorrection = value;
            }
        }

        public BackscatterCoefficientMethod BackscatterCoefficient
        {
            get
            {
               return m_BackscatterCoefficient;
            }

            set
            {
               m_BackscatterCoefficient = value;
            }
        }

        public MeanIonizationPotentialMethod MeanIonizationPotential
        {
            get
            {
               return m_MeanIonizationPotential;
            }

            set
            {
               m_MeanIonizationPotential = value;
            }
        }
    } /* ZafSettings */

    /// <summary>
    /// A plain serializable triple of public fields; the constructor accepts any values, including
    /// lowerBound above upperBound or zero channels.
    /// </summary>
    [Serializable]
    public class EnergyResolutionRange
    {
        public double lowerBound;
        public double upperBound;
        public int numChannels;

        public EnergyResolutionRange(double lowerBound, double upperBound, int numChannels)
        {
           this.lowerBound = lowerBound;
           this.upperBound = upperBound;
           this.numChannels = numChannels;
        }
    }

    public unsafe partial class SpectralAnalysisEngine : IElementalAnalyser
    {
        /// <summary>
        /// Native engine instance that every operation below passes on; a null value is taken to
        /// mean the object is no longer usable.
        /// </summary>
        private XrayAnalysisEngine* m_pXrayAnalysisEngine;

        /// <summary>
        /// Same copy as CreateCopy, but typed as SpectralAnalysisEngine so callers need no cast.
        /// </summary>
        public SpectralAnalysisEngine Clone()
        {
            return new SpectralAnalysisEngine(this);
        }

        /// <summary>
        /// Interface-level copy through the copy constructor, returned as IElementalAnalyser.
        /// </summary>
        public virtual IElementalAnalyser CreateCopy()
        {
            return new SpectralAnalysisEngine(this);
        }

        /// <summary>
        /// Reloads references only when the native engine exists and the incoming configuration
        /// differs from the current one; with a null pointer or an identical configuration the call
        /// does nothing.
        /// </summary>
        public virtual void SetReferencesForConfiguration(ISemConfiguration configuration, IDictionary<int, ISpectrumForClassification<long>> spectra)
        {
            if (m_pXrayAnalysisEngine != null)
            {
                 // SemConfiguration builds a new object on every read, so the comparison has to go
                 // through IsIdenticalTo rather than reference equality.
                 if (!SemConfigurationExtensions.IsIdenticalTo(configuration, SemConfiguration))
                 {
                       SetReferencesForConfiguration(m_pXrayAnalysisEngine, configuration, spectra);
                 }
            }
        }

        /// <summary>
        /// Rebuilt from the template SEM name, detector name and beam voltage on each read; throws
        /// ObjectDisposedException once the native pointer is null.
        /// </summary>
        public virtual ISemConfiguration SemConfiguration
        {
            get
            {
               if (m_pXrayAnalysisEngine == null)
               {
                  throw new ObjectDisposedException("This object has been disposed");
               }

               // BeamVoltageKV divides the template voltage in eV by 1000, so the configuration
               // carries kilovolts.
               return new SystemConfiguration(TemplateSemModelName, TemplateXrayDetectorModelName, BeamVoltageKV);
            }
        }

        /// <summary>
        /// Forwards the long-count spectrum with the native engine pointer to the overload that
        /// takes the pointer.
        /// </summary>
        public virtual IReadOnlyCollection<Composition> AnalyseSpectrum(ISpectrumForClassification<long> spectrum)
        {
           return AnalyseSpectrum(m_pXrayAnalysisEngine, spectrum);
        }

        /// <summary>
        /// Same forwarding for double-count spectra; the element type of the spectrum selects the
        /// overload.
        /// </summary>
        public virtual IReadOnlyCollection<Composition> AnalyseSpectrum(ISpectrumForClassification<double> spectrum)
        {
           return AnalyseSpectrum(m_pXrayAnalysisEngine, spectrum);
        }

        public bool FitAgainstEnabledElementPeaksOnly
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
            }
        }

        /// <summary>
        /// Write-only: setting a manganese FWHM value recalibrates the elemental standards straight
        /// away instead of storing it.
        /// </summary>
        public virtual double CurrentMnFwhmKv
        {
            set
            {
                CalibrateElementalStandards(value);
            }
        }

        /// <summary>
        /// For example, a template voltage of 20000 eV reads here as 20.0 kV.
        /// </summary>
        public virtual double BeamVoltageKV
        {
            get
            {
                // return base on TemplateBeamVoltageEv property, SEM electron beam voltage in electron volts (eV)
                 return TemplateBeamVoltageEv/1000.0;
             }
        }

        /// <summary>
        /// Builds a reference set from parallel lists, indexed alike, and loads it into the native
        /// engine under a placeholder configuration.
        /// </summary>
        [Obsolete("This function is only intended to support legacy applications using this object - the test harness and element generator")]
        public void SetTemplates_Obsolete(List<double[]> spectra, List<double> liveTime, List<int> atomicNumber, double channelStepEv, double beamEnergyEv, double mnFwhmKv)
        {
            // The three lists must have the same length; entry i of each list describes the same
            // reference spectrum.
            if (spectra.Count == liveTime.Count && spectra.Count == atomicNumber.Count)
            {
                string semTemplateName = "UnknownSem";
                string xrayDetectorTemplateName = "UnknownXrayDetector";
                // Both the beam energy and the channel step arrive in eV and are converted to kV;
                // for example a 10 eV step becomes 0.01 kV.
                double beamEnergyKv = beamEnergyEv / 1000.0;
                SystemConfiguration configuration = new SystemConfiguration(semTemplateName, xrayDetectorTemplateName, beamEnergyKv);
                // SortedList keeps the references ordered by atomic number, whatever order the
                // input lists use.
                SortedList<int, ISpectrumForClassification<double>> xrayCountsTemplates = new SortedList<int, ISpectrumForClassification<double>>();
                for (int i = 0; i < spectra.Count; ++i)
                {
                    double[] dataArray = spectra[i];
                    double realChannelStepKv = channelStepEv / 1000.0;
                    // Every template gets zero-peak offset 0 and the shared FWHM; the liveTime
                    // list is only checked for length and not stored in the spectrum.
                    ISpectrumForClassification<double> countArray = new DoubleSpectrum(beamEnergyKv, realChannelStepKv, dataArray, 0, mnFwhmKv);
                    // The indexer overwrites, so when an atomic number appears twice the later
                    // spectrum replaces the earlier one.
                    xrayCountsTemplates[atomicNumber[i]] = countArray;
                }

                // Called with the pointer directly, so the identical-configuration check in the
                // public overload is bypassed and the templates are always loaded.
                SetReferencesForConfiguration(m_pXrayAnalysisEngine, configuration, xrayCountsTemplates);
            }
            else
            {
                // Thrown when the list lengths differ, before anything is sent to the engine.
                throw new ArgumentException("Spectra count doesn't match live time or atomic number count");
            }
        }

        /// <summary>
        /// Synthesises a spectrum from per-element peak ratios scaled to totalCounts; the false
        /// flag selects the non-working spectra.
        /// </summary>
        public ISpectrumForClassification<double> GenerateSpectrum(IDictionary<int, double> elementalPeakRatio, double totalCounts)
        {
            return GenerateSpectrum(m_pXrayAnalysisEngine, elementalPeakRatio, totalCounts, false);
        }

        /// <summary>
        /// Same as the overload above with totalCounts fixed at 1.0.
        /// </summary>
        public ISpectrumForClassification<double> GenerateSpectrum(IDictionary<int, double> elementalPeakRatio)
        {
            return GenerateSpectrum(m_pXrayAnalysisEngine, elementalPeakRatio, 1.0, false);
        }

        /// <summary>
        /// Differs from GenerateSpectrum only in passing true, which selects the working spectra.
        /// </summary>
        public ISpectrumForClassification<double> GenerateSpectrumFromWorkingSpectra(IDictionary<int, double> elementalPeakRatio, double totalCounts)
        {
            return GenerateSpectrum(m_pXrayAnalysisEngine, elementalPeakRatio, totalCounts, true);
        }

        /// <summary>
        /// The explicit path calls DestroyEngine and the finalizer path calls FinalizeEngine, so
        /// each path releases the engine its own way.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyEngine();
            }
            else
            {
                FinalizeEngine();
            }
        }

        /// <summary>
        /// Releases the native engine, then suppresses finalization so FinalizeEngine does not run
        /// for this instance as well.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    } /* SpectralAnalysisEngine */

    public class SpectrumProcessing
    {
        public SpectrumProcessing()
        {
        }
    }
}

/// <summary>
/// Spectrum with int counts per channel; properties are plain read/write storage with no checks on
/// each other.
/// </summary>
public class IntSpectrum : ISpectrumForClassification<int>
{
    private double energyPerChannelKeV;
    private double beamKeV;
    private uint zeroPeakChannelOffset;
    private int[] points;
    /// <summary>
    /// Left null by the constructor; only the setter fills it.
    /// </summary>
    private Nullable<double> liveTime;
    private Nullable<double> realTime;
    private Nullable<double> m_MnFWHMKv;

    /// <summary>
    /// The constructor fills every field except LiveTime and RealTime, which stay null.
    /// </summary>
    public IntSpectrum(double beamKv, double channelResolutionKv, int[] data, uint zeroPeakOffset, double mnFwhmKv)
    {
        BeamKeV = beamKv;
        EnergyPerChannelKeV = channelResolutionKv;
        // The array reference is stored as given, so changes the caller makes to the array later
        // show up in Points.
        Points = data;
        ZeroPeakChannelOffset = zeroPeakOffset;
        // Wrapped as non-null, so MnFWHMKv always has a value right after construction.
        m_MnFWHMKv = new Nullable<double>(mnFwhmKv);
    }

    public virtual double EnergyPerChannelKeV
    {
        get
        {
           return energyPerChannelKeV;
        }
        set
        {
           energyPerChannelKeV = value;
        }
    }

    public virtual double BeamKeV
    {
        get
        {
           return beamKeV;
        }
        set
        {
           beamKeV = value;
        }
    }

    public virtual uint ZeroPeakChannelOffset
    {
        get
        {
           return zeroPeakChannelOffset;
        }
        set
        {
           zeroPeakChannelOffset = value;
        }
    }

    public virtual int[] Points
    {
        get
        {
           return points;
        }
        set
        {
           points = value;
        }
    }

    public virtual Nullable<double> LiveTime
    {
        get
        {
           return liveTime;
        }
        set
        {
           liveTime = value;
        }
    }

    public virtual Nullable<double> RealTime
    {
        get
        {
           return realTime;
        }
        set
        {
           realTime = value;
        }
    }

    public virtual Nullable<double> MnFWHMKv
    {
        get
        {
           return m_MnFWHMKv;
        }
        set
        {
           m_MnFWHMKv = value;
        }
    }
} /* IntSpectrum */

/// <summary>
/// Same layout and behaviour as IntSpectrum, with double counts; SetTemplates_Obsolete builds its
/// references from this type.
/// </summary>
public class DoubleSpectrum : ISpectrumForClassification<double>
{
    private double energyPerChannelKeV;
    private double beamKeV;
    private uint zeroPeakChannelOffset;
    private double[] points;
    private Nullable<double> liveTime;
    private Nullable<double> realTime;
    private Nullable<double> m_MnFWHMKv;

    /// <summary>
    /// Stores the caller's array reference and leaves LiveTime and RealTime null.
    /// </summary>
    public DoubleSpectrum(double beamKv, double channelResolutionKv, double[] data, uint zeroPeakOffset, double mnFwhmKv)
    {
        BeamKeV = beamKv;
        EnergyPerChannelKeV = channelResolutionKv;
        Points = data;
        ZeroPeakChannelOffset = zeroPeakOffset;
        m_MnFWHMKv = new Nullable<double>(mnFwhmKv);
    }

    public virtual double EnergyPerChannelKeV
    {
        get
        {
           return energyPerChannelKeV;
        }
        set
        {
           energyPerChannelKeV = value;
        }
    }

    public virtual double BeamKeV
    {
        get
        {
           return beamKeV;
        }
        set
        {
           beamKeV = value;
        }
    }

    public virtual uint ZeroPeakChannelOffset
    {
        get
        {
           return zeroPeakChannelOffset;
        }
        set
        {
           zeroPeakChannelOffset = value;
        }
    }

    public virtual double[] Points
    {
        get
        {
           return points;
        }
        set
        {
           points = value;
        }
    }

    public virtual Nullable<double> LiveTime
    {
        get
        {
           return liveTime;
        }
        set
        {
           liveTime = value;
        }
    }

    public virtual Nullable<double> RealTime
    {
        get
        {
           return realTime;
        }
        set
        {
           realTime = value;
        }
    }

    public virtual Nullable<double> MnFWHMKv
    {
        get
        {
           return m_MnFWHMKv;
        }
        set
        {
           m_MnFWHMKv = value;
        }
    }
} /* DoubleSpectrum */

/// <summary>
/// Same layout as the other spectrum types with long counts, matching the long overload of
/// AnalyseSpectrum.
/// </summary>
public class LongSpectrum : ISpectrumForClassification<long>
{
    private double energyPerChannelKeV;
    private double beamKeV;
    private uint zeroPeakChannelOffset;
    private long[] points;
    private Nullable<double> liveTime;
    private Nullable<double> realTime;
    private Nullable<double> m_MnFWHMKv;

    /// <summary>
    /// As in the other spectrum types, the data array is kept by reference and the timing fields
    /// start null.
    /// </summary>
    public LongSpectrum(double beamKv, double channelResolutionKv, long[] data, uint zeroPeakOffset, double mnFwhmKv)
    {
        BeamKeV = beamKv;
        EnergyPerChannelKeV = channelResolutionKv;
        Points = data;
        ZeroPeakChannelOffset = zeroPeakOffset;
        m_MnFWHMKv = new Nullable<double>(mnFwhmKv);
    }

    public virtual double EnergyPerChannelKeV
    {
        get
        {
           return energyPerChannelKeV;
        }
        set
        {
           energyPerChannelKeV = value;
        }
    }

    public virtual double BeamKeV
    {
        get
        {
           return beamKeV;
        }
        set
        {
           beamKeV = value;
        }
    }

    public virtual uint ZeroPeakChannelOffset
    {
        get
        {
           return zeroPeakChannelOffset;
        }
        set
        {
           zeroPeakChannelOffset = value;
        }
    }

    public virtual long[] Points
    {
        get
        {
           return points;
        }
        set
        {
           points = value;
        }
    }

    public virtual Nullable<double> LiveTime
    {
        get
        {
           return liveTime;
        }
        set
        {
           liveTime = value;
        }
    }

    public virtual Nullable<double> RealTime
    {
        get
        {
           return realTime;
        }
        set
        {
           realTime = value;
        }
    }

    public virtual Nullable<double> MnFWHMKv
    {
        get
        {
           return m_MnFWHMKv;
        }
        set
        {
           m_MnFWHMKv = value;
        }
    }
} /* LongSpectrum */

namespace CrtImplementationDetails
{
    /// <summary>
    /// Exception type for a module that fails to load; it supports the standard serialization
    /// constructor.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Text for the case where a second exception is raised while the first load failure is
        /// being handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Carries two exceptions: the primary one as InnerException and the later one as
    /// NestedException.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders: {0} type, {1} message, {2} primary exception text, {3} nested exception
        /// text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private Exception nestedException;

        /// <summary>
        /// Restores NestedException under the same key that GetObjectData writes, so both must keep
        /// using "NestedException".
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get
            {
                return nestedException;
            }
            set
            {
                nestedException = value;
            }
        }

        /// <summary>
        /// A missing inner or nested exception prints as an empty section between its markers
        /// instead of throwing.
        /// </summary>
        public override string ToString()
        {
            string innerText = InnerException != null ? InnerException.ToString() : string.Empty;
            string nestedText = NestedException != null ? NestedException.ToString() : string.Empty;

            object[] args = new object[4];
            // GetType() formats as the full type name, so the text begins with this exception's
            // qualified name.
            args[0] = GetType();
            args[1] = Message ?? string.Empty;
            args[2] = innerText ?? string.Empty;
            args[3] = nestedText ?? string.Empty;

            return string.Format(formatString, args);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Saves the nested exception next to the base data so it survives a serialization
            // round trip.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

    /// <summary>
    /// Implements a stack-structured collection that allows the safe addition and clean-up of event handlers to the singleton AppDomain UnloadEvent.
    /// </summary>
    internal class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// One lock object shared by AddHandler and the unload callback, so a push cannot overlap
        /// with the handlers being run.
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// Created once by the static initializer, which also subscribes the unload callback
        /// through the private constructor.
        /// </summary>
        internal static ModuleUninitializer __instance = new ModuleUninitializer();

        /// <summary>
        /// Adds a new event handler to the stack
        /// </summary>
        /// <param name="handler"> A EventHandler object to be added </param>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // lockTaken is set by Monitor.Enter, so the finally block only releases a lock that
            // was really acquired.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(syncRoot, ref lockTaken);
                // Prepares the handler for use in a constrained execution region ahead of time, so
                // it is ready when unload runs.
                RuntimeHelpers.PrepareDelegate(handler);
                // Stack order means the handler pushed last is called first at unload.
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }

        /// <summary>
        /// Creates an empty ModuleUninitializer object
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // The same delegate is attached to both events, so SingletonDomainUnload runs on
            // domain unload and on process exit.
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// Runs every registered handler under the shared lock, passing on the event's source and
        /// arguments.
        /// </summary>
        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(syncRoot, ref lockTaken);
                // A Stack enumerates from top to bottom, so handlers run in reverse order of
                // registration and the stack is not emptied.
                System.Collections.IEnumerator enumerator = GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    // Disposes the enumerator only if it implements IDisposable.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                // Releases the lock even when a handler throws, so a failing handler does not keep
                // AddHandler blocked.
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
    }
}
