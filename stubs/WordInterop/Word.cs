// Stands in for Microsoft.Office.Interop.Word (Application, Documents, Document, Range, Find, SaveAs, Quit): a .docx is
// opened as a zip, Find/replace works on the text of each paragraph of word/document.xml, SaveAs writes the .docx
// back or, for wdFormatPDF, the document's paragraphs as a PDF (iTextSharp).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatPDF = 17, wdFormatDocumentDefault = 16 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdPromptToSaveChanges = -2, wdSaveChanges = -1 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

    public interface _Application { void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument); }

    public class Application : _Application
    {
        public Application() { Documents = new Documents(); Selection = new Selection(Documents); }
        public bool Visible { get; set; }
        public Documents Documents { get; }
        public Selection Selection { get; }
        // closes the open documents without saving; the stand-in has no process to end
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Documents.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
    }

    public class Selection
    {
        readonly Documents docs;
        internal Selection(Documents docs) { this.docs = docs; }
        public Find Find => docs.Active?.Content.Find ?? new Range(null).Find;
    }

    public class Documents
    {
        readonly List<Document> open = new List<Document>();
        internal Document Active => open.LastOrDefault();

        /// <summary>
        /// Every argument but FileName is ignored in this stub, so ReadOnly or Visible have no
        /// effect, unlike Word.
        /// </summary>
        public Document Open(ref object FileName, ref object a2, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8,
            ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        { var d = new Document((string)FileName, this); open.Add(d); return d; }

        // a new document based on the template file
        public Document Add(ref object Template, ref object a2, ref object a3, ref object a4)
        { var d = new Document((string)Template, this); open.Add(d); return d; }

        public void Close(ref object SaveChanges, ref object a2, ref object a3) => open.Clear();

        internal void Remove(Document d) => open.Remove(d);
    }

    public class Document
    {
        static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        readonly byte[] package;
        readonly Documents owner;
        internal readonly XDocument Xml;

        internal Document(string path, Documents owner)
        {
            this.owner = owner;
            package = File.ReadAllBytes(path);
            using (var zip = new ZipArchive(new MemoryStream(package)))
            using (var s = zip.GetEntry("word/document.xml").Open())
                Xml = XDocument.Load(s);
        }

        public Range Content => new Range(this);

        internal List<XElement> Paragraphs => Xml.Descendants(W + "p").ToList();

        internal static string TextOf(XElement p) => string.Concat(p.Descendants(W + "t").Select(t => t.Value));

        // the paragraph's text goes into its first text element, the others are emptied
        internal static void SetText(XElement p, string text)
        {
            // A replace therefore loses the formatting of the paragraph's later runs, which Word
            // keeps around the replaced text.
            var ts = p.Descendants(W + "t").ToList();
            ts[0].Value = text;
            ts[0].SetAttributeValue(XNamespace.Xml + "space", "preserve");
            foreach (var t in ts.Skip(1)) t.Value = "";
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8,
            ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            string path = (string)FileName;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            // wdFormatDocument also writes a .docx package in this stub; Word writes the older
            // binary .doc format for it.
            if (FileFormat is WdSaveFormat f && f == WdSaveFormat.wdFormatPDF) { SavePdf(path); return; }
            var ms = new MemoryStream();
            ms.Write(package, 0, package.Length);
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Update, true))
            {
                zip.GetEntry("word/document.xml").Delete();
                using (var s = zip.CreateEntry("word/document.xml").Open()) Xml.Save(s);
            }
            File.WriteAllBytes(path, ms.ToArray());
        }

        void SavePdf(string path)
        {
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            using (var fs = new FileStream(path, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                var font = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 11);
                foreach (var p in Paragraphs) doc.Add(new iTextSharp.text.Paragraph(TextOf(p), font));
                doc.Close();
            }
        }

        public void Close(ref object SaveChanges, ref object a2, ref object a3) => owner.Remove(this);
    }

    public class Range
    {
        internal readonly Document Doc;
        internal Range(Document doc) { Doc = doc; Find = new Find(this); }
        public Find Find { get; }
        public string Text { get; internal set; } = "";
    }

    public class Find
    {
        readonly Range range;
        int para, pos;
        internal Find(Range range) { this.range = range; }

        // Finds FindText from where the last match ended (the range becomes the match), or with Replace
        // wdReplaceOne/wdReplaceAll puts ReplaceWith in its place; true when something was found.
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike,
            ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace,
            ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
        {
            // MatchWildcards, Forward and Wrap are ignored in this stub: the search is plain text,
            // runs forward and stops at the document's end, unlike Word.
            if (range.Doc == null) return false;
            string what = FindText as string ?? "";
            if (what.Length == 0) return false;
            var cmp = MatchCase is bool mc && mc ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool whole = MatchWholeWord is bool mw && mw;
            var mode = Replace is WdReplace r ? r : WdReplace.wdReplaceNone;
            string with = ReplaceWith as string ?? Convert.ToString(ReplaceWith is System.Reflection.Missing ? "" : ReplaceWith) ?? "";
            var paras = range.Doc.Paragraphs;
            bool found = false;
            for (; para < paras.Count; para++, pos = 0)
            {
                string text = Document.TextOf(paras[para]);
                int i;
                while ((i = text.IndexOf(what, pos, cmp)) >= 0)
                {
                    pos = i + what.Length;
                    if (whole && ((i > 0 && char.IsLetterOrDigit(text[i - 1])) || (pos < text.Length && char.IsLetterOrDigit(text[pos])))) continue;
                    found = true;
                    range.Text = what;
                    if (mode == WdReplace.wdReplaceNone) return true;
                    text = text.Substring(0, i) + with + text.Substring(pos);
                    pos = i + with.Length;
                    Document.SetText(paras[para], text);
                    if (mode == WdReplace.wdReplaceOne) return true;
                }
            }
            para = 0; pos = 0;
            return found;
        }
    }
}
