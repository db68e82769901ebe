/*
 * Holds the layout for one EAN-13 label as plain mutable state: overall and barcode dimensions,
 * four margins, x/y positions for each text item, the texts themselves, on/off flags and one Font
 * per text item. Nothing here draws or computes anything; a caller reads these fields and
 * properties while rendering. Each property only forwards to its backing field without range
 * checks, so zero or negative sizes and margins are stored as given. Every instance builds its own
 * set of Font objects when it is constructed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObneTra
{
    class Ean13Settings
    {
        /// <summary>
        /// box_height and height both start at 120 but are separate values, so setting BoxHeight
        /// leaves BarCodeHeight unchanged, and the reverse.
        /// </summary>
        int box_height = 120;

        public int BarCodeHeight
        {
            get { return height; }
            set { height = value; }
        }

        public int BoxHeight
        {
            get { return box_height; }
            set { box_height = value; }
        }

        public int BarCodeWidth
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Backing fields for BarCodeHeight and BarCodeWidth, declared after the properties that
        /// use them; by default the barcode is 120 by 120 with a margin of 10 on each side.
        /// </summary>
        int height =120;
        int width = 120;
        int leftMargin = 10;
        public int LeftMargin
        {
            get { return leftMargin; }
            set
            {
                leftMargin = value;


            }
        }

        int rightMargin = 10;
        public int RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        int topMargin = 10;
        public int TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }

        int bottomMargin = 10;
        public int BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }
        Font font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, 0);


        public int product_code_x = 30;
        public int product_code_y = 30;

        public int product_name_x = 30;
        public int product_name_y = 40;
        public int product_pret_x = 30;
        public int product_pret_y = 50;

        public int product_unit_x = 500;
        public int product_unit_y = 50;

        /// <summary>
        /// With no initializer, these coordinates start at 0, as do descriere_x/y and
        /// promo_line_x/y further down.
        /// </summary>
        public int product_pret_kg_x;
        public int product_pret_kg_y;

        public int descriere_x;
        public int descriere_y;

        public bool show_s2s = true;
        public int s2s_x = 132;
        public int s2s_y = 43;

        public int firma_unit_x = 5;
        public int firma_unit_y = 5;

        /// <summary>
        /// Texts for the label: unit and firma have default values, while product_um and descriere
        /// start empty.
        /// </summary>
        public string unit = "LEI";

        public string product_um = "";

        public string firma = "TEST";
        public string descriere = "";

        /// <summary>
        /// just_barcode starts true and each no_* flag starts false; how they combine is decided by
        /// the code that reads them.
        /// </summary>
        public bool just_barcode = true;
        public bool no_barcode = false; //pt situatia cand se aplica barcode-ul direct in imagine
        public bool no_price = false;
        public bool no_description = false;
        public bool no_prodcode = false;

        public Color colorR = Color.White;
        public Font Font_BarcodeNumbers = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_S2S = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_ProductCode = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point, 0);
        public Font Font_ProductName = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_Firma = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_ProductPret = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_ProductUnit = new Font("Arial", 5, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_ProductPretKg = new Font("Arial", 5, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_Descriere = new Font("Arial", 5, FontStyle.Regular, GraphicsUnit.Point, 0);
        public Font Font_PromoLine = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, 0);

        public bool show_pret_kg=false;
        public bool pret_kg_two_lines;
        public string promo_line = "";
        public int promo_line_x;
        public int promo_line_y;

        public bool draw_border;
        public bool drawColorLine;

        /// <summary>
        /// Starts at 2; the setter stores any int, including 0 or a negative value.
        /// </summary>
        int barWidth = 2;
        public int BarWidth { 
            get
            {
                return barWidth;
            }

            set
            {
                barWidth = value;

            }
        }

    }
}
