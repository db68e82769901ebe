// Stands in for the designer-generated Resources class: the project ships no .resx and no image,
// so every image is a blank placeholder bitmap of the size its control shows it at.
using System.Drawing;

namespace AlmeRen.Properties
{
    internal static class Resources
    {
        internal static Bitmap ico_donut_64g => new Bitmap(64, 64);
        internal static Bitmap ico_donut_64o => new Bitmap(64, 64);
    }
}
