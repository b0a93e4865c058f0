/*
 * View model for RC settings. It follows the profile sent on the messenger, holds live RealData
 * and a HIDE visibility, and derives the endstop step and limits from whether the profile uses
 * frame-cam angles.
 */
using System.Windows;

using ControlCameraStabilization.Model;
using GalaSoft.MvvmLight.Messaging;

namespace ControlCameraStabilization.ViewModel
{
    public class RCControllVM : BaseClass
    {

        #region --Private properties
        private ProfileData _SelectedProfile;
        private RealData _RealTimeData;
        private Visibility _HIDE;
        #endregion
        #region --Constructor
        public RCControllVM()
        {
            Messenger.Default.Register<ProfileData>(this, p => SelectedProfile = p);
        }
        #endregion
        #region --Public properties

        public ProfileData SelectedProfile
        {
            get { return _SelectedProfile; }
            set
            {
                if (value != null)
                {
                    _SelectedProfile = value; NotifyPropertyChanged(() => SelectedProfile);
                    // These three have no setters and are computed from SelectedProfile. They are
                    // re-raised here so bindings do not keep the previous profile's step and
                    // limits.
                    NotifyPropertyChanged(() => EndstopIncrement);
                    NotifyPropertyChanged(() => MinEndstopLimit);
                    NotifyPropertyChanged(() => MaxEndstopLimit);
                }
            }
        }
        
        public RealData RealTimeData
        {
            get { return _RealTimeData; }
            set { if (value != null) { _RealTimeData = value; NotifyPropertyChanged(() => RealTimeData); } }
        }

        public Visibility HIDE
        {
            get { return _HIDE; }
            set
            {
                _HIDE = value;
                NotifyPropertyChanged(() => HIDE);
            }
        }

        public bool PanAvailable
        {
            get { return GlobalSettings.PanAvailable; }
            set
            {
                GlobalSettings.PanAvailable = value;
                NotifyPropertyChanged(() => PanAvailable);
            }

        }

       
        public decimal EndstopIncrement
        {
            // For example, a frame-cam angle profile gives a step of 1, and any other profile, or
            // none, gives 3. The limits below switch between angle and encoder bounds the same
            // way.
            get { return SelectedProfile != null && SelectedProfile.IsFrameCamAngleCoreVersion ? 1 : 3; }
        }

        public decimal  MinEndstopLimit
        {
            get { return SelectedProfile != null && SelectedProfile.IsFrameCamAngleCoreVersion ? GlobalSettings.MinFrameCamAngle : GlobalSettings.MinEncoderLimit; }
        }

        public decimal MaxEndstopLimit
        {
            // A null SelectedProfile falls back to the encoder limit, matching MinEndstopLimit.
            get { return SelectedProfile != null && SelectedProfile.IsFrameCamAngleCoreVersion ? GlobalSettings.MaxFrameCamAngle : GlobalSettings.MaxEncoderLimit; }
        }

    #endregion
        
    }
}
