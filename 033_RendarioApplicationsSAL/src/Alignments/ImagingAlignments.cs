/*
 * Groups the imaging alignments: a crossover settings object and a TOF alignment object. Both are
 * built once in the constructor by SalLogger.Create, with names formed from objectName, and their
 * properties return those same instances.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Alignments
{
    class ImagingAlignments : IImagingAlignments
    {
        private ISessionInformation sessionInfo;
        private string objectName;
        private ICrossoverSettings crossoverSettings;

        public ImagingAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
            // The suffixes must match the object model names exactly, including the spelling
            // ".CrossOverSettings"; for objectName "A", the names are "A.CrossOverSettings" and
            // "A.TofAlignment".
            this.crossoverSettings = SalLogger.Create<CrossoverSettings, ICrossoverSettings>(sessionInfo, objectName + ".CrossOverSettings");
            this.TofAlignment = SalLogger.Create<TofAlignment, ITofAlignment>(sessionInfo, objectName + ".TofAlignment");
        }

        public ICrossoverSettings CrossoverSettings
        {
            get
            {
                return this.crossoverSettings;
            }
        }

        public ITofAlignment TofAlignment { get; private set; }
    }
}
