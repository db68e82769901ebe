// Stands in for the designer-generated Resources class: the project ships no .resx and no image,
// so every image is a blank placeholder bitmap of the size its control shows it at.
using System;
using System.Drawing;

namespace ObneTra.Properties
{
    /// <summary>
    /// Each property builds a new blank bitmap on every access. The caller owns it and must dispose
    /// it.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// new Bitmap(w, h) is 32-bit ARGB with every pixel transparent, so the control shows
        /// nothing at this size.
        /// </summary>
        internal static Bitmap albastru => new Bitmap(210, 86);
        internal static Bitmap bg2020s => new Bitmap(884, 591);
        internal static Bitmap btn_bg_gol_rep => new Bitmap(102, 22);
        internal static Bitmap cap_pos_chr_s => new Bitmap(160, 120);
        internal static Bitmap cap_pos_standard_s => new Bitmap(160, 120);
        internal static Bitmap computer_pos => new Bitmap(64, 64);
        internal static Bitmap computer_rec_s => new Bitmap(64, 64);
        internal static Bitmap ico_arrow_w => new Bitmap(32, 32);
        internal static Bitmap ico_barcode_64_w => new Bitmap(64, 64);
        internal static Bitmap ico_client_64_w => new Bitmap(64, 64);
        internal static Bitmap ico_close1_32w => new Bitmap(32, 32);
        internal static Bitmap ico_close_b => new Bitmap(32, 32);
        internal static Bitmap ico_close_w => new Bitmap(32, 32);
        internal static Bitmap ico_cloud_32w => new Bitmap(32, 32);
        internal static Bitmap ico_dec_64 => new Bitmap(64, 64);
        internal static Bitmap ico_delete_cloud_32w => new Bitmap(32, 32);
        internal static Bitmap ico_done_32g => new Bitmap(32, 32);
        internal static Bitmap ico_done_32gr => new Bitmap(32, 32);
        internal static Bitmap ico_down_w => new Bitmap(32, 32);
        internal static Bitmap ico_dw_32p => new Bitmap(32, 32);
        internal static Bitmap ico_dwl_nn_32 => new Bitmap(32, 32);
        internal static Bitmap ico_exclam_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_factura_64_w => new Bitmap(64, 64);
        internal static Bitmap ico_help_32 => new Bitmap(32, 32);
        internal static Bitmap ico_help_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_inc_64 => new Bitmap(64, 64);
        internal static Bitmap ico_internet_32w => new Bitmap(32, 32);
        internal static Bitmap ico_mail_gr_321 => new Bitmap(32, 32);
        internal static Bitmap ico_new_32_b => new Bitmap(32, 32);
        internal static Bitmap ico_note_add_32w => new Bitmap(32, 32);
        internal static Bitmap ico_pass_b => new Bitmap(32, 32);
        internal static Bitmap ico_pos_32w => new Bitmap(32, 32);
        internal static Bitmap ico_produs_64_w => new Bitmap(64, 64);
        internal static Bitmap ico_refresh_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_save_32_b => new Bitmap(32, 32);
        internal static Bitmap ico_save_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_search_32_w => new Bitmap(32, 32);
        internal static Bitmap ico_setting_w => new Bitmap(32, 32);
        internal static Bitmap ico_up_32g => new Bitmap(32, 32);
        internal static Bitmap ico_user_b => new Bitmap(32, 32);
        internal static Bitmap ico_wait_32_w => new Bitmap(32, 32);
        internal static Bitmap logo_200 => new Bitmap(200, 62);
        internal static Bitmap logo_ELNOTIX_v4 => new Bitmap(83, 17);
        internal static Bitmap logo_placeholder => new Bitmap(300, 300);
        internal static Bitmap metro => new Bitmap(136, 68);
        internal static Bitmap rosu => new Bitmap(210, 86);
        internal static Bitmap shell32_dll_I001c_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I4163_0409 => new Bitmap(16, 16);
        internal static Bitmap shuttle => new Bitmap(100, 93);
        internal static Bitmap verde => new Bitmap(210, 86);
        internal static Bitmap violet => new Bitmap(210, 86);
        internal static Bitmap wr => new Bitmap(300, 300);
    }

    /// <summary>Designer resource lookups of forms whose .resx is missing: a missing key gives null (no image, no icon, no text).</summary>
    internal class FormResources : System.ComponentModel.ComponentResourceManager
    {
        /// <summary>
        /// Resources are looked up under the form type given here.
        /// </summary>
        public FormResources(Type t) : base(t) { }
        /// <summary>
        /// Only MissingManifestResourceException becomes null. A designer assignment then receives
        /// null (no image or icon), and any other exception still propagates.
        /// </summary>
        public override object GetObject(string name) { try { return base.GetObject(name); } catch (System.Resources.MissingManifestResourceException) { return null; } }
        /// <summary>
        /// A missing string likewise comes back as null instead of throwing.
        /// </summary>
        public override string GetString(string name) { try { return base.GetString(name); } catch (System.Resources.MissingManifestResourceException) { return null; } }
    }
}
