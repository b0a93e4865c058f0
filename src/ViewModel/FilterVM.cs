/*
 * A view model that tracks the ProfileData sent on the default messenger and exposes the shared
 * GlobalSettings.PanAvailable flag for binding.
 */
using ControlCameraStabilization.Model;
using GalaSoft.MvvmLight.Messaging;

namespace ControlCameraStabilization.ViewModel
{
    public class FilterVM : BaseClass
    {


        private ProfileData _SelectedProfile;
      

        public FilterVM()
        {

            Messenger.Default.Register<ProfileData>(this, p => { this.SelectedProfile = p; });

        }

        public ProfileData SelectedProfile
        {
            get
            {
                return _SelectedProfile;
            }
            set
            {
                // Unlike EncodeVM, this setter accepts null and passes it on to bindings.
                _SelectedProfile = value;
                this.NotifyPropertyChanged(() => this.SelectedProfile);
            }
        }

        public bool PanAvailable
        {
            get {

                // The value lives in GlobalSettings, not in this instance, so only a change made
                // through this setter notifies this instance's bindings.
                return GlobalSettings.PanAvailable;
            }
            set {
                GlobalSettings.PanAvailable = value;
                this.NotifyPropertyChanged(() => this.PanAvailable);
            }
        }



    }

}
