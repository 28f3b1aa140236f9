// Stand-in for GisQuantified of the outside Rendario.Common.Metadata library: one gas injection port at acquisition.
namespace Rendario.Common.Metadata
{
    public class GisQuantified
    {
        private GisQuantified()
        {
        }

        public GisQuantified(string name, NeedleState needleState, string gasName)
        {
            Name = name;
            NeedleState = needleState;
            GasName = gasName;
        }

        public string Name { get; set; }

        public NeedleState NeedleState { get; set; }

        public string GasName { get; set; }
    }
}
