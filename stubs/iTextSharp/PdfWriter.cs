// Stands in for iTextSharp 4.x PdfWriter.GetInstance(Document, Stream), whose writer closes the stream it is given
// when the document is closed (CloseStream is true by default). iTextSharp.LGPLv2.Core keeps that flag, but only
// flushes the stream, so the file stayed open and a second print to the same name failed on it. The calls of the
// code are sent here at build time by stubs/iTextSharp/Generator (a compiler interceptor).
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

public static class ITextSharp4PdfWriter
{
    public static PdfWriter GetInstance(Document document, Stream os)
    {
        PdfWriter writer = PdfWriter.GetInstance(document, os);
        // the document closes its listeners in the order they came: the writer ends the PDF, then this closes the file
        document.AddDocListener(new StreamCloser(writer, os));
        return writer;
    }

    sealed class StreamCloser : DocWriter
    {
        readonly PdfWriter writer;
        readonly Stream os;

        public StreamCloser(PdfWriter writer, Stream os) { this.writer = writer; this.os = os; }

        public override void Close()
        {
            if (writer.CloseStream) os.Dispose();
        }
    }
}
