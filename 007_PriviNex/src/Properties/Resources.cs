// Stands in for the designer-generated Resources class (Resources.Designer.cs, left out of the build):
// the project ships no .resx and no image, so every image is a blank placeholder bitmap.
using System.Drawing;

namespace PriviNex.Properties
{
    internal static class Resources
    {
        internal static Bitmap bg_main_rep => new Bitmap(800, 600);
        internal static Bitmap ico_calendar_32w => new Bitmap(32, 32);
        internal static Bitmap ico_employee_32w => new Bitmap(32, 32);
        internal static Bitmap ico_rep_32w => new Bitmap(32, 32);
        internal static Bitmap ico_settings_32w => new Bitmap(32, 32);
        internal static Bitmap elnotix_transp_3 => new Bitmap(200, 60);
        internal static Bitmap elnotix_transp_sm => new Bitmap(100, 30);
        internal static Bitmap shell32_dll_I0089_0409 => new Bitmap(32, 32);
        internal static Bitmap shell32_dll_I0117_0409 => new Bitmap(32, 32);
    }
}
