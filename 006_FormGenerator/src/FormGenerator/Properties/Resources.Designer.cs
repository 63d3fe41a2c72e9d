namespace FormGenerator.Properties
{
    /// <summary>
    /// Strongly typed access to the wizard's resources (Resources.resx).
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
                    resourceMan = new global::System.Resources.ResourceManager("FormGenerator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Looks up the picture of a document page on which the wizard marks the area being edited.
        /// </summary>
        internal static global::System.Drawing.Bitmap Formular
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Formular"); }
        }
    }
}
