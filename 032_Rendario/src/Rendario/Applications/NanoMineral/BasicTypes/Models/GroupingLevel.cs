namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A level of the Dana classification; Order 0 is the top.
    /// </summary>
    public class GroupingLevel
    {
        public string Name { get; set; }
        public int Order { get; set; }
    }
}
