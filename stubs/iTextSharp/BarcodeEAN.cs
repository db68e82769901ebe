// Stands in for iTextSharp 4.x iTextSharp.text.pdf.BarcodeEAN (named BarcodeEan in iTextSharp.LGPLv2.Core).
namespace iTextSharp.text.pdf
{
    public class BarcodeEAN : BarcodeEan { }
}
