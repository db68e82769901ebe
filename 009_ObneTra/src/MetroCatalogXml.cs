/*
 * Maps a product catalogue XML document onto plain classes that
 * System.Xml.Serialization.XmlSerializer reads and writes. The root element holds three parts: a
 * header with a catalogue number and date, a wrapped list of Line elements that each carry one
 * Line-Item, and a summary with a line count. Each class only stores values in private fields
 * behind properties, so the serializer does all parsing and formatting. Element names come from
 * the attributes or, where none is given, from the property names. Nothing here checks that the
 * header, the lines and the summary agree with each other.
 */
namespace ObneTra
{
    using System.Xml.Serialization;

    /// <summary>
    /// AnonymousType=true stops the serializer from treating this class as a named schema type.
    /// XmlRoot requires the outer element to be Document-ProductCatalogue in no namespace, and
    /// IsNullable=false means a null root is never written as an xsi:nil element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Document-ProductCatalogue", Namespace="", IsNullable=false)]
    public class MetroCatalogXml
    {
        /// <summary>
        /// The serializer writes the public properties below in declaration order: header, then
        /// lines, then summary.
        /// </summary>
        private DocumentProductCatalogueProductCatalogueHeader productCatalogueHeaderField;
        
        private DocumentProductCatalogueLine[] productCatalogueLinesField;
        
        private DocumentProductCatalogueProductCatalogueSummary productCatalogueSummaryField;

        /// <summary>
        /// The attribute supplies the hyphenated element name, which a C# property name cannot
        /// carry; if the ProductCatalogue-Header element is missing, this property stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProductCatalogue-Header")]
        public DocumentProductCatalogueProductCatalogueHeader ProductCatalogueHeader
        {
            get
            {
                return this.productCatalogueHeaderField;
            }
            set
            {
                this.productCatalogueHeaderField = value;
            }
        }
        
        /// <summary>
        /// These two attributes produce a ProductCatalogue-Lines wrapper with one Line child per
        /// array entry, so three Line children read into an array of length three. If the wrapper
        /// is absent, the property stays null, so callers should check it before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("ProductCatalogue-Lines")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Line", IsNullable=false)]
        public DocumentProductCatalogueLine[] ProductCatalogueLines
        {
            get
            {
                return this.productCatalogueLinesField;
            }
            set
            {
                this.productCatalogueLinesField = value;
            }
        }
        
        /// <summary>
        /// TotalLines in this summary is never compared with the length of ProductCatalogueLines,
        /// so a mismatched count reads without error.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProductCatalogue-Summary")]
        public DocumentProductCatalogueProductCatalogueSummary ProductCatalogueSummary
        {
            get
            {
                return this.productCatalogueSummaryField;
            }
            set
            {
                this.productCatalogueSummaryField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DocumentProductCatalogueProductCatalogueHeader
    {
        /// <summary>
        /// Both header values are kept as raw text, so any date spelling and any non-numeric
        /// catalogue number are accepted as they stand.
        /// </summary>
        private string productCatalogueNumberField;
        
        private string productCatalogueDateField;
        
        public string ProductCatalogueNumber
        {
            get
            {
                return this.productCatalogueNumberField;
            }
            set
            {
                this.productCatalogueNumberField = value;
            }
        }
        
        public string ProductCatalogueDate
        {
            get
            {
                return this.productCatalogueDateField;
            }
            set
            {
                this.productCatalogueDateField = value;
            }
        }
    }
    
    /// <summary>
    /// Each Line only wraps its item; the product data sits one level deeper, in the Line-Item
    /// child.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DocumentProductCatalogueLine
    {
        private DocumentProductCatalogueLineLineItem lineItemField;

        [System.Xml.Serialization.XmlElementAttribute("Line-Item")]
        public DocumentProductCatalogueLineLineItem LineItem
        {
            get
            {
                return this.lineItemField;
            }
            set
            {
                this.lineItemField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DocumentProductCatalogueLineLineItem
    {
        /// <summary>
        /// Unlike the header, the line item holds its catalogue number as an unsigned integer. Text
        /// such as "-1" or "A12" makes reading the whole document fail, and a missing element
        /// leaves 0.
        /// </summary>
        private uint productCatalogueNumberField;
        
        private string productCatalogueDateField;
        
        /// <summary>
        /// XML boolean text accepts true, false, 1 or 0; any other text makes reading fail, and a
        /// missing element leaves false.
        /// </summary>
        private bool deletedField;
        
        /// <summary>
        /// EAN is kept as a string, so its leading zeros survive a read and write, unlike the
        /// numeric CodeValue of OtherCode.
        /// </summary>
        private string eANField;
        
        private string supplierItemCodeField;
        
        private string additionalSupplierItemCodeField;
        
        private string itemDescriptionField;
        
        private string itemTypeField;
        
        private string categoryCodeField;
        
        private string categoryNameField;
        
        private string unitOfMeasureField;
        
        private string unitOfMeasureDescrField;
        
        private string taxCategoryCodeField;
        
        private string taxTypeField;
        
        /// <summary>
        /// The tax rate is parsed in XML number format with a dot as the decimal separator, so
        /// "20.00" reads as 20.00 while "20,00" fails; a missing element leaves 0.
        /// </summary>
        private decimal taxRateField;
        
        private DocumentProductCatalogueLineLineItemPackDetails packDetailsField;
        
        private DocumentProductCatalogueLineLineItemOtherCode[] otherCodesField;
        
        /// <summary>
        /// Properties without an attribute map to elements with exactly the property name, so
        /// renaming any of them changes the XML they read and write.
        /// </summary>
        public uint ProductCatalogueNumber
        {
            get
            {
                return this.productCatalogueNumberField;
            }
            set
            {
                this.productCatalogueNumberField = value;
            }
        }
        
        public string ProductCatalogueDate
        {
            get
            {
                return this.productCatalogueDateField;
            }
            set
            {
                this.productCatalogueDateField = value;
            }
        }
        
        public bool Deleted
        {
            get
            {
                return this.deletedField;
            }
            set
            {
                this.deletedField = value;
            }
        }
        
        public string EAN
        {
            get
            {
                return this.eANField;
            }
            set
            {
                this.eANField = value;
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
        
        public string AdditionalSupplierItemCode
        {
            get
            {
                return this.additionalSupplierItemCodeField;
            }
            set
            {
                this.additionalSupplierItemCodeField = value;
            }
        }
        
        public string ItemDescription
        {
            get
            {
                return this.itemDescriptionField;
            }
            set
            {
                this.itemDescriptionField = value;
            }
        }
        
        public string ItemType
        {
            get
            {
                return this.itemTypeField;
            }
            set
            {
                this.itemTypeField = value;
            }
        }
        
        public string CategoryCode
        {
            get
            {
                return this.categoryCodeField;
            }
            set
            {
                this.categoryCodeField = value;
            }
        }
        
        public string CategoryName
        {
            get
            {
                return this.categoryNameField;
            }
            set
            {
                this.categoryNameField = value;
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
        
        public string UnitOfMeasureDescr
        {
            get
            {
                return this.unitOfMeasureDescrField;
            }
            set
            {
                this.unitOfMeasureDescrField = value;
            }
        }
        
        public string TaxCategoryCode
        {
            get
            {
                return this.taxCategoryCodeField;
            }
            set
            {
                this.taxCategoryCodeField = value;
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
        
        public DocumentProductCatalogueLineLineItemPackDetails PackDetails
        {
            get
            {
                return this.packDetailsField;
            }
            set
            {
                this.packDetailsField = value;
            }
        }
        
        /// <summary>
        /// Only the item name is set here, so the wrapper element keeps the property name
        /// OtherCodes and each child is named OtherCode.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("OtherCode", IsNullable=false)]
        public DocumentProductCatalogueLineLineItemOtherCode[] OtherCodes
        {
            get
            {
                return this.otherCodesField;
            }
            set
            {
                this.otherCodesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DocumentProductCatalogueLineLineItemPackDetails
    {
        /// <summary>
        /// The pack size is a decimal, so fractional sizes such as 0.5 read as they stand; a
        /// missing element leaves 0.
        /// </summary>
        private decimal unitPacksizeField;
        
        public decimal UnitPacksize
        {
            get
            {
                return this.unitPacksizeField;
            }
            set
            {
                this.unitPacksizeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DocumentProductCatalogueLineLineItemOtherCode
    {
        private string codeTypeField;
        
        /// <summary>
        /// The code value is an unsigned 64-bit number: "0012" reads as 12 and is written back as
        /// "12", and any letter or minus sign makes reading fail.
        /// </summary>
        private ulong codeValueField;
        
        public string CodeType
        {
            get
            {
                return this.codeTypeField;
            }
            set
            {
                this.codeTypeField = value;
            }
        }
        
        public ulong CodeValue
        {
            get
            {
                return this.codeValueField;
            }
            set
            {
                this.codeValueField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DocumentProductCatalogueProductCatalogueSummary
    {
        /// <summary>
        /// A ushort limits the count to the range 0 to 65535; a larger value, such as 70000, makes
        /// reading fail.
        /// </summary>
        private ushort totalLinesField;
        
        public ushort TotalLines
        {
            get
            {
                return this.totalLinesField;
            }
            set
            {
                this.totalLinesField = value;
            }
        }
    }
}
