/*
 * Wraps the object-model action at the given name as a quick flip movement; all behaviour comes
 * from ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Internal implementation of Flip.
    /// </summary>
    internal class QuickFlipMovement : ObjectModelAction, IQuickFlipMovement
    {
        public QuickFlipMovement(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
