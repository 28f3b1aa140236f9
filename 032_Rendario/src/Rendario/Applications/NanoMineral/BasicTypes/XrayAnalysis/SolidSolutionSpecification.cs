namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// A solid solution as handed to the analyser.
    /// </summary>
    public class SolidSolutionSpecification
    {
        public SolidSolutionName Name { get; set; }
    }
}
