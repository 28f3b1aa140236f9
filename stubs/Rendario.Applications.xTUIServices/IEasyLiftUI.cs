// Stand-in for Rendario.Applications.xTUIServices.IEasyLiftUI of the xT user-interface host: the
// service contract through which the EasyLift overlay is shown and hidden.
using System.ServiceModel;

namespace Rendario.Applications.xTUIServices
{
    [ServiceContract]
    public interface IEasyLiftUI
    {
        [OperationContract]
        void ShowEasyLiftUI();

        [OperationContract]
        void HideEasyLiftUI();

        [OperationContract]
        bool IsAvailable();

        [OperationContract]
        bool IsEasyLiftUIVisible();
    }
}
