/*
 * Lists the scan resolutions offered by the infrared-beam scanning node as ScanResolution width
 * and height pairs.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class FluorescenceMicroscopeResolutions : ObjectModelObject
    {
        private const string microscopeResolutionsName = "Instrument.Beams.InfraredBeam.Scanning.Resolutions";
        private readonly IResolutions OMFluorescenceMicroscopeResolutions;

        public FluorescenceMicroscopeResolutions(ISessionInformation sessionInfo)
            : base(sessionInfo, microscopeResolutionsName)
        {
            OMFluorescenceMicroscopeResolutions = GetOMObject<IResolutions>();
        }

        public IEnumerable<ScanResolution> AvailableResolutions
        {
            get
            {
                // Iteration is lazy, and Count is re-read on each pass. The object-model
                // collection is indexed from 1, so for Count 3 the items read are 1, 2 and 3.
                for (var i = 0; i < OMFluorescenceMicroscopeResolutions.Count; i++)
                {
                    var resolution = OMFluorescenceMicroscopeResolutions[i + 1];
                    yield return new ScanResolution(resolution.Width, resolution.Height);
                }
            }
        }
    }
}
