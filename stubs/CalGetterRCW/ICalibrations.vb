' Stands in for the ICalibrations interface of the calibration server's (calgetter.exe) type
' library, CalGetterRCW: the members that CalibrationsAccess calls, with its indexed properties.
Imports System.Runtime.InteropServices

Namespace CalGetterRCW
    ''' <summary>
    ''' Here a managed class in the same assembly implements the interface, so calls through it are
    ''' ordinary .NET calls with no COM marshaling. With the real library they reach the
    ''' out-of-process server, and its failures arrive as COMException translated from HRESULTs,
    ''' which the stub imitates by throwing COMException itself.
    ''' </summary>
    <ComImport, Guid("6264cd2d-3ea3-4e6f-89e2-6507e47ccf11"), InterfaceType(ComInterfaceType.InterfaceIsDual)>
    Public Interface ICalibrations
        ReadOnly Property IsConnected As Boolean

        ReadOnly Property ActualMagnification(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                              lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer) As Double

        ReadOnly Property ActualMagnifications(cameraName As String, mode As ModeTypes, lensSeries As LensSeriesTypes,
                                               lorentz As LorentzTypes, highTension As Integer) As Object

        ReadOnly Property ActualTemRotation(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                            lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer) As Double

        ReadOnly Property BeamTiltStep(mode As ModeTypes, lorentz As LorentzTypes) As Double

        ReadOnly Property CameraMagnificationFactor(cameraName As String) As Double

        ReadOnly Property CameraRotation(cameraName As String) As Double

        ReadOnly Property CountsToElectrons(cameraName As String, binning As Integer, highTension As Integer) As Double

        ReadOnly Property IsCalibrated(calibrationType As CalibrationTypes, cameraName As String, mode As ModeTypes, index As Integer,
                                       nominalMagnification As Double, lensSeries As LensSeriesTypes, lorentz As LorentzTypes,
                                       highTension As Integer) As CalibrationStatus

        ReadOnly Property IsCertified(mode As ModeTypes, index As Integer, nominalMagnification As Double, lensSeries As LensSeriesTypes,
                                      lorentz As LorentzTypes, highTension As Integer) As Boolean

        Sub BasicTransform(type As BasicTransformTypes, a11 As Double, a12 As Double, a13 As Double, a21 As Double, a22 As Double, a23 As Double,
                           vInX As Double, vInY As Double, ByRef vOutX As Double, ByRef vOutY As Double, refX As Double, refY As Double)

        Sub BasicTransformModeDecoupled(type As BasicTransformTypes, a11 As Double, a12 As Double, a13 As Double, a21 As Double, a22 As Double,
                                        a23 As Double, vInX As Double, vInY As Double, ByRef vOutX As Double, ByRef vOutY As Double,
                                        refX As Double, refY As Double, mode As ModeTypes, lensSeries As LensSeriesTypes,
                                        lorentz As LorentzTypes, highTension As Integer)

        Sub GetCameraPixelSize(cameraName As String, ByRef x As Double, ByRef y As Double)

        Sub GetCameraPosition(cameraName As String, ByRef x As Double, ByRef y As Double)

        Sub GetPhysicalPixelSize(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                 lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer, ByRef x As Double, ByRef y As Double)

        Sub GetReferenceMatrix(ByRef a11 As Double, ByRef a12 As Double, ByRef a13 As Double, ByRef a21 As Double, ByRef a22 As Double, ByRef a23 As Double)

        Sub GetReferenceMatrixOnCamera(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                       lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer,
                                       ByRef a11 As Double, ByRef a12 As Double, ByRef a13 As Double, ByRef a21 As Double, ByRef a22 As Double, ByRef a23 As Double)

        Sub ReadCalibrations()

        Sub Transform(type As TransformTypes, vInX As Double, vInY As Double, ByRef vOutX As Double, ByRef vOutY As Double, refX As Double, refY As Double)

        Sub GetCalibrationDate(cameraName As String, calibrationType As CalibrationTypes, mode As ModeTypes, index As Integer,
                               nominalMagnification As Double, lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer,
                               ByRef year As Integer, ByRef month As Integer, ByRef day As Integer, ByRef hour As Integer, ByRef minute As Integer, ByRef second As Integer)

        Sub GetNearestMagnification(cameraName As String, mode As ModeTypes, lensSeries As LensSeriesTypes, lorentz As LorentzTypes,
                                    highTension As Integer, desiredPixelSize As Double, ByRef magnificationIndex As Integer,
                                    ByRef nominalMagnification As Double, ByRef calibratedMagnification As Double, ByRef calibratedPixelSize As Double)

        Sub GetStemFocusCalibration(mode As ModeTypes, highTension As Integer, intensity As Boolean, ByRef focusRatio As Double,
                                    ByRef opticsValue As Double, ByRef calibratedValue As Double, ByRef convergenceAngle As Double)
    End Interface
End Namespace
