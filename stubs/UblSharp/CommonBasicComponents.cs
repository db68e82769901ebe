// Stands in for UblSharp's UBL basic components that the code fills from plain values (names, dates, percents).
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace UblSharp.CommonBasicComponents
{
    public class NameType
    {
        [XmlText] public string Value { get; set; }
        public static implicit operator NameType(string value) => new NameType { Value = value };
    }

    public class DateType
    {
        [XmlText] public string Value { get; set; }
        public static implicit operator DateType(string value) => new DateType { Value = value };
        public static implicit operator DateType(DateTime value) => new DateType { Value = value.ToString("yyyy-MM-dd") };
    }

    public class NumericType
    {
        [XmlText] public decimal Value { get; set; }
        public static implicit operator NumericType(decimal value) => new NumericType { Value = value };
    }
}
