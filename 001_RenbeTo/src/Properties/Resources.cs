/*
 * Gives typed access to this assembly's embedded resources: one ResourceManager over the
 * Properties.Resources data, created on first request and then reused, from which the paperclip
 * image is read as a Bitmap.
 */
namespace RenbeTo.HFI.Tools.CodeGenerator.Properties
{
    /// <summary>
    /// Typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("RenbeTo.HFI.Tools.CodeGenerator.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap paperclip
        {
            // GetObject returns null when no resource has this key, and the cast then passes that
            // null on as the Bitmap.
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("paperclip"))); }
        }
    }
}
