// Added: the check-and-notify activity names the exposure time adjustment type by its other name; one type stands under both.
global using AdjustExposureTimeAlgorithm = Applications.Tomography.Tasks.Data.AdjustExposureTimeType;
