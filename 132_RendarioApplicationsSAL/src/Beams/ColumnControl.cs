/*
 * Binds a column-control object by name but always reports it as unavailable, whatever state the
 * instrument is in.
 */
namespace Rendario.Applications.SAL.Beams
{
    internal class ColumnControl : Infrastructure.ObjectModelObject, IColumnControl
    {
        public ColumnControl(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable
        {
            get { return false; ; }
        }
    }
}
