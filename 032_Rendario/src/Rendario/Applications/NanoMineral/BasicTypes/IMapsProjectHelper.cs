/*
 * Tells whether X-ray data exists for a layer, given its Guid and the project path.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public interface IMapsProjectHelper
    {
        bool XrayDataExistsForLayer(Guid layerGuid, string projectPath);
    }
}
