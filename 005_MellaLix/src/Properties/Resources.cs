// Stands in for the designer-generated Resources class: the project ships no .resx and no image,
// so every image is a blank placeholder bitmap of the size its control shows it at.
using System.Drawing;

namespace MellaLix.Properties
{
    internal static class Resources
    {
        internal static Bitmap ico_call_32b => new Bitmap(32, 32);
        internal static Bitmap ico_clienti_w => new Bitmap(32, 32);
        internal static Bitmap ico_clock_32or => new Bitmap(32, 32);
        internal static Bitmap ico_cloud_32w => new Bitmap(32, 32);
        internal static Bitmap ico_delete_cloud_32w => new Bitmap(32, 32);
        internal static Bitmap ico_factura2_w => new Bitmap(32, 32);
        internal static Bitmap ico_incoming_call_32w => new Bitmap(32, 32);
        internal static Bitmap ico_le_tr => new Bitmap(32, 32);
        internal static Bitmap ico_missed_call_32w => new Bitmap(32, 32);
        internal static Bitmap ico_new_32_b => new Bitmap(32, 32);
        internal static Bitmap ico_outgoing_call_32w => new Bitmap(32, 32);
        internal static Bitmap ico_plus_w => new Bitmap(32, 32);
        internal static Bitmap ico_refresh_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_ri_tr => new Bitmap(32, 32);
        internal static Bitmap ico_save_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_stopwatch_32or => new Bitmap(32, 32);
    }
}
