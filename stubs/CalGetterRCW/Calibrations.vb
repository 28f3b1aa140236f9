' Stands in for the Calibrations class of the calibration server's (calgetter.exe) type library,
' CalGetterRCW. The server isn't here: this is a plain stand-in of a connected server over its
' calibration store, CalibrationStore.xml beside this assembly, which holds each camera's pixel size
' (read on creation and by ReadCalibrations). A camera the store does not hold, and every other
' calibration, fails as the server does without one; queries report "not calibrated" and an empty
' magnification list.
Imports System.Globalization
Imports System.IO
Imports System.Runtime.InteropServices

Namespace CalGetterRCW
    Public Class Calibrations
        Implements ICalibrations

        Private Shared ReadOnly StorePath As String = Path.Combine(Path.GetDirectoryName(GetType(Calibrations).Assembly.Location), "CalibrationStore.xml")

        ' Each camera's pixel size (x, y) in metres, by camera name.
        Private cameraPixelSizes As Dictionary(Of String, Double())

        ''' <summary>
        ''' Creating the real class activates the COM server, but this one only loads
        ''' CalibrationStore.xml, so a missing or malformed store fails construction with a file or
        ''' XML exception rather than a COMException.
        ''' </summary>
        Public Sub New()
            ReadCalibrations()
        End Sub

        Private Shared Function NoCalibration() As Exception
            Return New COMException("No calibration is stored for this request.")
        End Function

        Public ReadOnly Property IsConnected As Boolean Implements ICalibrations.IsConnected
            Get
                ' This is fixed at True because there is no link to lose, unlike the real
                ' property, which reports whether the client is connected to the server.
                Return True
            End Get
        End Property

        Public ReadOnly Property ActualMagnification(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                                     lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer) As Double _
            Implements ICalibrations.ActualMagnification
            Get
                Throw NoCalibration()
            End Get
        End Property

        Public ReadOnly Property ActualMagnifications(cameraName As String, mode As ModeTypes, lensSeries As LensSeriesTypes,
                                                      lorentz As LorentzTypes, highTension As Integer) As Object _
            Implements ICalibrations.ActualMagnifications
            Get
                ' New Double(11, -1) {} is a fixed 12-by-0 two-dimensional array, so a caller
                ' walking its second dimension finds no magnifications for any camera or mode.
                Return New Double(11, -1) {}
            End Get
        End Property

        Public ReadOnly Property ActualTemRotation(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                                   lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer) As Double _
            Implements ICalibrations.ActualTemRotation
            Get
                Throw NoCalibration()
            End Get
        End Property

        Public ReadOnly Property BeamTiltStep(mode As ModeTypes, lorentz As LorentzTypes) As Double Implements ICalibrations.BeamTiltStep
            Get
                Throw NoCalibration()
            End Get
        End Property

        Public ReadOnly Property CameraMagnificationFactor(cameraName As String) As Double Implements ICalibrations.CameraMagnificationFactor
            Get
                Throw NoCalibration()
            End Get
        End Property

        Public ReadOnly Property CameraRotation(cameraName As String) As Double Implements ICalibrations.CameraRotation
            Get
                Throw NoCalibration()
            End Get
        End Property

        Public ReadOnly Property CountsToElectrons(cameraName As String, binning As Integer, highTension As Integer) As Double _
            Implements ICalibrations.CountsToElectrons
            Get
                Throw NoCalibration()
            End Get
        End Property

        Public ReadOnly Property IsCalibrated(calibrationType As CalibrationTypes, cameraName As String, mode As ModeTypes, index As Integer,
                                              nominalMagnification As Double, lensSeries As LensSeriesTypes, lorentz As LorentzTypes,
                                              highTension As Integer) As CalibrationStatus Implements ICalibrations.IsCalibrated
            Get
                Return CalibrationStatus.NotCalibrated
            End Get
        End Property

        Public ReadOnly Property IsCertified(mode As ModeTypes, index As Integer, nominalMagnification As Double, lensSeries As LensSeriesTypes,
                                             lorentz As LorentzTypes, highTension As Integer) As Boolean Implements ICalibrations.IsCertified
            Get
                Return False
            End Get
        End Property

        Public Sub BasicTransform(type As BasicTransformTypes, a11 As Double, a12 As Double, a13 As Double, a21 As Double, a22 As Double, a23 As Double,
                                  vInX As Double, vInY As Double, ByRef vOutX As Double, ByRef vOutY As Double, refX As Double, refY As Double) _
            Implements ICalibrations.BasicTransform
            Throw NoCalibration()
        End Sub

        Public Sub BasicTransformModeDecoupled(type As BasicTransformTypes, a11 As Double, a12 As Double, a13 As Double, a21 As Double, a22 As Double,
                                               a23 As Double, vInX As Double, vInY As Double, ByRef vOutX As Double, ByRef vOutY As Double,
                                               refX As Double, refY As Double, mode As ModeTypes, lensSeries As LensSeriesTypes,
                                               lorentz As LorentzTypes, highTension As Integer) Implements ICalibrations.BasicTransformModeDecoupled
            Throw NoCalibration()
        End Sub

        Public Sub GetCameraPixelSize(cameraName As String, ByRef x As Double, ByRef y As Double) Implements ICalibrations.GetCameraPixelSize
            Dim size As Double() = Nothing
            If cameraName Is Nothing OrElse Not cameraPixelSizes.TryGetValue(cameraName, size) Then
                Throw NoCalibration()
            End If
            x = size(0)
            y = size(1)
        End Sub

        Public Sub GetCameraPosition(cameraName As String, ByRef x As Double, ByRef y As Double) Implements ICalibrations.GetCameraPosition
            Throw NoCalibration()
        End Sub

        Public Sub GetPhysicalPixelSize(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                        lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer, ByRef x As Double,
                                        ByRef y As Double) Implements ICalibrations.GetPhysicalPixelSize
            Throw NoCalibration()
        End Sub

        Public Sub GetReferenceMatrix(ByRef a11 As Double, ByRef a12 As Double, ByRef a13 As Double, ByRef a21 As Double, ByRef a22 As Double,
                                      ByRef a23 As Double) Implements ICalibrations.GetReferenceMatrix
            Throw NoCalibration()
        End Sub

        Public Sub GetReferenceMatrixOnCamera(cameraName As String, mode As ModeTypes, index As Integer, nominalMagnification As Double,
                                              lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer,
                                              ByRef a11 As Double, ByRef a12 As Double, ByRef a13 As Double, ByRef a21 As Double, ByRef a22 As Double,
                                              ByRef a23 As Double) Implements ICalibrations.GetReferenceMatrixOnCamera
            Throw NoCalibration()
        End Sub

        ''' <summary>
        ''' The store is reread in full on each call, whereas the real method asks the server. A
        ''' repeated camera name makes ToDictionary throw, a missing attribute or unparsable number
        ''' throws too, and in those cases the field keeps its previous table because it is assigned
        ''' only after the build succeeds.
        ''' </summary>
        Public Sub ReadCalibrations() Implements ICalibrations.ReadCalibrations
            cameraPixelSizes = XElement.Load(StorePath).Elements("Camera").ToDictionary(
                Function(camera) camera.Attribute("Name").Value,
                Function(camera) {Double.Parse(camera.Attribute("PixelSizeX").Value, CultureInfo.InvariantCulture),
                                  Double.Parse(camera.Attribute("PixelSizeY").Value, CultureInfo.InvariantCulture)})
        End Sub

        Public Sub Transform(type As TransformTypes, vInX As Double, vInY As Double, ByRef vOutX As Double, ByRef vOutY As Double, refX As Double,
                             refY As Double) Implements ICalibrations.Transform
            Throw NoCalibration()
        End Sub

        Public Sub GetCalibrationDate(cameraName As String, calibrationType As CalibrationTypes, mode As ModeTypes, index As Integer,
                                      nominalMagnification As Double, lensSeries As LensSeriesTypes, lorentz As LorentzTypes, highTension As Integer,
                                      ByRef year As Integer, ByRef month As Integer, ByRef day As Integer, ByRef hour As Integer,
                                      ByRef minute As Integer, ByRef second As Integer) Implements ICalibrations.GetCalibrationDate
            Throw NoCalibration()
        End Sub

        Public Sub GetNearestMagnification(cameraName As String, mode As ModeTypes, lensSeries As LensSeriesTypes, lorentz As LorentzTypes,
                                           highTension As Integer, desiredPixelSize As Double, ByRef magnificationIndex As Integer,
                                           ByRef nominalMagnification As Double, ByRef calibratedMagnification As Double,
                                           ByRef calibratedPixelSize As Double) Implements ICalibrations.GetNearestMagnification
            Throw NoCalibration()
        End Sub

        Public Sub GetStemFocusCalibration(mode As ModeTypes, highTension As Integer, intensity As Boolean, ByRef focusRatio As Double,
                                           ByRef opticsValue As Double, ByRef calibratedValue As Double, ByRef convergenceAngle As Double) _
            Implements ICalibrations.GetStemFocusCalibration
            Throw NoCalibration()
        End Sub
    End Class
End Namespace
