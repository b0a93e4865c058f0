using System.Resources;

namespace ControlCameraStabilization.Properties
{
    /// <summary>
    /// The help texts of Resources.resx, as RTF, looked up by the help key.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ControlCameraStabilization.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}
