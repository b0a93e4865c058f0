/*
 * A view model that keeps the selected ProfileData from messenger messages, ignoring null, and
 * exposes a HIDE visibility value plus the PanAvailable flag it shares with FilterVM through
 * GlobalSettings.
 */
using ControlCameraStabilization.Model;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace ControlCameraStabilization.ViewModel
{
    public class FollowVM : BaseClass
    {

     
        private ProfileData _SelectedProfile;



        /// <summary>
        /// Starts as Visibility.Visible, the enum's default value.
        /// </summary>
        private Visibility _HIDE;
       

        public FollowVM()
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
                // A null profile is dropped, so the view keeps showing the previous one.
                if (value != null)
                {
                    _SelectedProfile = value;
                    this.NotifyPropertyChanged(() => this.SelectedProfile);

                }
            }
        }

         public Visibility HIDE
        {
            get
            {
                return _HIDE;
            }
            set
            {
                _HIDE = value;
                     this.NotifyPropertyChanged(() => this.HIDE);
               
            }
        }

         public bool PanAvailable
         {
             get
             {

                 // Reads and writes the same static setting as FilterVM.PanAvailable; setting it
                 // here notifies only this instance's bindings.
                 return GlobalSettings.PanAvailable;
             }
             set
             {
                 GlobalSettings.PanAvailable = value;
                 this.NotifyPropertyChanged(() => this.PanAvailable);
             }
         }

     
        
    }

}
