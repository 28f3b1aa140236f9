namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// One element of a mineral with its weight percentage; null while not entered.
    /// </summary>
    public class MineralComponent
    {
        public string ElementSymbol { get; set; }
        public double? Percentage { get; set; }
    }
}
