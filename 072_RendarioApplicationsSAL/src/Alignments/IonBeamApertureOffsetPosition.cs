/*
 * Passes the session, object name and two item names straight to ObjectModelControlItemFloatPair,
 * which supplies all of the pair-value behaviour, and exposes the result as
 * IIonBeamApertureOffsetPosition.
 */
using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    class IonBeamApertureOffsetPosition : ObjectModelControlItemFloatPair, IIonBeamApertureOffsetPosition
    {
        public IonBeamApertureOffsetPosition(ISessionInformation sessionInfo, String objectName, String firstName, String secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {

        }
    }
}
