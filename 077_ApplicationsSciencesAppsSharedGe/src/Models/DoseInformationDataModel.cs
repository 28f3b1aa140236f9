/*
 * Holds four optional dose boundary values for binding: minimum, start and end of the optimal
 * range, and maximum. Each setter goes through SetProperty with the PropertyChanged event, and
 * every value starts as null until something assigns it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
	public class DoseInformationDataModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private double? minimumValue;

		public double? MinimumValue
		{
			get => minimumValue;
			set => this.SetProperty(PropertyChanged, ref minimumValue, value);
		}
		private double? maximumValue;
		public double? MaximumValue
		{
			get => maximumValue;
			set => this.SetProperty(PropertyChanged, ref maximumValue, value);
		}
		private double? rangeStartValue;

		public double? RangeStartValue
		{
			get => rangeStartValue;
			set => this.SetProperty(PropertyChanged, ref rangeStartValue, value);
		}

		private double? rangeEndValue;
		public double? RangeEndValue
		{
			get => rangeEndValue;
			set => this.SetProperty(PropertyChanged, ref rangeEndValue, value);
		}
	}
}
