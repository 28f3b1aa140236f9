/*
 * Overwrites one acquisition run activity model in place with the values of another, property by
 * property, and returns the same target instance so calls can be chained. Array properties get a
 * new array rather than the source's reference, and a null source array becomes an empty one;
 * every other listed property is assigned directly. Any property of the model not named here keeps
 * its old value on the target.
 */
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using System;
using System.Linq;

namespace CameraOffloadService.Interfaces.Extensions
{
    /// <summary>
    /// Extension methods for acquisition run activities.
    /// </summary>
    public static class AcquisitionRunActivityExtensions
    {
        /// <summary>
        /// Updates an acquisition run activity with the values of another acquisition run activity.
        /// </summary>
        /// <param name="acquisitionRunActivityModel">The acquisition run activity to update.</param>
        /// <param name="otherAcquisitionRunActivityModel">The other acquisition run activity.</param>
        /// <returns>The updated acquisition run activity.</returns>
        public static AcquisitionRunActivityModel2 UpdateWith(this AcquisitionRunActivityModel2 acquisitionRunActivityModel, AcquisitionRunActivityModel2 otherAcquisitionRunActivityModel)
        {
            // Neither argument is null-checked, so a null source or target throws
            // NullReferenceException on this first assignment, before the target has been changed.
            acquisitionRunActivityModel.AcquisitionRunId = otherAcquisitionRunActivityModel.AcquisitionRunId;
            acquisitionRunActivityModel.AcquisitionRunActivityId = otherAcquisitionRunActivityModel.AcquisitionRunActivityId;
            acquisitionRunActivityModel.ParentAcquisitionRunActivityId = otherAcquisitionRunActivityModel.ParentAcquisitionRunActivityId;

            // The DMP flag and ids are overwritten even when the source holds null values, so a
            // partly filled source clears ids the target already had.
            acquisitionRunActivityModel.RegisterAtDMP = otherAcquisitionRunActivityModel.RegisterAtDMP;
            acquisitionRunActivityModel.DMPActivityId = otherAcquisitionRunActivityModel.DMPActivityId;
            acquisitionRunActivityModel.ParentDMPActivityId = otherAcquisitionRunActivityModel.ParentDMPActivityId;
            acquisitionRunActivityModel.ExistingDMPActivityId = otherAcquisitionRunActivityModel.ExistingDMPActivityId;

            acquisitionRunActivityModel.TypeName = otherAcquisitionRunActivityModel.TypeName;
            acquisitionRunActivityModel.Name = otherAcquisitionRunActivityModel.Name;
            acquisitionRunActivityModel.Description = otherAcquisitionRunActivityModel.Description;
            acquisitionRunActivityModel.Status = otherAcquisitionRunActivityModel.Status;
            // ToArray gives the target its own array, so later changes to the source array's slots
            // do not show through, though the elements are not cloned. A null source array becomes
            // an empty array, so the target's metadata is never left null.
            acquisitionRunActivityModel.StartActivityMetadata = otherAcquisitionRunActivityModel.StartActivityMetadata?.ToArray() ?? Array.Empty<Core.Shared.Interfaces.Property.PropertyValue2>();
            acquisitionRunActivityModel.StopActivityMetadata = otherAcquisitionRunActivityModel.StopActivityMetadata?.ToArray() ?? Array.Empty<Core.Shared.Interfaces.Property.PropertyValue2>();

            // The job id list follows the same rule: a source with null ids leaves the target with
            // zero job ids rather than null.
            acquisitionRunActivityModel.CameraOffloadJobIds = otherAcquisitionRunActivityModel.CameraOffloadJobIds?.ToArray() ?? Array.Empty<string>();
            acquisitionRunActivityModel.Succeeded = otherAcquisitionRunActivityModel.Succeeded;
            acquisitionRunActivityModel.FailureReason = otherAcquisitionRunActivityModel.FailureReason;

            // The link settings are copied one to one, and nothing checks that CreateDMPLink
            // agrees with the link ids.
            acquisitionRunActivityModel.CreateDMPLink = otherAcquisitionRunActivityModel.CreateDMPLink;
            acquisitionRunActivityModel.OtherDMPActivityId = otherAcquisitionRunActivityModel.OtherDMPActivityId;
            acquisitionRunActivityModel.OtherDMPActivityIsSource = otherAcquisitionRunActivityModel.OtherDMPActivityIsSource;
            acquisitionRunActivityModel.ActivityLinkType = otherAcquisitionRunActivityModel.ActivityLinkType;
            acquisitionRunActivityModel.DMPLinkId = otherAcquisitionRunActivityModel.DMPLinkId;

            // Timestamps are taken from the source, so the target's LastUpdatedAtUtc matches the
            // source, not the time of this call.
            acquisitionRunActivityModel.StartingAtUtc = otherAcquisitionRunActivityModel.StartingAtUtc;
            acquisitionRunActivityModel.StartedAtUtc = otherAcquisitionRunActivityModel.StartedAtUtc;
            acquisitionRunActivityModel.StoppingAtUtc = otherAcquisitionRunActivityModel.StoppingAtUtc;
            acquisitionRunActivityModel.StoppedAtUtc = otherAcquisitionRunActivityModel.StoppedAtUtc;
            acquisitionRunActivityModel.LastUpdatedAtUtc = otherAcquisitionRunActivityModel.LastUpdatedAtUtc;

            // The target itself is returned, not a new object.
            return acquisitionRunActivityModel;
        }
    }
}
