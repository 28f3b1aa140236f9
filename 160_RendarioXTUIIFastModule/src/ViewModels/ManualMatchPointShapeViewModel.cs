/*
 * Extends the point shape view model with a cross color that raises a CrossColor property change
 * only when the value actually differs, so bindings refresh without redundant notifications.
 */
using System.ComponentModel;
using System.Windows.Media;

using Rendario.Wpf.DisplayControls.Displays;

namespace Rendario.XTUI.IFastModule.ViewModels
{
    using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes;

    public class ManualMatchPointShapeViewModel : PointShapeViewModel
    {
        #region private fields

        private Color crossColor;

        #endregion

        #region Constructor

        public ManualMatchPointShapeViewModel() { }

        #endregion

        #region Public Properties
        public Color CrossColor
        {
            get => crossColor;
            set
            {
                // Setting the same color twice raises nothing; the name passed in the event must
                // stay equal to the property name.
                if (crossColor != value)
                {
                    crossColor = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CrossColor"));
                }
            }
        }

        #endregion
    }
}
