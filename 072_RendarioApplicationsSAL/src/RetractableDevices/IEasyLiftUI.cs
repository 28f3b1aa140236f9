/*
 * Service contract built on System.ServiceModel whose operations show or hide a user interface and
 * query its availability and visibility. All four methods carry OperationContract, so each one is
 * exposed as a service operation.
 */
using System.ServiceModel;
using Rendario.XT.Gui.gen;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>Service contract for the EasyLift Start/Stop</summary>
    [ServiceContract]
    internal interface IEasyLiftUI
    {
        #region Public Methods

        [OperationContract]
        void ShowEasyLiftUI();

        [OperationContract]
        void HideEasyLiftUI();

        [OperationContract]
        bool IsAvailable();

        [OperationContract]
        bool IsEasyLiftUIVisible();

        #endregion
    }
}
