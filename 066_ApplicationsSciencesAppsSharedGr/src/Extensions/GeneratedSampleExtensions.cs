using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using System;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;

/// <summary>
/// Convert between ServiceShared and Task objects
/// </summary>
public static class GeneratedSampleExtensions
{
    /// <summary>
    /// Convert a <see cref="GeneratedSampleMessage"/> into a <see cref="GeneratedSampleDto"/>
    /// </summary>
    /// <param name="generatedSampleMessage">The transfer object</param>
    /// <returns>The DTO</returns>
    public static GeneratedSampleDto ToGeneratedSampleDto(this GeneratedSampleMessage generatedSampleMessage)
    {
        // The wire enum is translated through ToGeneratedSampleType, so a value outside the two
        // known sample types throws here instead of producing a DTO.
        var generatedSampleDto = new GeneratedSampleDto
        {
            SlotId = generatedSampleMessage.SlotId,
            SampleType = generatedSampleMessage.SampleType.ToGeneratedSampleType(),
            SampleRotation = generatedSampleMessage.SampleRotation,
            SampleShiftX = generatedSampleMessage.SampleShiftX,
            SampleShiftY = generatedSampleMessage.SampleShiftY
        };

        return generatedSampleDto;
    }

    /// <summary>
    /// Convert a <see cref="GeneratedSampleDto"/> into a <see cref="GeneratedSampleMessage"/>
    /// </summary>
    /// <param name="generatedSampleDto">The DTO</param>
    /// <returns>The transfer object</returns>
    public static GeneratedSampleMessage ToGeneratedSampleMessage(this GeneratedSampleDto generatedSampleDto)
    {
        // Only Default and Quantifoil have a wire counterpart; any other GeneratedSampleType value
        // throws ArgumentOutOfRangeException while the message is being built.
        var generatedSampleMessage = new GeneratedSampleMessage
        {
            SlotId = generatedSampleDto.SlotId,
            SampleType = generatedSampleDto.SampleType.ToGeneratedSampleTypeEnum(),
            SampleRotation = generatedSampleDto.SampleRotation,
            SampleShiftX = generatedSampleDto.SampleShiftX,
            SampleShiftY = generatedSampleDto.SampleShiftY
        };
        return generatedSampleMessage;
    }

    /// <summary>
    /// Convert between a <see cref="GeneratedSampleDto"/> and a <see cref="GeneratedSample"/> object.
    /// </summary>
    /// <param name="generatedSampleDto">The Grpc Dto</param>
    /// <returns>The service side</returns>
    public static GeneratedSample ToGeneratedSample(this GeneratedSampleDto generatedSampleDto)
    {
        // SampleType is already the application type on the DTO, so it is copied unchanged; no
        // enum translation or validation happens on this path.
        var generatedSample = new GeneratedSample
        {
            SlotId = generatedSampleDto.SlotId,
            SampleType = generatedSampleDto.SampleType,
            SampleRotation = generatedSampleDto.SampleRotation,
            SampleShiftX = generatedSampleDto.SampleShiftX,
            SampleShiftY = generatedSampleDto.SampleShiftY
        };
        return generatedSample;
    }

    /// <summary>
    /// Convert GeneratedSampleTypeEnum to GeneratedSampleType
    /// </summary>
    /// <param name="value">The received GeneratedSampleTypeEnum value</param>
    /// <returns>GeneratedSampleType</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static GeneratedSampleType ToGeneratedSampleType(this GeneratedSampleTypeEnum value)
    {
        // Every wire value must be listed here; a value added to GeneratedSampleTypeEnum without a
        // matching arm falls into the throwing default case.
        return value switch
        {
            GeneratedSampleTypeEnum.GeneratedsampletypeDefault => GeneratedSampleType.Default,
            GeneratedSampleTypeEnum.GeneratedsampletypeQuantifoil => GeneratedSampleType.Quantifoil,
            _ => throw new ArgumentOutOfRangeException(nameof(GeneratedSampleTypeEnum), value, null)
        };
    }

    /// <summary>
    /// Convert GeneratedSampleType to GeneratedSampleTypeEnum
    /// </summary>
    /// <param name="value">GeneratedSampleType value</param>
    /// <returns>The related GeneratedSampleTypeEnum value</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static GeneratedSampleTypeEnum ToGeneratedSampleTypeEnum(this GeneratedSampleType value)
    {
        // This switch and the one in ToGeneratedSampleType must stay mirror images, or a round
        // trip would either throw or change the sample type.
        return value switch
        {
            GeneratedSampleType.Default => GeneratedSampleTypeEnum.GeneratedsampletypeDefault,
            GeneratedSampleType.Quantifoil => GeneratedSampleTypeEnum.GeneratedsampletypeQuantifoil,
            _ => throw new ArgumentOutOfRangeException(nameof(GeneratedSampleType), value, null)
        };
    }
}
