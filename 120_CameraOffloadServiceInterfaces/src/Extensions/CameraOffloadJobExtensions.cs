/*
 * Copies state between offload models in place. The first UpdateWith overwrites one
 * CameraOffloadJobModel6 with another's values, so anything holding the target instance sees the
 * new values. The second copies a job's file-related fields onto an AcquisitionFileModel. Both
 * return the same target instance they changed, so the call can be used as an expression, and
 * neither alters its source.
 */
using System;
using System.Linq;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.Interfaces.Extensions
{
    public static class CameraOffloadJobExtensions
    {
        /// <summary>
        /// Each listed property is assigned unconditionally, so null or default values in the
        /// source overwrite values already in the target. A null target or a null source throws
        /// NullReferenceException at the first assignment, before any field changes.
        /// </summary>
        public static CameraOffloadJobModel6 UpdateWith(this CameraOffloadJobModel6 cameraOffloadJobModel, CameraOffloadJobModel6 otherCameraOffloadJobModel)
        {
            cameraOffloadJobModel.AcquisitionRunId = otherCameraOffloadJobModel.AcquisitionRunId;
            cameraOffloadJobModel.AcquisitionRunActivityId = otherCameraOffloadJobModel.AcquisitionRunActivityId;
            cameraOffloadJobModel.CameraOffloadJobId = otherCameraOffloadJobModel.CameraOffloadJobId;
            cameraOffloadJobModel.AcquisitionId = otherCameraOffloadJobModel.AcquisitionId;
            cameraOffloadJobModel.AcquisitionImageType = otherCameraOffloadJobModel.AcquisitionImageType;
            cameraOffloadJobModel.Status = otherCameraOffloadJobModel.Status;
            cameraOffloadJobModel.CameraId = otherCameraOffloadJobModel.CameraId;
            cameraOffloadJobModel.Source = otherCameraOffloadJobModel.Source;
            cameraOffloadJobModel.RelativeAcquisitionFileLocation = otherCameraOffloadJobModel.RelativeAcquisitionFileLocation;
            cameraOffloadJobModel.AbsoluteAcquisitionFileLocation = otherCameraOffloadJobModel.AbsoluteAcquisitionFileLocation;
            cameraOffloadJobModel.AcquisitionFileId = otherCameraOffloadJobModel.AcquisitionFileId;
            cameraOffloadJobModel.SizeInBytes = otherCameraOffloadJobModel.SizeInBytes;
            cameraOffloadJobModel.RegisterAtDMP = otherCameraOffloadJobModel.RegisterAtDMP;
            // ToArray gives the target its own array, so later replacing an element in one model's
            // array does not affect the other. A null source array becomes an empty array, which
            // keeps Metadata non-null, as its initializer does.
            cameraOffloadJobModel.Metadata = otherCameraOffloadJobModel.Metadata?.ToArray() ?? Array.Empty<Core.Shared.Interfaces.Property.PropertyValue>();
            cameraOffloadJobModel.TotalBytesToOffload = otherCameraOffloadJobModel.TotalBytesToOffload;
            cameraOffloadJobModel.BytesOffloaded = otherCameraOffloadJobModel.BytesOffloaded;
            cameraOffloadJobModel.OffloadAction = otherCameraOffloadJobModel.OffloadAction;
            cameraOffloadJobModel.Offloaded = otherCameraOffloadJobModel.Offloaded;
            cameraOffloadJobModel.ScheduledAtUtc = otherCameraOffloadJobModel.ScheduledAtUtc; 
            cameraOffloadJobModel.StartedAtUtc = otherCameraOffloadJobModel.StartedAtUtc;
            cameraOffloadJobModel.OffloadedAtUtc = otherCameraOffloadJobModel.OffloadedAtUtc; 
            cameraOffloadJobModel.FinishedAtUtc = otherCameraOffloadJobModel.FinishedAtUtc;
            cameraOffloadJobModel.LastUpdatedAtUtc = otherCameraOffloadJobModel.LastUpdatedAtUtc;
            cameraOffloadJobModel.ParentDMPActivityId = otherCameraOffloadJobModel.ParentDMPActivityId;
            cameraOffloadJobModel.FailureReason = otherCameraOffloadJobModel.FailureReason;

            return cameraOffloadJobModel;
        } 

        /// <summary>
        /// Takes the base job model, so any job model subclass is accepted. It sets all seven
        /// properties of the file model, so the result does not depend on what the target held
        /// before.
        /// </summary>
        public static AcquisitionFileModel UpdateWith(this AcquisitionFileModel acquisitionFileModel, CameraOffloadJobModel cameraOffloadJobModel)
        {
            acquisitionFileModel.AcquisitionRunId = cameraOffloadJobModel.AcquisitionRunId;
            acquisitionFileModel.CameraOffloadJobId = cameraOffloadJobModel.CameraOffloadJobId;
            acquisitionFileModel.AcquisitionFileId = cameraOffloadJobModel.AcquisitionFileId;
            acquisitionFileModel.AcquisitionImageType = cameraOffloadJobModel.AcquisitionImageType;
            acquisitionFileModel.AbsoluteAcquisitionFileLocation = cameraOffloadJobModel.AbsoluteAcquisitionFileLocation;
            acquisitionFileModel.RelativeAcquisitionFileLocation = cameraOffloadJobModel.RelativeAcquisitionFileLocation;
            acquisitionFileModel.BytesOffloaded = cameraOffloadJobModel.BytesOffloaded;

            return acquisitionFileModel;
        }
    }
}
