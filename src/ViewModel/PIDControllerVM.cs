/*
 * Follows the profile broadcast on the MVVM Light messenger and exposes the shared PanAvailable
 * flag.
 */
using ControlCameraStabilization.Model;
using GalaSoft.MvvmLight.Messaging;

namespace ControlCameraStabilization.ViewModel
{
    public class PIDControllerVM : BaseClass
    {
        #region --Private properties
        private ProfileData _SelectedProfile;
        #endregion
        #region --Constructor
        public PIDControllerVM()
        {
            // Any ProfileData sent on the default messenger becomes SelectedProfile; the setter
            // drops null.
            Messenger.Default.Register<ProfileData>(this, p => SelectedProfile = p);
		}
        #endregion
        #region --Public properties

        public ProfileData SelectedProfile
        {
            get { return _SelectedProfile; }
            set { if (value != null) { _SelectedProfile = value; NotifyPropertyChanged(() => SelectedProfile); } }
		}

        public bool PanAvailable
        {
            // Backed by static GlobalSettings, so RCControllVM reads the same flag, but only the
            // instance written through raises PropertyChanged.
            get { return GlobalSettings.PanAvailable; }
            set
            {
                GlobalSettings.PanAvailable = value;
                NotifyPropertyChanged(() => PanAvailable);
            }

        }
		#endregion
       
    }
}
