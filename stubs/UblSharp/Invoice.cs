// Stands in for UblSharp's InvoiceType/InvoiceLineType and UblDocument.Save: a UBL 2.1 invoice written with System.Xml.Serialization.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp
{
    public static class Ubl
    {
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
    }

    [XmlRoot("Invoice", Namespace = Ubl.Invoice)]
    public class InvoiceType
    {
        [XmlNamespaceDeclarations] public XmlSerializerNamespaces Xmlns { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType UBLVersionID { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public DateType IssueDate { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public DateType DueDate { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public CodeType InvoiceTypeCode { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public List<TextType> Note { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public DateType TaxPointDate { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public CodeType DocumentCurrencyCode { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public TextType AccountingCost { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public PartyType PayeeParty { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<DeliveryType> Delivery { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<PaymentMeansType> PaymentMeans { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<PaymentTermsType> PaymentTerms { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public MonetaryTotalType LegalMonetaryTotal { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<InvoiceLineType> InvoiceLine { get; set; }
    }

    public class InvoiceLineType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public QuantityType InvoicedQuantity { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType LineExtensionAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public ItemType Item { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public PriceType Price { get; set; }
    }

    public static class UblDocument
    {
        public static void Save<T>(T document, Stream stream)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (var w = XmlWriter.Create(stream, settings))
                new XmlSerializer(typeof(T)).Serialize(w, document, (document as InvoiceType)?.Xmlns ?? new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
        }

        public static void Save<T>(T document, string path)
        {
            using (var fs = File.Create(path)) Save(document, fs);
        }
    }
}
