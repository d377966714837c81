namespace BMP482.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("BMP482.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap ledgreen_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledgreen_small", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Orangeled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Orangeled", resourceCulture); }
        }

        internal static System.Drawing.Bitmap search02_off
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search02_off", resourceCulture); }
        }

        internal static System.Drawing.Bitmap search02_disabled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search02_disabled", resourceCulture); }
        }
    }
}
