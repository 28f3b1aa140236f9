/*
 * Lists the training, class, configuration and model-transfer endpoints as enum members. The
 * Description attribute on each member holds the server path, so the path comes from the attribute
 * and not from the member name. Editing a string changes the endpoint; renaming a member does not.
 */
using System.ComponentModel;

namespace MLWS.Models
{
    /// <summary>
    /// Training and configuration endpoints of the server; each member's description is its path.
    /// </summary>
    public enum TrainApiEnum
    {
        /// <summary>
        /// The only path here outside the train, classes, configuration and models groups.
        /// </summary>
        [Description("/api/v1/version")]
        Version,

        [Description("/api/v1/train/project")]
        CreateProject,

        /// <summary>
        /// Several endpoints extend this path (delete, list, all, item); each is its own member
        /// with its own full path.
        /// </summary>
        [Description("/api/v1/train/data")]
        UploadTrainData,

        [Description("/api/v1/train/start")]
        TrainDnn,

        [Description("/api/v1/train/done")]
        TrainIsDone,

        [Description("/api/v1/train/status")]
        TrainGetStatus,

        [Description("/api/v1/train/terminate")]
        TrainTerminate,

        [Description("/api/v1/train/reset")]
        TrainReset,

        [Description("/api/v1/train/apply")]
        TrainApply,

        [Description("/api/v1/train/promote")]
        PromoteDnn,

        [Description("/api/v1/train/demote")]
        DemoteDnn,

        [Description("/api/v1/train/evaluate")]
        EvalDnn,

        [Description("/api/v1/train/data/delete")]
        DeleteData,

        /// <summary>
        /// DeleteData, DeleteProject and DeleteModel each put "delete" last, after the thing
        /// deleted.
        /// </summary>
        [Description("/api/v1/train/project/delete")]
        DeleteProject,

        [Description("/api/v1/train/model/delete")]
        DeleteModel,

        [Description("/api/v1/train/data/list")]
        ListData,

        [Description("/api/v1/classes")]
        ListClasses,

        [Description("/api/v1/classes/models")]
        ListClassModels,

        [Description("/api/v1/classes/all")]
        ListClassesAndModels,

        [Description("/api/v1/train/metadata")]
        ListMetaData,

        [Description("/api/v1/train/data/all")]
        GetAllData,

        [Description("/api/v1/train/data/item")]
        GetData,

        [Description("/api/v1/configuration/aza")]
        AZAConfiguration,

        [Description("/api/v1/configuration/server")]
        ServerConfiguration,

        /// <summary>
        /// Differs from AllTrainedDeviceConfigurations only by the plural segment.
        /// </summary>
        [Description("/api/v1/configuration/trained-device")]
        TrainedDeviceConfiguration,

        [Description("/api/v1/configuration/trained-devices")]
        AllTrainedDeviceConfigurations,

        [Description("/api/v1/configuration/device")]
        DeviceConfiguration,

        [Description("/api/v1/configuration/training")]
        TrainingConfiguration,

        /// <summary>
        /// Lies under the models group that ApiEnum.AvailableModels also uses.
        /// </summary>
        [Description("/api/v1/models/latest-promoted")]
        LatestPromotedModel,

        [Description("/api/v1/models/upload")]
        UploadModel,

        [Description("/api/v1/models/download")]
        DownloadModel
    }
}
