// Blank placeholders: the program's art is missing, so these images are blank bitmaps made in code.
namespace StenShare.Properties
{
    using System.Drawing;

    /// <summary>
    /// Provides the program's images, each a blank placeholder for missing art.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Gets the Save As button image.
        /// </summary>
        internal static Bitmap SaveAs16
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// Gets the Cancel button image.
        /// </summary>
        internal static Bitmap Cancel16
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// Gets the background image.
        /// </summary>
        internal static Bitmap Back01
        {
            get { return new Bitmap(1, 1); }
        }
    }
}
