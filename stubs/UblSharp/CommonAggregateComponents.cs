// Stands in for UblSharp's UBL 2.1 aggregate components (cac:*) that the e-invoice code fills; members in schema order.
using System.Collections.Generic;
using System.Xml.Serialization;
using UblSharp.CommonBasicComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp.CommonAggregateComponents
{
    public class SupplierPartyType { [XmlElement(Namespace = Ubl.Cac)] public PartyType Party { get; set; } }
    public class CustomerPartyType { [XmlElement(Namespace = Ubl.Cac)] public PartyType Party { get; set; } }

    public class PartyType
    {
        [XmlElement(Namespace = Ubl.Cac)] public List<PartyIdentificationType> PartyIdentification { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<PartyNameType> PartyName { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public AddressType PostalAddress { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<PartyTaxSchemeType> PartyTaxScheme { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<PartyLegalEntityType> PartyLegalEntity { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public ContactType Contact { get; set; }
    }

    public class PartyIdentificationType { [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; } }
    public class PartyNameType { [XmlElement(Namespace = Ubl.Cbc)] public NameType Name { get; set; } }

    public class AddressType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public NameType StreetName { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public NameType AdditionalStreetName { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public NameType CityName { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public TextType PostalZone { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public TextType CountrySubentity { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public CountryType Country { get; set; }
    }

    public class CountryType { [XmlElement(Namespace = Ubl.Cbc)] public CodeType IdentificationCode { get; set; } }

    public class PartyTaxSchemeType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType CompanyID { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public TaxSchemeType TaxScheme { get; set; }
    }

    public class TaxSchemeType { [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; } }

    public class PartyLegalEntityType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public NameType RegistrationName { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType CompanyID { get; set; }
    }

    public class ContactType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public TextType Telephone { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public TextType ElectronicMail { get; set; }
    }

    public class DeliveryType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public DateType ActualDeliveryDate { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public LocationType DeliveryLocation { get; set; }
    }

    public class LocationType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public AddressType Address { get; set; }
    }

    public class PaymentMeansType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public CodeType PaymentMeansCode { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public FinancialAccountType PayeeFinancialAccount { get; set; }
    }

    public class FinancialAccountType { [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; } }
    public class PaymentTermsType { [XmlElement(Namespace = Ubl.Cbc)] public List<TextType> Note { get; set; } }

    public class TaxTotalType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType TaxAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<TaxSubtotalType> TaxSubtotal { get; set; }
    }

    public class TaxSubtotalType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType TaxableAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType TaxAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public TaxCategoryType TaxCategory { get; set; }
    }

    public class TaxCategoryType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public NumericType Percent { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public List<TextType> TaxExemptionReason { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public TaxSchemeType TaxScheme { get; set; }
    }

    public class MonetaryTotalType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType LineExtensionAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType TaxExclusiveAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType TaxInclusiveAmount { get; set; }
        [XmlElement(Namespace = Ubl.Cbc)] public AmountType PayableAmount { get; set; }
    }

    public class ItemType
    {
        [XmlElement(Namespace = Ubl.Cbc)] public NameType Name { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public ItemIdentificationType SellersItemIdentification { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public ItemIdentificationType StandardItemIdentification { get; set; }
        [XmlElement(Namespace = Ubl.Cac)] public List<TaxCategoryType> ClassifiedTaxCategory { get; set; }
    }

    public class ItemIdentificationType { [XmlElement(Namespace = Ubl.Cbc)] public IdentifierType ID { get; set; } }
    public class PriceType { [XmlElement(Namespace = Ubl.Cbc)] public AmountType PriceAmount { get; set; } }
}
