// Stand-in for Rendario.Applications.xTUIServices.IXtQuadUI of the xT user-interface host: the
// service contract that selects one of the display quads.
using System.ServiceModel;

namespace Rendario.Applications.xTUIServices
{
    [ServiceContract]
    public interface IXtQuadUI
    {
        [OperationContract]
        bool IsAvailable();

        [OperationContract]
        void SetQuad(int index);
    }
}
