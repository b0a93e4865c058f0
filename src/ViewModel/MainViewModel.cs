using GalaSoft.MvvmLight;

namespace ControlCameraStabilization.ViewModel
{
    /// <summary>
    /// Holds no state and derives from ViewModelBase, not BaseClass.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {

        }
    }
}
