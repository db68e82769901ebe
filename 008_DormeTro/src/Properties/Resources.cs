using System.Drawing;

namespace DormeTro.Properties
{
    /// <summary>
    /// The program's images; the originals are not in the repository, so each is a blank
    /// placeholder of the size the screens use.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap prod_no_img
        {
            get { return new Bitmap(64, 64); }
        }
    }
}
