// Stands in for UblSharp's UBL 2.1 unqualified data types (amount, code, identifier, text, quantity), XML-serialisable.
using System.Xml.Serialization;

namespace UblSharp.UnqualifiedDataTypes
{
    public class AmountType
    {
        [XmlAttribute] public string currencyID { get; set; }
        [XmlText] public decimal Value { get; set; }
    }

    public class QuantityType
    {
        [XmlAttribute] public string unitCode { get; set; }
        [XmlText] public decimal Value { get; set; }
    }

    public class CodeType
    {
        [XmlText] public string Value { get; set; }
        public static implicit operator CodeType(string value) => new CodeType { Value = value };
    }

    public class IdentifierType
    {
        [XmlText] public string Value { get; set; }
        public static implicit operator IdentifierType(string value) => new IdentifierType { Value = value };
    }

    public class TextType
    {
        [XmlText] public string Value { get; set; }
        public static implicit operator TextType(string value) => new TextType { Value = value };
    }
}
