// Stand-in for Rendario.Applications.xTUIServices.ManualMatchRemoteObject of the xT user-interface
// host: the remoting object through which the manual-match agent asks the operator for a feature,
// points or regions of interest, and gets back what the operator placed.
using System;

namespace Rendario.Applications.xTUIServices
{
    public class ManualMatchRemoteObject : MarshalByRefObject
    {
        public event Action<string, ushort> OnAskForFeatureFindArrive;

        public event Action OnAskForFeatureFindCleanUp;

        public event Action<string, ushort, ushort> OnAskForPointRequestArrive;

        public event Action OnAskForPointCleanUp;

        public event Action<string, ushort, ushort> OnAskForRegionOfInterestRequestArrive;

        public event Action OnAskForRegionOfInterestCleanUp;

        public bool OperatorAssistanceSucess { get; set; }

        public double[] PositionLocation { get; private set; }

        public double[,] AskForPointLocation { get; private set; }

        public double[,] AskForRegionOfInterest { get; private set; }

        public void SetPositionLocation(double x, double y)
        {
            PositionLocation = new[] { x, y };
        }

        public void SetAskForPointLocation(double[,] locations)
        {
            AskForPointLocation = locations;
        }

        public void SetAskForRegionOfInterest(double[,] locations)
        {
            AskForRegionOfInterest = locations;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
