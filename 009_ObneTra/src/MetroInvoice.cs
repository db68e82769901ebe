/*
 * Maps an XML invoice message to objects for XmlSerializer: a Message root holds Version and
 * Documents, Documents holds one Invoic, and the Invoic holds a Header, a Lines array and a
 * Summary. Each class only holds data, and its public read/write properties map to child elements
 * of the same name. Deserializing fills the tree from the root down, and serializing walks it the
 * same way. No class has logic or validation. Attributes give the only shaping: the root name, a
 * date-only invoice date and the Line item name inside Lines.
 */
using System.Xml.Serialization;
using System;

namespace ObneTra
{
    /// <summary>
    /// XmlRoot fixes the top element as Message in no namespace, so deserializing a document whose
    /// root has another name or a namespace throws. AnonymousType keeps the class from being named
    /// as a separate schema type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("Message", Namespace = "", IsNullable = false)]
    public class MetroInvoiceXml
    {
        private string versionField;
        private MessageDocuments documentsField;

        /// <summary>
        /// Read from the Version child element as raw text; nothing in these classes compares it to
        /// an expected value.
        /// </summary>
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <summary>
        /// If the Documents element is absent this stays null, so code walking Documents.Invoic
        /// must check for null before going deeper.
        /// </summary>
        public MessageDocuments Documents
        {
            get
            {
                return this.documentsField;
            }
            set
            {
                this.documentsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocuments
    {
        private MessageDocumentsInvoic invoicField;

        /// <summary>
        /// Modelled as a single reference, not an array, so one Invoic per Documents is all this
        /// shape can hold.
        /// </summary>
        public MessageDocumentsInvoic Invoic
        {
            get
            {
                return this.invoicField;
            }
            set
            {
                this.invoicField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoic
    {
        private MessageDocumentsInvoicHeader headerField;

        private MessageDocumentsInvoicLine[] linesField;

        private MessageDocumentsInvoicSummary summaryField;

        public MessageDocumentsInvoicHeader Header
        {
            get
            {
                return this.headerField;
            }
            set
            {
                this.headerField = value;
            }
        }

        /// <summary>
        /// Lines is a wrapper element whose repeated Line children become the array items in
        /// document order, and an absent Lines element leaves the property null. IsNullable false
        /// means null entries are left out on write instead of being written with xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Line", IsNullable = false)]
        public MessageDocumentsInvoicLine[] Lines
        {
            get
            {
                return this.linesField;
            }
            set
            {
                this.linesField = value;
            }
        }

        /// <summary>
        /// Summary totals are taken as read; nothing in these classes recomputes them from Lines or
        /// checks that they agree.
        /// </summary>
        public MessageDocumentsInvoicSummary Summary
        {
            get
            {
                return this.summaryField;
            }
            set
            {
                this.summaryField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicHeader
    {
        private string invoice_numberField;

        private System.DateTime invoiceDateField;

        private string documentTypeField;

        private string currencyField;

        private MessageDocumentsInvoicHeaderBuyer buyerField;

        private MessageDocumentsInvoicHeaderSeller sellerField;

        private MessageDocumentsInvoicHeaderDelivery deliveryField;

        private MessageDocumentsInvoicHeaderAllowances allowancesField;

        /// <summary>
        /// The element name must match Invoice_number exactly, underscore and case included,
        /// because XmlSerializer matches names case-sensitively; a differently cased element is
        /// ignored and leaves this null.
        /// </summary>
        public string Invoice_number
        {
            get
            {
                return this.invoice_numberField;
            }
            set
            {
                this.invoice_numberField = value;
            }
        }
        /// <summary>
        /// DataType date maps this to xs:date, so the value is written with the date part only and
        /// any time of day is dropped. As a value type it is always written, so an unset header
        /// writes out the DateTime default date.
        /// </summary>
        [System.Xml.Serialization.XmlElement(DataType = "date") ]
        public System.DateTime InvoiceDate
        {
            get
            {
                return this.invoiceDateField;
            }
            set
            {
                this.invoiceDateField = value;
            }
        }

        public string DocumentType
        {
            get
            {
                return this.documentTypeField;
            }
            set
            {
                this.documentTypeField = value;
            }
        }

        /// <summary>
        /// Kept as free text; no list of allowed currency codes is applied here.
        /// </summary>
        public string Currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        public MessageDocumentsInvoicHeaderBuyer Buyer
        {
            get
            {
                return this.buyerField;
            }
            set
            {
                this.buyerField = value;
            }
        }

        public MessageDocumentsInvoicHeaderSeller Seller
        {
            get
            {
                return this.sellerField;
            }
            set
            {
                this.sellerField = value;
            }
        }

        public MessageDocumentsInvoicHeaderDelivery Delivery
        {
            get
            {
                return this.deliveryField;
            }
            set
            {
                this.deliveryField = value;
            }
        }

        public MessageDocumentsInvoicHeaderAllowances Allowances
        {
            get
            {
                return this.allowancesField;
            }
            set
            {
                this.allowancesField = value;
            }
        }
    }

    /// <summary>
    /// Buyer and Seller have identical shapes but stay separate classes, so a change to one is not
    /// carried over to the other.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicHeaderBuyer
    {
        private ulong gLNField;

        private string vATField;

        private string nameField;

        /// <summary>
        /// Parsed as an unsigned 64-bit number, so a sign, letters or a value above the ulong range
        /// make deserialization throw. Leading zeros are lost: 0123 is read as 123 and written back
        /// as 123. An absent element leaves 0, and that 0 is still written out.
        /// </summary>
        public ulong GLN
        {
            get
            {
                return this.gLNField;
            }
            set
            {
                this.gLNField = value;
            }
        }

        /// <summary>
        /// Kept as a string, so any format, letters and leading zeros included, passes through
        /// unchanged.
        /// </summary>
        public string VAT
        {
            get
            {
                return this.vATField;
            }
            set
            {
                this.vATField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicHeaderSeller
    {
        private ulong gLNField;

        private string vATField;

        private string nameField;

        /// <summary>
        /// Same numeric parsing and the same loss of leading zeros as the buyer's GLN.
        /// </summary>
        public ulong GLN
        {
            get
            {
                return this.gLNField;
            }
            set
            {
                this.gLNField = value;
            }
        }

        public string VAT
        {
            get
            {
                return this.vATField;
            }
            set
            {
                this.vATField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicHeaderDelivery
    {
        private string gLNField;
        private string nameField;

        /// <summary>
        /// Unlike the buyer and seller GLN this one is a string, so 0123 round-trips as 0123 and
        /// non-numeric text is accepted instead of failing deserialization.
        /// </summary>
        public string GLN
        {
            get
            {
                return this.gLNField;
            }
            set
            {
                this.gLNField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicHeaderAllowances
    {
        private MessageDocumentsInvoicHeaderAllowancesAllowanceCharges allowanceChargesField;

        /// <summary>
        /// A single reference, so only one AllowanceCharges element per header is modelled.
        /// </summary>
        public MessageDocumentsInvoicHeaderAllowancesAllowanceCharges AllowanceCharges
        {
            get
            {
                return this.allowanceChargesField;
            }
            set
            {
                this.allowanceChargesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicHeaderAllowancesAllowanceCharges
    {
        private string typeField;

        private string methodField;

        private decimal percentField;

        private string reasonField;

        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public string Method
        {
            get
            {
                return this.methodField;
            }
            set
            {
                this.methodField = value;
            }
        }

        /// <summary>
        /// Parsed with XML number rules that do not depend on the machine's culture: a dot is the
        /// decimal separator, so 2.5 reads as 2.5m while 2,5 makes deserialization throw. A missing
        /// element leaves 0, and 0 is written back.
        /// </summary>
        public decimal Percent
        {
            get
            {
                return this.percentField;
            }
            set
            {
                this.percentField = value;
            }
        }

        public string Reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
            }
        }
    }

    /// <summary>
    /// One Line child of Lines. Its numeric fields follow the same parsing rules as Percent, so one
    /// malformed number on any line makes deserialization of the whole message throw.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MessageDocumentsInvoicLine
    {
        private int lineNumberField;

        private string articleNameField;

        private string articleTypeField;

        private string invoicedField;

        private string supplierItemCodeField;

        private decimal quantityInvoiceField;

        private string unitOfMeasureField;

        private decimal unitPriceField;

        private decimal totalPriceNoTaxField;

        private decimal totalPriceNoTaxNoALCField;

        private string taxTypeField;

        private string taxReasonField;

        private decimal taxRateField;

        private decimal totalPriceIncludingTaxField;

        /// <summary>
        /// Read as given; nothing here requires the numbers to be unique, consecutive or equal to
        /// the position in the array.
        /// </summary>
        public int LineNumber
        {
            get
            {
                return this.lineNumberField;
            }
            set
            {
                this.lineNumberField = value;
            }
        }

        public string ArticleName
        {
            get
            {
                return this.articleNameField;
            }
            set
            {
                this.articleNameField = value;
            }
        }

        public string ArticleType
        {
            get
            {
                return this.articleTypeField;
            }
            set
            {
                this.articleTypeField = value;
            }
        }

        public string Invoiced
        {
            get
            {
                return this.invoicedField;
            }
            set
            {
                this.invoicedField = value;
            }
        }

        public string SupplierItemCode
        {
            get
            {
                return this.supplierItemCodeField;
            }
            set
            {
                this.supplierItemCodeField = value;
            }
        }

        /// <summary>
        /// A decimal, so fractional quantities such as 1.5 are kept exactly; the unit they count in
        /// is held separately in UnitOfMeasure.
        /// </summary>
        public decimal QuantityInvoice
        {
            get
            {
                return this.quantityInvoiceField;
            }
            set
            {
                this.quantityInvoiceField = value;
            }
        }

        public string UnitOfMeasure
        {
            get
            {
                return this.unitOfMeasureField;
            }
            set
            {
                this.unitOfMeasureField = value;
            }
        }

        /// <summary>
        /// No link between this, QuantityInvoice and the totals is enforced: quantity 2, unit price
        /// 3.10 and a stated total of 7 are all accepted as given.
        /// </summary>
        public decimal UnitPrice
        {
            get
            {
                return this.unitPriceField;
            }
            set
            {
                this.unitPriceField = value;
            }
        }

        public decimal TotalPriceNoTax
        {
            get
            {
                return this.totalPriceNoTaxField;
            }
            set
            {
                this.totalPriceNoTaxField = value;
            }
        }

        /// <summary>
        /// Stored beside TotalPriceNoTax as a second, independent figure; neither is derived from
        /// the other here.
        /// </summary>
        public decimal TotalPriceNoTaxNoALC
        {
            get
            {
                return this.totalPriceNoTaxNoALCField;
            }
            set
            {
                this.totalPriceNoTaxNoALCField = value;
            }
        }

        public string TaxType
        {
            get
            {
                return this.taxTypeField;
            }
            set
            {
                this.taxTypeField = value;
            }
        }

        public string TaxReason
        {
            get
            {
                return this.taxReasonField;
            }
            set
            {
                this.taxReasonField = value;
            }
        }

        /// <summary>
        /// Stored as a plain decimal whose scale this code does not fix, so 20 and 0.20 are both
        /// accepted.
        /// </summary>
        public decimal TaxRate
        {
            get
            {
                return this.taxRateField;
            }
            set
            {
                this.taxRateField = value;
            }
        }

        public decimal TotalPriceIncludingTax
        {
            get
            {
                return this.totalPriceIncludingTaxField;
            }
            set
            {
                this.totalPriceIncludingTaxField = value;
            }
        }
    }

    /// <summary>
    /// The type name given here does not rename the element, which still takes its name from the
    /// Summary property of the invoice.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Summary",AnonymousType = true)]
    public class MessageDocumentsInvoicSummary
    {
        private int linesField;

        private decimal totQtyField;

        private decimal totalALCField;

        private decimal totalPriceNoTaxField;

        private decimal totalPriceNoTaxNoALCField;

        private decimal totalTaxField;

        private decimal totalIncludingTaxField;

        /// <summary>
        /// A count held as a number, separate from the Lines array of the invoice; the two are
        /// never compared here.
        /// </summary>
        public int Lines
        {
            get
            {
                return this.linesField;
            }
            set
            {
                this.linesField = value;
            }
        }

        public decimal TotQty
        {
            get
            {
                return this.totQtyField;
            }
            set
            {
                this.totQtyField = value;
            }
        }

        /// <summary>
        /// As with every decimal total here, a missing element reads as 0 and cannot be told apart
        /// from a stated zero.
        /// </summary>
        public decimal TotalALC
        {
            get
            {
                return this.totalALCField;
            }
            set
            {
                this.totalALCField = value;
            }
        }

        public decimal TotalPriceNoTax
        {
            get
            {
                return this.totalPriceNoTaxField;
            }
            set
            {
                this.totalPriceNoTaxField = value;
            }
        }

        public decimal TotalPriceNoTaxNoALC
        {
            get
            {
                return this.totalPriceNoTaxNoALCField;
            }
            set
            {
                this.totalPriceNoTaxNoALCField = value;
            }
        }

        public decimal TotalTax
        {
            get
            {
                return this.totalTaxField;
            }
            set
            {
                this.totalTaxField = value;
            }
        }

        /// <summary>
        /// Not checked against TotalPriceNoTax plus TotalTax; a mismatch in the input is kept
        /// exactly as read.
        /// </summary>
        public decimal TotalIncludingTax
        {
            get
            {
                return this.totalIncludingTaxField;
            }
            set
            {
                this.totalIncludingTaxField = value;
            }
        }
    }
}
