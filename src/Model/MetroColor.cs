/*
 * Pairs a display name with a brush and raises a change notification through the inherited
 * NotifyPropertyChanged whenever either is set.
 */
using System.Windows.Media;

namespace ControlCameraStabilization.Model
{
    public class MetroColor : BaseClass
    {
        private string _Name;
        private Brush _ColorBrush;

        public MetroColor() { }
        public MetroColor(string name, Brush colorBrush)
        {
            this.Name = name;
            this.ColorBrush = colorBrush;
        }

        /// <summary>
        /// Color name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                // A null name is ignored: the old value stays and no notification is raised.
                if (value != null)
                {
                    _Name = value;
                    NotifyPropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Brush of current color
        /// </summary>
        public Brush ColorBrush
        {
            get { return _ColorBrush; }
            set
            {
                // A null brush is ignored in the same way as a null name.
                if (value != null)
                {
                    _ColorBrush = value;
                    NotifyPropertyChanged(() => ColorBrush);
                }
            }
        }
    }
}
