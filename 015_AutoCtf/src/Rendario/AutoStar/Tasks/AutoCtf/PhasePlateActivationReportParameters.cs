/*
 * Plain value holder for parameters written into the activation report.
 */
namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public class PhasePlateActivationReportParameters
	{
		public double ScreenCurrent;

		public double ExposureTime;

		public string HeaterSerialNumber;
	}
}
