using System.ComponentModel;
using System.Reflection;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Names an activity by the [Description] on its class, or by its type name when it has none.
    /// </summary>
    public class ActivityNameResolver : IActivityNameResolver
    {
        public string GetActivityName(ITask activity)
        {
            if (activity == null)
            {
                return string.Empty;
            }

            var type = activity.GetType();
            return type.GetCustomAttribute<DescriptionAttribute>()?.Description ?? type.Name;
        }
    }
}
