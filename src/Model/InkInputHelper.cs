using System;
using System.Linq;
using System.Windows.Input;
using System.Reflection;

namespace ControlCameraStabilization.Model
{
    /// <summary>
    /// This class disables WPF's built-in support for inking with tablet PCs
    /// </summary>
    public static class InkInputHelper
    {
        /// <summary>
        /// Must run before any window takes stylus input; it removes every tablet from WPF's
        /// internal stylus logic through reflection.
        /// </summary>
        public static void DisableWPFTabletSupport()
        {
            // Get a collection of the tablet devices for this window.  Below we will loop through the 
            // StylusDevices connected to disable inking from the tablet as well as the mouse//stylus
            TabletDeviceCollection devices = Tablet.TabletDevices;

            if (devices.Count > 0)
            {
                Type inputManagerType = typeof(System.Windows.Input.InputManager);
                PropertyInfo stylusLogicProperty = inputManagerType.GetProperty(
                    "StylusLogic", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty);

                // The property is non-public, so GetProperty returns null on runtimes where it
                // does not exist, and then nothing is disabled.
                object stylusLogic = stylusLogicProperty == null ? null : stylusLogicProperty.GetValue(InputManager.Current, null);

                if (stylusLogic != null)
                {
                    Type stylusLogicType = stylusLogic.GetType();
                    // Removing index 0 should shrink the collection each time; if it does not,
                    // this loop never ends.
                    while (devices.Count > 0)
                    {
                        stylusLogicType.InvokeMember(
                            "OnTabletRemoved",
                            BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance,
                            null,
                            stylusLogic,
                            new object[] { (uint)0 });
                    }
                }
            }
        }
    }
}
