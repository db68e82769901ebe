// Stands in for the designer-generated Resources class (Resources.Designer.cs, left out of the build):
// the project ships no .resx and no image, so every image is a blank placeholder bitmap.
using System.Drawing;

namespace Hotel.Properties
{
    /// <summary>
    /// Each property is expression-bodied, so every read builds a new blank Bitmap. Two reads never
    /// return the same object, and the caller owns and should dispose each one.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Unless a line says otherwise, images are 32 × 32.
        /// </summary>
        internal static Bitmap _1465460269_Cancel => new Bitmap(32, 32);
        internal static Bitmap _1465460366_Cancel_32 => new Bitmap(32, 32);
        internal static Bitmap barcode_yes => new Bitmap(32, 32);
        internal static Bitmap barcode_yes_b => new Bitmap(32, 32);
        /// <summary>
        /// This one is 102 × 22, not square like the 32 × 32 icons around it, so any layout built
        /// on it gets that shape.
        /// </summary>
        internal static Bitmap btn_bg_gol_rep => new Bitmap(102, 22);
        internal static Bitmap btn_logout => new Bitmap(32, 32);
        internal static Bitmap eroarebarcode => new Bitmap(32, 32);
        internal static Bitmap hotel_bed_s => new Bitmap(32, 32);
        internal static Bitmap ico_bed_w => new Bitmap(32, 32);
        internal static Bitmap ico_bf_w => new Bitmap(32, 32);
        internal static Bitmap ico_close => new Bitmap(32, 32);
        internal static Bitmap ico_contact => new Bitmap(32, 32);
        internal static Bitmap ico_contact_no => new Bitmap(32, 32);
        internal static Bitmap ico_contact_no_w => new Bitmap(32, 32);
        internal static Bitmap ico_contact_w => new Bitmap(32, 32);
        internal static Bitmap ico_document => new Bitmap(32, 32);
        internal static Bitmap ico_document_w => new Bitmap(32, 32);
        internal static Bitmap ico_exit_w => new Bitmap(32, 32);
        internal static Bitmap ico_factura_w => new Bitmap(32, 32);
        internal static Bitmap ico_hotel_w => new Bitmap(32, 32);
        internal static Bitmap ico_inchideziua_w => new Bitmap(32, 32);
        internal static Bitmap ico_le_t => new Bitmap(32, 32);
        internal static Bitmap ico_login_w => new Bitmap(32, 32);
        internal static Bitmap ico_pass_w => new Bitmap(32, 32);
        internal static Bitmap ico_rezervare_w => new Bitmap(32, 32);
        internal static Bitmap ico_ri_t => new Bitmap(32, 32);
        internal static Bitmap ico_servbar => new Bitmap(32, 32);
        internal static Bitmap ico_trash_w => new Bitmap(32, 32);
        internal static Bitmap ico_trash_w1 => new Bitmap(32, 32);
        internal static Bitmap ico_user_w => new Bitmap(32, 32);
        /// <summary>
        /// This is the largest entry. In the default 32-bit pixel format each read allocates about
        /// 1.9 MB (800 × 600 × 4 = 1,920,000 bytes), so reading it inside a paint handler allocates
        /// that much every time.
        /// </summary>
        internal static Bitmap interfata_principala_hotel => new Bitmap(800, 600);
        /// <summary>
        /// 200 × 60 is a size repeated further down this list.
        /// </summary>
        internal static Bitmap log_stick => new Bitmap(200, 60);
        internal static Bitmap logo_hotel => new Bitmap(200, 60);
        internal static Bitmap logo_ELNOTIX_orizontal => new Bitmap(200, 60);
        internal static Bitmap na => new Bitmap(16, 16);
        internal static Bitmap room_free => new Bitmap(32, 32);
        internal static Bitmap room_full => new Bitmap(32, 32);
        internal static Bitmap elnotix => new Bitmap(200, 60);
        internal static Bitmap elnotix_bo_sigla => new Bitmap(200, 60);
        internal static Bitmap elnotix_transp_3 => new Bitmap(200, 60);
        internal static Bitmap elnotix_transp_sm => new Bitmap(200, 60);
        /// <summary>
        /// The shell32_dll_ entries, like na, are 16 × 16.
        /// </summary>
        internal static Bitmap shell32_dll_I0017_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I001c_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I0029_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I0091_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I00c4_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I0112_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I0122_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I0122_0409left => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I0141_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I4163_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I4181_0409 => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I4181_0409in => new Bitmap(16, 16);
        internal static Bitmap shell32_dll_I4183_0409 => new Bitmap(16, 16);
        internal static Bitmap turist_no => new Bitmap(32, 32);
        internal static Bitmap turist_yes => new Bitmap(32, 32);
        internal static Bitmap zalvaren_logo_new => new Bitmap(200, 60);
    }
}
