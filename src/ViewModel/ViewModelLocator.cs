// ViewModelLocator
// This class contains static references to all the view models in the
// application and provides an entry point for the bindings.
using ControlCameraStabilization.Design;
using ControlCameraStabilization.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;

namespace ControlCameraStabilization.ViewModel
{

    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        #region Must have
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        static ViewModelLocator()
        {
            // This must run before any property below is read, because they all resolve through
            // ServiceLocator.Current.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // The designer gets design data and the running app gets the real service, both under
            // IDataService.
            if (ViewModelBase.IsInDesignModeStatic)
            {
                // Create design time view services and models
                SimpleIoc.Default.Register<IDataService, DesignDataService>();
            }
            else
            {
                // Create run time view services and models
                SimpleIoc.Default.Register<IDataService, DataService>();
            }

            // SimpleIoc caches one instance per registered type. Every binding to these properties
            // therefore shares the same view model, and both messenger registrations live for the
            // whole application.
            SimpleIoc.Default.Register<MainWindowVM>();
            SimpleIoc.Default.Register<PIDControllerVM>();
            SimpleIoc.Default.Register<RCControllVM>();
            SimpleIoc.Default.Register<FollowVM>();
            SimpleIoc.Default.Register<FilterVM>();
            SimpleIoc.Default.Register<EncodeVM>();

        }
        #endregion

        public MainWindowVM MainWindow
        {
            get
            {
                return ServiceLocator.Current.GetInstance<MainWindowVM>();
            }
        }

        public PIDControllerVM PIDController
        {
            get
            {
                return ServiceLocator.Current.GetInstance<PIDControllerVM>();
            }
        }

        public RCControllVM RCControll
        {
            get
            {
                return ServiceLocator.Current.GetInstance<RCControllVM>();
            }
        }

        public FollowVM Follow
        {
            get
            {
                return ServiceLocator.Current.GetInstance<FollowVM>();
            }
        }

        public FilterVM Filter
        {
            get
            {
                return ServiceLocator.Current.GetInstance<FilterVM>();
            }
        }

        public EncodeVM Encode
        {
            get
            {
                return ServiceLocator.Current.GetInstance<EncodeVM>();
            }
        }


        public static void Cleanup()
        {
        }

        

    }
}
