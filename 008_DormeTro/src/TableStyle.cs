/*
 * Applies one dark colour scheme and one font to any DataGridView passed to SetTableStyle. The
 * method first builds a font and three cell styles (rows, alternating rows and column headers)
 * into this instance's fields. It then assigns them, with grid-wide settings, to the grid. The
 * public elnotixFonts collection is read at each call, so fonts loaded into it beforehand take
 * effect. Each call replaces the font and style fields.
 */
namespace DormeTro
{
    /// <summary>
    /// A class that handles all the styling of datagridviews because you always need to give it pretty colours! :)
    /// </summary>
    public class TableStyle
    {
        /// <summary>
        /// These style fields are rebuilt by every SetTableStyle call and are only read there.
        /// </summary>
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle_row;
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle_alt;
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle_head;

        /// <summary>
        /// Public so callers can load fonts before SetTableStyle; only its first family is used.
        /// </summary>
        public System.Drawing.Text.PrivateFontCollection elnotixFonts;
        private System.Drawing.Font elnotix_10;

        private System.Drawing.Color color_elnotix_grey_btn = System.Drawing.Color.FromArgb(85, 88, 102);
        private System.Drawing.Color color_elnotix_grey_bg_dark = System.Drawing.Color.FromArgb(48, 55, 74);
        public System.Drawing.Color color_elnotix_green_text = System.Drawing.Color.FromArgb(138, 207, 100);
        public System.Drawing.Color color_elnotix_orange_btn = System.Drawing.Color.FromArgb(245, 128, 0);
        private System.Drawing.Color color_elnotix_grey_bg_light = System.Drawing.Color.FromArgb(114, 122, 135);

        public void SetTableStyle(System.Windows.Forms.DataGridView dgv)
        {
            // Uses the first family of elnotixFonts, or the default sans serif family when none was
            // loaded. A new font is built on every call and shared by all three styles below.
            elnotix_10 = new System.Drawing.Font(elnotixFonts != null && elnotixFonts.Families.Length > 0 ? elnotixFonts.Families[0] : System.Drawing.FontFamily.GenericSansSerif, 9.75f);

            // Holds the same values as the row style below, so alternating rows look identical to
            // normal rows; both must change to get banding.
            dataGridViewCellStyle_alt = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle_alt.BackColor = color_elnotix_grey_btn;
            dataGridViewCellStyle_alt.Font = elnotix_10;
            dataGridViewCellStyle_alt.ForeColor = System.Drawing.Color.White;
            // Selection keeps the normal back colour, so a selected cell shows only by its text
            // turning green.
            dataGridViewCellStyle_alt.SelectionBackColor = color_elnotix_grey_btn;
            dataGridViewCellStyle_alt.SelectionForeColor = color_elnotix_green_text;

            dataGridViewCellStyle_row = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle_row.BackColor = color_elnotix_grey_btn;
            dataGridViewCellStyle_row.Font = elnotix_10;
            dataGridViewCellStyle_row.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle_row.SelectionBackColor = color_elnotix_grey_btn;
            dataGridViewCellStyle_row.SelectionForeColor = color_elnotix_green_text;

            dataGridViewCellStyle_head = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle_head.BackColor = color_elnotix_grey_bg_dark;
            dataGridViewCellStyle_head.Font = elnotix_10;
            dataGridViewCellStyle_head.ForeColor = color_elnotix_grey_btn;
            // Header selection colours equal the normal ones, so selecting a header never changes
            // its look.
            dataGridViewCellStyle_head.SelectionBackColor = color_elnotix_grey_bg_dark;
            dataGridViewCellStyle_head.SelectionForeColor = color_elnotix_grey_btn;

            // Datagrid
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToOrderColumns = true;
            dgv.AllowUserToResizeRows = true;
            // With header visual styles on, the system theme draws headers and ignores the header
            // cell style set below.
            dgv.EnableHeadersVisualStyles = false;

            dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Single;

            // The template only affects rows added after this call; existing rows keep their
            // height.
            dgv.RowTemplate.Height = 30; // Fattier!

            dgv.BackgroundColor = color_elnotix_grey_btn;
            dgv.Font = elnotix_10;
            dgv.ForeColor = System.Drawing.Color.White;
            dgv.GridColor = color_elnotix_grey_bg_light;
            dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle_alt;
            dgv.RowsDefaultCellStyle = dataGridViewCellStyle_row;
            dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle_head;
            dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            // Resizing must be disabled or an auto-size mode could recompute the 30-pixel height
            // set next.
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersHeight = 30;
        }
    }
}
