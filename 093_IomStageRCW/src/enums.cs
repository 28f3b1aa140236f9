/*
 * Declares the enumerations for holder and axis types, measurement units, stage state, axis
 * selection and holder-exchange warnings.
 */
namespace IomStageRCW
{
    public enum enHolderAxisType
    {
        /// <summary>
        /// Unknown is 0, so a default or unset value of this type reads as Unknown.
        /// </summary>
        enHolderAxisType_Unknown = 0,
        enHolderAxisType_None = 1,
        enHolderAxisType_Manual = 2,
        enHolderAxisType_Motorized = 3
    }

    public enum enHolderType
    {
        enHolderType_Unknown = 0,
        enHolderType_SingleTilt = 1,
        enHolderType_DoubleTilt = 2,
        enHolderType_Polara = 3,
        enHolderType_DualAxis = 4,
        enHolderType_RotationAxis = 5
    }

    public enum enMeasurementUnitType
    {
        enMeasurementUnitType_Unknown = 0,
        enMeasurementUnitType_Meters = 1,
        enMeasurementUnitType_Radians = 2
    }

    public enum enSpecimenHolderExchangeWarningId
    {
        /// <summary>
        /// Values are implicit, 0 to 7 in declaration order, so inserting or reordering members
        /// renumbers later ones.
        /// </summary>
        enSpecimenHolderExchangeWarningId_AirlockCycle,
        enSpecimenHolderExchangeWarningId_BetaAxisTilt,
        enSpecimenHolderExchangeWarningId_StageNotReady,
        enSpecimenHolderExchangeWarningId_StageLocked,
        enSpecimenHolderExchangeWarningId_StageDisabled,
        enSpecimenHolderExchangeWarningId_VacuumNotReady,
        enSpecimenHolderExchangeWarningId_ColumnValvesOpenAndNoHolder,
        enSpecimenHolderExchangeWarningId_ClientRequest
    }

    public enum enStageAxis
    {
        /// <summary>
        /// Each axis is a distinct power of two, so axes combine with bitwise OR: x | z gives 1 + 4
        /// = 5.
        /// </summary>
        enStageAxis_x = 1 << 0,
        enStageAxis_y = 1 << 1,
        enStageAxis_z = 1 << 2,
        enStageAxis_a = 1 << 3,
        enStageAxis_b = 1 << 4
    }

    public enum enStageState
    {
        /// <summary>
        /// Disabled is 0, so an unset state reads as Disabled, not NotReady.
        /// </summary>
        enStageState_Disabled = 0,
        enStageState_Ready = 1,
        enStageState_Moving = 2,
        enStageState_Wobbling = 3,
        enStageState_NotReady = 4
    }
}
