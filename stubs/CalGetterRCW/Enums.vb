' Stands in for the enums of the calibration server's (calgetter.exe) type library, CalGetterRCW.
' The callers spell members in several ways; each type is one enum, and the other spellings are
' aliases of the same value, matched by meaning.
Namespace CalGetterRCW
    ' Optical mode of a calibration record. Imaging modes are produced from the microscope context,
    ' the diffraction and STEM spellings are tested in switch statements.
    Public Enum ModeTypes
        NONSPECIFIC = 0
        MICROPROBE_EFFICIENT_UNDEFINEDPROBE = 1
        SAImaging = MICROPROBE_EFFICIENT_UNDEFINEDPROBE
        MICROPROBE_EFFICIENT_NANOPROBE = 2
        NANOPROBE = 3
        MICROPROBE_HOLOGRAPHY_UNDEFINEDPROBE = 4
        MICROPROBE_HOLOGRAPHY_NANOPROBE = 5
        STEM_NANOPROBE = 6
        NanoprobeSTEM = STEM_NANOPROBE
        STEM_MICROPROBE_HOLOGRAPHY_TRUNCATEDPROBE = 7
        MicroprobeSTEM = STEM_MICROPROBE_HOLOGRAPHY_TRUNCATEDPROBE
        calModeTypeMicroprobeSTEM = STEM_MICROPROBE_HOLOGRAPHY_TRUNCATEDPROBE
        STEM_MICROPROBE_HOLOGRAPHY_NANOPROBE = 8
        DiffractionSA = 9
        DiffractionMicroprobe = 10
        DiffractionNanoprobe = 11
        DiffractionUltraFLM = 12
        DiffractionFLM = 13
        DiffractionLM = 14
    End Enum

    Public Enum LensSeriesTypes
        Regular = 0
        calLensSeriesMicroprobe = Regular
        Highres = 1
    End Enum

    Public Enum LorentzTypes
        NORMAL_TYPE = 0
        calLorentzNormal = NORMAL_TYPE
        LORENTZ_TYPE = 1
    End Enum

    Public Enum CalibrationTypes
        Pixel = 0
        ImageShift = 1
        calCalibrationTypeImageShift = ImageShift
        ImageShiftSTEM = 2
        BeamShift = 3
        calCalibrationTypeBeamShift = BeamShift
        BeamTilt = 4
        Stage = 5
        StageTilt = 6
        CameraLength = 7
        CountsToElectrons = 8
        calCalibrationTypeFocus = 9
    End Enum

    Public Enum CalibrationStatus
        NotCalibrated = 0
        CalibrationOK = 1
        Calibrated = CalibrationOK
        calCalibrationDone = CalibrationOK
        NotApplicable = 2
    End Enum

    ' Vector transforms between coordinate systems: pixels, physical pixels (PP), image shift (IS),
    ' beam shift (BS), align beam shift (ABS), stage and stage tilt.
    Public Enum BasicTransformTypes
        pix2ISVector
        IS2PixelsVector
        pix2BSVector
        pix2ABSVector
        abs2PixVector
        pp2ABSVector
        pix2StageVector
        stage2PixelsVector
        pix2StageTiltVector
        stageTilt2PixelsVector
        IS2StageVector
        stage2ISVector
        stage2BSVector
        IS2PPVector
    End Enum

    Public Enum TransformTypes
        None
    End Enum
End Namespace
