/*
 * Exposes an object-model action through IElectronBeamAutoLensAlign; all of its behaviour comes
 * unchanged from ObjectModelAction.
 */
using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ElectronBeamAutoLensAlign : ObjectModelAction, IElectronBeamAutoLensAlign
    {
        public ElectronBeamAutoLensAlign(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
