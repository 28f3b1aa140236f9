// Stands in for a pattern of the xT server's patterning (a shape that the view server's pattern factory makes): it
// holds the parameters that the access layer sets and reads, each made at its first use with no limits, its beam and
// the ID that the pattern list it is added to gives it. A pattern is enabled and patterns one pass unless it is told
// otherwise; its total time (in seconds) is how long the pattern engine takes to pattern it.
using System;
using System.Collections.Generic;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public abstract class PatternShapeObject : IPatternShapeEx, IPatternShapeInternal
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public int ID { get; internal set; }

        public abstract enPatternType Type { get; }

        public ParameterDBBeamType Beam { get; } = new BeamTypeParameterObject();

        public ParameterFloat DwellTime => Float(nameof(DwellTime));

        public ParameterFloat CenterX => Float(nameof(CenterX));

        public ParameterFloat CenterY => Float(nameof(CenterY));

        public ParameterFloat Rotation => Float(nameof(Rotation));

        public ParameterString GasType => Parameter(nameof(GasType), () => new ParameterStringObject(string.Empty));

        public ParameterFloat Defocus => Float(nameof(Defocus));

        public ParameterInteger PointCount => throw new NotSupportedException();

        public ParameterFloat RefreshTime => Float(nameof(RefreshTime));

        public ParameterFloat TotalBeamTime => throw new NotSupportedException();

        public ParameterInteger PassCount => Parameter(nameof(PassCount), () => new ParameterIntegerObject(1, 0, int.MaxValue));

        public ParameterFloat LoopTime => Float(nameof(LoopTime));

        /// <summary>
        /// TotalTime here is only the value a caller sets, starting at 0, not a time worked out
        /// from the pattern's size, dwell time and passes. A pattern whose total time is never set
        /// takes no time in the pattern engine.
        /// </summary>
        public ParameterFloat TotalTime => Float(nameof(TotalTime));

        public ParameterInteger Sequence => throw new NotSupportedException();

        public ParameterBoolean Enable => Parameter(nameof(Enable), () => new ParameterBooleanObject(true));

        public enPatternState State => throw new NotSupportedException();

        public ParameterFloat Blur => Float(nameof(Blur));

        public ParameterFloat InteractionDiameter => Float(nameof(InteractionDiameter));

        public ParameterFloat TotalDiameter => Float(nameof(TotalDiameter));

        public ParameterFloat VolumePerDose => Float(nameof(VolumePerDose));

        public ParameterFloat SaturationSputterRate => Float(nameof(SaturationSputterRate));

        public ParameterFloat Depth => Float(nameof(Depth));

        public ParameterFloat TotalVolumeSputterRate => Float(nameof(TotalVolumeSputterRate));

        public ParameterFloat SaturationCurrentDensity => Float(nameof(SaturationCurrentDensity));

        public ParameterFloat MaximumDosePerArea => Float(nameof(MaximumDosePerArea));

        public ParameterFloat VolumeEtchRate => throw new NotSupportedException();

        public ParameterFloat VolumeGasAssistedRate => throw new NotSupportedException();

        public ParameterFloat VolumeDoseLimitedRate => throw new NotSupportedException();

        public ParameterFloat TotalLinearSputterRate => throw new NotSupportedException();

        public ParameterFloat TotalBeamArea => Float(nameof(TotalBeamArea));

        public ParameterFloat DepthPerPass => throw new NotSupportedException();

        public PatternApplication Application { get; set; }

        public ParameterFloat RelativeInteractionDiameter => Float(nameof(RelativeInteractionDiameter));

        public double MinimumBeamCurrent => throw new NotSupportedException();

        public double MaximumHFW => throw new NotSupportedException();

        public IPatternShape Clone() => throw new NotSupportedException();

        protected ParameterFloat Float(string name)
        {
            return Parameter<ParameterFloat>(name, () => new ParameterFloatObject(0, double.MinValue, double.MaxValue));
        }

        protected T Parameter<T>(string name, Func<T> create)
        {
            lock (parameters)
            {
                if (!parameters.TryGetValue(name, out var parameter))
                {
                    parameter = create();
                    parameters.Add(name, parameter);
                }

                return (T)parameter;
            }
        }

        /// <summary>
        /// These internal members throw NotSupportedException in this stub, so the stub never
        /// attaches, prepares or cleans up a pattern for milling.
        /// </summary>
        void IPatternShapeInternal.DetachFromImagingPatternList() => throw new NotSupportedException();
        void IPatternShapeInternal.SetScanFieldSize(enDBBeamType enBeamType, double value) => throw new NotSupportedException();
        void IPatternShapeInternal.AttachToParentList(IPatternListInternal List) => throw new NotSupportedException();
        void IPatternShapeInternal.DetachFromParentList() => throw new NotSupportedException();
        void IPatternShapeInternal.SetSequenceDirect(int SequenceNumber) => throw new NotSupportedException();
        void IPatternShapeInternal.PrepareForMill() => throw new NotSupportedException();
        void IPatternShapeInternal.PrepareForParallelMill() => throw new NotSupportedException();
        void IPatternShapeInternal.CleanupAfterMill() => throw new NotSupportedException();
        void IPatternShapeInternal.IsValid() => throw new NotSupportedException();
        void IPatternShapeInternal.SetLoopCount(int LoopCount) => throw new NotSupportedException();
        void IPatternShapeInternal.GetLoopCount(ref int LoopCount) => throw new NotSupportedException();
        void IPatternShapeInternal.SetDefaultBeamType(enDBBeamType BeamType) => throw new NotSupportedException();
        void IPatternShapeInternal.SetBeamTypeAccess(enAccessType AccessType) => throw new NotSupportedException();
        bool IPatternShapeInternal.IsExcluded() => throw new NotSupportedException();
    }
}
