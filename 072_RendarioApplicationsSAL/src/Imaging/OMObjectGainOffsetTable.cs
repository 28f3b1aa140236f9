/*
 * Wraps a named object-model gain/offset table. Each lookup and limits method throws
 * NotImplementedException, so callers get no values from it.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Imaging
{
    class OMObjectGainOffsetTable : ObjectModelObject,IIsAvailable
    {
        /// <summary>
        /// A get-only auto-property that the constructor never assigns, so it always reads false.
        /// </summary>
        public override bool IsAvailable { get; }

        public OMObjectGainOffsetTable(ISessionInformation sessionInfo, string gainOffsetTableObjectName)
            : base(sessionInfo, gainOffsetTableObjectName)
        { }

        /// <summary>
        /// Percentages go in and gain and offset come out; ReverseLookup takes the opposite
        /// direction.
        /// </summary>
        public void ForwardLookup(double contrastPercentage, double brightnessPercentage, out double gain, out double offset)
        {
            throw new NotImplementedException();
        }

        public void ReverseLookup(double gain, double offset, out double contrastPercentage, out double brightnessPercentage)
        {
            throw new NotImplementedException();
        }

        public void GetLimits(out double gainMin, out double gainMax, out double offsetMin, out double offsetMax)
        {
            throw new NotImplementedException();
        }

        public void PathologicalRecoveryTableLookup(double spotSize, double highVoltageInKv, out double contrastPercentage, out double brightnessPercentage)
        {
            throw new NotImplementedException();
        }

        public Limits<double> GetOffsetLogicalLimits()
        {
            throw new NotImplementedException();
        }

        public Limits<double> GetGainLogicalLimits()
        {
            throw new NotImplementedException();
        }
    }
}
