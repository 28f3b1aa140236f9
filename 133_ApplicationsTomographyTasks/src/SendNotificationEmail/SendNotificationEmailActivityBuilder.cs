/*
 * Creates the email task from the acquisition email helper, and pairs it with an activity that
 * receives the task cast to ISendNotificationEmailTask along with the activity data.
 */
using Applications.Tomography.BusinessLogic.EmailHelper;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.SendNotificationEmail
{
    public class SendNotificationEmailActivityBuilder : ActivityBuilderBase
    {
        public SendNotificationEmailActivityBuilder() : base(null)
        {
        }

        public override ITask BuildTask()
        {
            return new SendNotificationEmailTask(TomoActivityServices.AcquisitionEmailHelper);
        }

        public override ITask BuildActivity(ITask task)
        {
            // The `as` cast yields null when the given task does not implement
            // ISendNotificationEmailTask.
            return new SendNotificationEmailActivity(task as ISendNotificationEmailTask, TomoActivityData);
        }

    }
}
