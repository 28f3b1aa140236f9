/*
 * Groups the imaging alignment items. The constructor builds a crossover settings object and a
 * TofAlignment object through SalLogger.Create, each named by appending a suffix to the given
 * object name. Properties return these objects unchanged.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ImagingAlignments : IImagingAlignments
    {
        private ISessionInformation sessionInfo;
        private string objectName;
        private ICrossoverSettings crossoverSettings;

        public ImagingAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;

            // global:: selects the top-level CrossoverSettings type, because inside this class the
            // bare name refers to the CrossoverSettings property. The suffix is spelled
            // ".CrossOverSettings", with a capital O.
            crossoverSettings = SalLogger.Create<global::CrossoverSettings, Imaging.ICrossoverSettings>(
                sessionInfo, objectName + ".CrossOverSettings");
            TofAlignment = SalLogger.Create<TofAlignment, Imaging.ITofAlignment>(sessionInfo,
                objectName + ".TofAlignment");
        }

        public ICrossoverSettings CrossoverSettings
        {
            get { return crossoverSettings; }
        }

        public ITofAlignment TofAlignment { get; private set; }
    }
}
