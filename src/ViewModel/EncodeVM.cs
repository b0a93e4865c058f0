/*
 * A view model holding the selected ProfileData, which it takes from any ProfileData sent on the
 * default MvvmLight messenger, raising a change notification so bound views refresh.
 */
using ControlCameraStabilization.Model;
using GalaSoft.MvvmLight.Messaging;

namespace ControlCameraStabilization.ViewModel
{
    public class EncodeVM : BaseClass
    {


        private ProfileData _SelectedProfile;

        public EncodeVM()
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
                // Null values are ignored, so the last non-null profile stays selected.
                if (value != null)
                {
                    _SelectedProfile = value;
                    this.NotifyPropertyChanged(() => this.SelectedProfile);

                }
            }
        }
       
    }

}
