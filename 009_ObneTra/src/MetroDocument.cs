/*
 * Plain holders for a document listing: a result object with an error flag, a count and an array
 * of entries whose fields are all strings.
 */
using System.Windows.Forms;

namespace ObneTra
{
    public class MetroInvoicesJson
    {
        public bool error { get; set; }
        public int count { get; set; }
        /// <summary>
        /// Nothing here checks that count matches the length of this array.
        /// </summary>
        public MetroDocument[] documents { get; set; }
    }
    public class MetroDocument
    {
        public string documentId { get; set; }
        public string documentNumber { get; set; }
        public string documentDate { get; set; }
        public string documentType { get; set; }
        public string fileFormat { get; set; }
        public string relatedDocumentNumber { get; set; }
        public string issuer { get; set; }
        public string recipient { get; set; }
        public string location { get; set; }
    }
}
