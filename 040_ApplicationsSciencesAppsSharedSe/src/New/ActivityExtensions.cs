using System;
using Applications.SciencesAppsShared.Sequencer.Core.Flow;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Extensions for <see cref="IFunctionalActivity"/>
    /// </summary>
    public static class ActivityExtensions
    {
        /// <summary>
        /// Setups an activity with input data
        /// </summary>
        /// <typeparam name="TActivityType">Type of the activity</typeparam>
        /// <typeparam name="TData">Type of the activity data</typeparam>
        /// <param name="activity">The activity to setup</param>
        /// <param name="data">Data for the activity</param>
        /// <returns>An instance of the <see cref="IActivityBuilder{TActivity}"/> ready to configure the passed activity</returns>
        public static IActivityBuilder<TActivityType, TData> SetUpActivityWithData<TActivityType, TData>(this TActivityType activity, TData data)
            where TActivityType : IFunctionalActivity
        {
            return new ActivityBuilder<TActivityType, TData>(activity, data);
        }

        /// <summary>
        /// Setups an activity with input data
        /// </summary>
        /// <typeparam name="TActivityType">Type of the activity</typeparam>
        /// <typeparam name="TData">Type of the activity data</typeparam>
        /// <param name="activity">The activity to setup</param>
        /// <param name="data">Data for the activity</param>
        /// <returns>An instance of the <see cref="IActivityBuilder{TActivity}"/> ready to configure the passed activity</returns>
        public static IActivityBuilder<TActivityType, TData> SetUpActivityWithData<TActivityType, TData>(this IFunctionalActivity activity, TData data)
            where TActivityType : IFunctionalActivity
        {
            // This check runs at run time, because the static type here is only
            // IFunctionalActivity.
            if (activity is not TActivityType)
            {
                throw new ArgumentException($"Activity type{activity.GetType()} does not match the generic parameter{typeof(TActivityType)}.");
            }

            return new ActivityBuilder<TActivityType, TData>(activity, data);
        }

        /// <summary>
        /// Setups an activity with input data
        /// </summary>
        /// <typeparam name="TActivityType">Type of the activity</typeparam>
        /// <param name="activity">The activity to setup</param>
        /// <returns>An instance of the <see cref="IActivityBuilder{TActivity}"/> ready to configure the passed activity</returns>
        public static IActivityBuilder<TActivityType> SetUpActivity<TActivityType>(this IFunctionalActivity activity)
            where TActivityType: IFunctionalActivity
        {
            // The activity's type is not checked against TActivityType at this point.
            return new ActivityBuilder<TActivityType>(activity);
        }

    }
}
