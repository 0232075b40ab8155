namespace RainStat.Properties
{
    /// <summary>
    /// Strongly typed access to the bitmaps in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RainStat.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap loupe_search
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("loupe_search"); }
        }

        internal static System.Drawing.Bitmap loupe_search_disabled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("loupe_search_disabled"); }
        }

        internal static System.Drawing.Bitmap status_ok
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("status_ok"); }
        }

        internal static System.Drawing.Bitmap status_warning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("status_warning"); }
        }
    }
}
