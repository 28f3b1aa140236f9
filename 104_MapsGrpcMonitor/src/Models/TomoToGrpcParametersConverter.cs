/*
 * Translates batch positions read from the XML file into gRPC BatchPosition messages.
 * ConvertToBatchPositionParameters copies the scalar fields and hands the enums, the four template
 * areas and the extra exposure areas to private helpers. Enums are translated case by case by
 * name, so an unlisted value throws ArgumentOutOfRangeException instead of passing a number
 * through. Nullable positions and defocus values are unwrapped with Value, so a missing one throws
 * InvalidOperationException. The class keeps no state, and each call returns a new message.
 */
using Google.Protobuf.WellKnownTypes;
using Maps.Grpc.Common;
using System;
using System.Collections.Generic;


namespace Maps.Grpc.Monitor.Models;
public class TomoToGrpcParametersConverter
{
	public BatchPosition ConvertToBatchPositionParameters(BatchPositionParameters batchPositionParameters)
	{
		var grpcParameters = new BatchPosition()
			{
				Name = batchPositionParameters.Name
			};
		// Comment and OverviewImageName are null when their elements are absent from the file, so
		// they are sent as empty strings.
		grpcParameters.Comment = batchPositionParameters.Comment ?? "";
		grpcParameters.Defocus = batchPositionParameters.Defocus;
		grpcParameters.StagePositionX = batchPositionParameters.StagePositionX;
		grpcParameters.StagePositionY = batchPositionParameters.StagePositionY;
		grpcParameters.StagePositionZ = batchPositionParameters.StagePositionZ;
		grpcParameters.StagePositionA = batchPositionParameters.StagePositionA;
		// For example, Refined maps to the gRPC Refined. A value cast from an undefined number,
		// such as 7, reaches the default case and throws.
		grpcParameters.BatchPositionStatus = ConvertBatchPositionStatus(batchPositionParameters.BatchPositionStatus);
		grpcParameters.OperatingMode = ConvertOperatingMode(batchPositionParameters.OperatingMode);
		grpcParameters.TiltAxisAngleInDegrees = batchPositionParameters.TiltAxisAngleInDegrees;
		grpcParameters.ExposureTemplateAreaParameters = ConvertTemplateAreaParameters(batchPositionParameters.ExposureTemplateAreaParameters);
		grpcParameters.TrackingTemplateAreaParameters = ConvertTemplateAreaParameters(batchPositionParameters.TrackingTemplateAreaParameters);
		grpcParameters.FocusTemplateAreaParameters =ConvertTemplateAreaParameters(batchPositionParameters.FocusTemplateAreaParameters);
		grpcParameters.ConditionTemplateAreaParameters = ConvertTemplateAreaParameters(batchPositionParameters.ConditionTemplateAreaParameters);
		grpcParameters.LowDoseEnabled = batchPositionParameters.LowDoseEnabled;
		grpcParameters.UsePhasePlate = batchPositionParameters.UsePhasePlate;
		grpcParameters.OverviewImageName = batchPositionParameters.OverviewImageName ?? "";
		// The repeated field on the message is filled in place, and a null list in the file adds
		// nothing.
		grpcParameters.AdditionalExposureTemplateAreas.AddRange(
				ConvertAdditionalExposureTemplateAreas(batchPositionParameters.AdditionalExposureTemplateAreas)
			);

		return grpcParameters;
	}

	private Common.BatchPositionStatus ConvertBatchPositionStatus(BatchPositionStatus batchPositionStatus)
	{
		switch (batchPositionStatus)
		{

			case BatchPositionStatus.NotSpecified:
				return Common.BatchPositionStatus.NotSpecified;
			case BatchPositionStatus.Initialized:
				return Common.BatchPositionStatus.Initialized;
			case BatchPositionStatus.Refined:
				return Common.BatchPositionStatus.Refined;
			case BatchPositionStatus.Failed:
				return Common.BatchPositionStatus.Failed;
			case BatchPositionStatus.Acquired:
				return Common.BatchPositionStatus.Acquired;
			default:
				throw new ArgumentOutOfRangeException(nameof(batchPositionStatus), batchPositionStatus, null);
		}
	}

	/// <summary>
	/// Only Tem, Eftem and Stem are mapped; any other value throws.
	/// </summary>
	private Common.OperatingMode ConvertOperatingMode(OperatingMode operatingMode)
	{
		switch (operatingMode)
		{

			case OperatingMode.Tem:
				return global::Maps.Grpc.Common.OperatingMode.Tem;
			case OperatingMode.Eftem:
				return global::Maps.Grpc.Common.OperatingMode.Eftem;
			case OperatingMode.Stem:
				return global::Maps.Grpc.Common.OperatingMode.Stem;
			default:
				throw new ArgumentOutOfRangeException(nameof(operatingMode), operatingMode, null);
		}
	}

	/// <summary>
	/// A null area throws NullReferenceException and a null position throws
	/// InvalidOperationException. Either one stops the conversion of the whole list.
	/// </summary>
	private Common.TemplateAreaParameters ConvertTemplateAreaParameters(Models.TemplateAreaParameters templateAreaParameters)
	{
		return new Common.TemplateAreaParameters()
		{
			PositionX = templateAreaParameters.PositionX.Value,
			PositionY = templateAreaParameters.PositionY.Value,
			TemplateAreaType = ConvertTemplateAreaType(templateAreaParameters.TemplateAreaType)
		};
	}

	private List<Common.ExposureTemplateAreaParameters> ConvertAdditionalExposureTemplateAreas(List<Models.ExposureTemplateAreaParameters> additionalExposureTemplateAreas)
	{
		var grpcParameters = new List<Common.ExposureTemplateAreaParameters>();

		// A file with no extra areas gives an empty list, not an error.
		if (additionalExposureTemplateAreas is null)
			return grpcParameters;

		foreach (var additionalExposureTemplateArea in additionalExposureTemplateAreas)
		{
			// Each area's PositionX, PositionY and Defocus must be present, or Value throws and
			// the import fails.
			var grpcExposureArea = new Common.ExposureTemplateAreaParameters()
			{
				PositionX = additionalExposureTemplateArea.PositionX.Value,
				PositionY = additionalExposureTemplateArea.PositionY.Value,
				Name = additionalExposureTemplateArea.Name,
				Comment = additionalExposureTemplateArea.Comment ?? "",
				Defocus = additionalExposureTemplateArea.Defocus.Value,
			};

			grpcParameters.Add(grpcExposureArea);
		}

		return grpcParameters;
	}

	/// <summary>
	/// Only the four listed area types are accepted; any other value throws.
	/// </summary>
	private Common.TemplateAreaType ConvertTemplateAreaType(Models.TemplateAreaTypeCommon templateAreaType)
	{
		switch (templateAreaType)
		{

			case Models.TemplateAreaTypeCommon.T_TrackingArea:
				return Common.TemplateAreaType.T_TrackingArea;
			case Models.TemplateAreaTypeCommon.T_ExposureArea:
				return Common.TemplateAreaType.T_ExposureArea;
			case Models.TemplateAreaTypeCommon.T_FocusArea:
				return Common.TemplateAreaType.T_FocusArea;
			case Models.TemplateAreaTypeCommon.T_ConditionArea:
				return Common.TemplateAreaType.T_ConditionArea;
			default:
				throw new ArgumentOutOfRangeException(nameof(templateAreaType), templateAreaType, null);
		}
	}
}
