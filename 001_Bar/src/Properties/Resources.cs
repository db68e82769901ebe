// Stands in for the designer-generated Resources class: the project ships no .resx and no image,
// so every image is a blank placeholder bitmap of the size its control shows it at.
using System;
using System.Drawing;

namespace Bar.Properties
{
    internal static class Resources
    {
        internal static Bitmap bg_x => new Bitmap(32, 32);
        internal static Bitmap extra_minus => new Bitmap(64, 64);
        internal static Bitmap extra_plus => new Bitmap(64, 64);
        internal static Bitmap ico_calc_w => new Bitmap(32, 32);
        internal static Bitmap ico_calendar_32w => new Bitmap(32, 32);
        internal static Bitmap ico_card_32p => new Bitmap(32, 32);
        internal static Bitmap ico_cash_32g => new Bitmap(32, 32);
        internal static Bitmap ico_chev_right_32p => new Bitmap(32, 32);
        internal static Bitmap ico_chev_right_32v => new Bitmap(32, 32);
        internal static Bitmap ico_clock_32 => new Bitmap(32, 32);
        internal static Bitmap ico_clock_add_32w => new Bitmap(32, 32);
        internal static Bitmap ico_dayok_w => new Bitmap(32, 32);
        internal static Bitmap ico_delivery_32w => new Bitmap(32, 32);
        internal static Bitmap ico_document_w => new Bitmap(32, 32);
        internal static Bitmap ico_help_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_home_32g => new Bitmap(32, 32);
        internal static Bitmap ico_l1w => new Bitmap(32, 32);
        internal static Bitmap ico_le_t => new Bitmap(32, 32);
        internal static Bitmap ico_le_tr => new Bitmap(32, 32);
        internal static Bitmap ico_off => new Bitmap(32, 32);
        internal static Bitmap ico_people_32 => new Bitmap(32, 32);
        internal static Bitmap ico_priority_32p => new Bitmap(32, 32);
        internal static Bitmap ico_ri_t => new Bitmap(32, 32);
        internal static Bitmap ico_ri_tr => new Bitmap(32, 32);
        internal static Bitmap ico_servbar => new Bitmap(32, 32);
        internal static Bitmap ico_table_32 => new Bitmap(32, 32);
        internal static Bitmap ico_tichet_32b => new Bitmap(32, 32);
        internal static Bitmap noimg250 => new Bitmap(250, 250);
        internal static Bitmap panda_64_w => new Bitmap(64, 64);
        internal static Bitmap panda_64_y => new Bitmap(64, 64);
        internal static Bitmap trash_full => new Bitmap(64, 64);
    }

    /// <summary>Designer resource lookups of forms whose .resx is missing: a missing key gives null (no image, no icon).</summary>
    internal class FormResources : System.ComponentModel.ComponentResourceManager
    {
        public FormResources(Type t) : base(t) { }
        public override object GetObject(string name) { try { return base.GetObject(name); } catch (System.Resources.MissingManifestResourceException) { return null; } }
    }
}
