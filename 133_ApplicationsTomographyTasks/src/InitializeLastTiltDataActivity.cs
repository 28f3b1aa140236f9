/*
 * Resets the shared last-tilt data for the kind of run about to start, using the write-only inputs
 * set before Execute. Each LastTiltDataType reads a different subset: single position uses
 * PositionName, helical adds NumberOfAreas, and batch uses only ExposureTemplateAreas.
 */
using System;
using System.Collections.Generic;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     Activity which initializes Last Tilt Data
    /// </summary>
    public class InitializeLastTiltDataActivity : IInitializeLastTiltDataActivity
    {
        private readonly ITomoActivityData _activityData;

        /// <summary>
        ///     Initializes a new instance of the <see cref="InitializeLastTiltDataActivity"/> class.
        /// </summary>
        /// <param name="activityData">The activity data</param>
        public InitializeLastTiltDataActivity(ITomoActivityData activityData)
        {
            // Fails at construction rather than at Execute when no activity data is given.
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
        }

        /// <inheritdoc />
        public LastTiltDataType LastTiltDataType { private get; set; }

        /// <inheritdoc />
        public string PositionName { private get; set; }

        /// <inheritdoc />
        public int NumberOfAreas { private get; set; }

        /// <inheritdoc />
        public IReadOnlyCollection<IPositionTemplateArea> ExposureTemplateAreas { private get; set; }


        /// <summary>
        /// Read through on each access, so Execute initializes whatever last-tilt object the
        /// activity data holds at that moment.
        /// </summary>
        private ILastTiltData LastTiltData => _activityData.LastTiltData;

        /// <summary>
        ///     Executes the job using the data of this activity.
        /// </summary>
        public void Execute()
        {
            switch (LastTiltDataType)
            {
                case LastTiltDataType.SinglePosition:
                    LastTiltData.InitializeForSinglePosition(PositionName);
                    break;

                case LastTiltDataType.SinglePositionHelical:
                    LastTiltData.InitializeForSinglePositionHelical(PositionName, NumberOfAreas);
                    break;

                case LastTiltDataType.BatchPosition:
                    LastTiltData.InitializeForBatchPosition(ExposureTemplateAreas);
                    break;

                // Any value outside the three handled types throws, so a new type needs its own
                // case here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
