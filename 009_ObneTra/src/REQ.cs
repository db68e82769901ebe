/*
 * Builds request objects that Newtonsoft.Json turns into JSON bodies. Every class derives from
 * BaseREQ, whose ToString serializes the whole runtime object and whose ToArray encodes that text
 * as UTF-8. Cmd and Title stay on the object but out of the JSON. Attributes set each JSON key and
 * decide whether a null property is dropped or written as null.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObneTra
{
    #region "General"

    public class BaseREQ
    {
        [JsonIgnore]
        internal fpr_partner.Command Cmd { get; set; }

        [JsonIgnore]
        public string Title { get; set; }

        /// <summary>
        /// SerializeObject inspects the runtime type, so the JSON holds the derived request's own
        /// properties, not just BaseREQ's.
        /// </summary>
        public  string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public byte[] ToArray()
        {
            return Encoding.UTF8.GetBytes(this.ToString());
        }
    }

    #endregion

    #region "Report REQ"
    /// <summary>
    /// raport fiscal
    /// </summary>
    public class ReportREQ : BaseREQ
    {

        public enum ReportMode
        {
            XDaily,  // x mode daily sales report
            XPlu,    // x mode plu sales report
            XCurrClerk,  // x mode current clerk sales report
            XTime,   // x mode time report
            XDepart, // x mode departments sales report
            XGroup,  // x mode groups sales report
            ZDaily,  // z mode daily sales report
            ZPlu,    // z mode plu sales report
            ZCurrClerk,  // z mode current clerk sales report
            ZTime,   // z mode time report
            ZDepart, // z mode departments sales report
            ZGroup,  // z mode groups sales report
        }

        [JsonProperty(PropertyName = "x mode", NullValueHandling = NullValueHandling.Ignore)]
        public string XMode { get; protected set; }

        [JsonProperty(PropertyName = "z mode", NullValueHandling = NullValueHandling.Ignore)]
        public string ZMode { get; protected set; }

        [JsonProperty(PropertyName = "from", NullValueHandling = NullValueHandling.Ignore)]
        public string PluFrom { get; protected set; }

        [JsonProperty(PropertyName = "to", NullValueHandling = NullValueHandling.Ignore)]
        public string PluTo { get; protected set; }

        /// <summary>
        /// Splits the enum name at its first character. A leading X sends the rest of the name to
        /// XMode, and anything else sends it to ZMode; the other one stays null and is omitted.
        /// Example: ZDepart with no parameters gives {"z mode":"Depart"}, and XPlu with 1 and 50
        /// gives {"x mode":"Plu","from":"1","to":"50"}. Only the first two parameters are used.
        /// </summary>
        public ReportREQ(ReportMode mode, params object[] paramters)
        {
            string modeText = Convert.ToString(mode);

            if (modeText.StartsWith("X"))
                XMode = modeText.Substring(1);
            else
                ZMode = modeText.Substring(1);
            // A bare null argument binds to the array itself, hence this check. Calling with no
            // extra arguments gives an empty array and skips the loop.
            if (paramters != null)
            {
                for (int i = 0; i < paramters.Length; i++)
                {
                    switch (i)
                    {
                        case 0: PluFrom = Convert.ToString(paramters[i]); break;
                        case 1: PluTo = Convert.ToString(paramters[i]); break;
                    }
                }
            }
        }

    }

    #endregion

    #region "Items REQ"

    public class ItemREQ : BaseREQ
    {
        /// <summary>
        /// Both enums are written by member name, so the JSON carries "sell", "Void", "rtn", "PLU"
        /// or "DEP" exactly as cased here.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ItemType_L { PLU = 0, DEP = 1 }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SaleMode_L { sell = 0, Void = 1, rtn = 2 }

        [JsonProperty(PropertyName = "transaction type")]
        public SaleMode_L SaleMode { get; set; }



        [JsonProperty(PropertyName = "item type")]
        public ItemType_L ItemType { get; set; }


        /// <summary>
        /// Nullable so it is dropped when unset. SaleMode and ItemType have no such option and are
        /// always written, defaulting to sell and PLU.
        /// </summary>
        [JsonProperty(PropertyName = "index", NullValueHandling = NullValueHandling.Ignore)]
        public int? Index { get; set; }

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "unit", NullValueHandling = NullValueHandling.Ignore)]
        public string UnitName { get; set; }

        [JsonProperty(PropertyName = "qty", NullValueHandling = NullValueHandling.Ignore)]
        public string Quantity { get; set; }

        [JsonProperty(PropertyName = "price", NullValueHandling = NullValueHandling.Ignore)]
        public string Price { get; set; }

        [JsonProperty(PropertyName = "barcode", NullValueHandling = NullValueHandling.Ignore)]
        public string BarCode { get; set; }

    }

    #endregion

    #region "Discont REQ"

    /// <summary>
    /// Markup/Discount rate
    /// </summary>
    public class DiscoutREQ : BaseREQ
    {
        /// <summary>
        /// With no string converter these serialize as numbers: MPer 0, PPer 1, Discount 2,
        /// SurCharge 3. Reordering the members changes what is sent.
        /// </summary>
        public enum DiscountMode
        {
            MPer,
            PPer,
            Discount,
            SurCharge
        }

        [JsonProperty(PropertyName = "type")]
        public DiscountMode Mode { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }

    #endregion
    #region "PayMent REQ"

    public class PayMentREQ : BaseREQ
    {
        /// <summary>
        /// Numbering starts at 1, so Card is 1 and Other is 9, written as numbers. An unset Mode is
        /// 0, which matches no member and is still written.
        /// </summary>
        public enum PayMode
        {
            Card = 1,
            AdvanceCash,
            Cash,
            MealTickets,
            ValueTickets,
            Voucher,
            Credit,
            Modern,
            Other
        }

        [JsonProperty(PropertyName = "mode")]
        public PayMode Mode { get; set; }

        [JsonProperty(PropertyName = "amount", NullValueHandling = NullValueHandling.Ignore)]
        public string Amount { get; set; }

    }

    #endregion
    #region "Customer REQ"

    public class CustomerREQ : BaseREQ
    {
        [JsonProperty(PropertyName = "CLIENT LINE1", NullValueHandling = NullValueHandling.Ignore)]
        public string ClientLine1 { get; set; }

        [JsonProperty(PropertyName = "CLIENT LINE2", NullValueHandling = NullValueHandling.Ignore)]
        public string ClientLine2 { get; set; }

        /// <summary>
        /// Unlike the other customer fields, CIF has no null handling and appears as null when
        /// unset.
        /// </summary>
        [JsonProperty(PropertyName = "CLIENT CIF")]
        public string CIF { get; set; }

        [JsonProperty(PropertyName = "TEXT LINE1", NullValueHandling = NullValueHandling.Ignore)]
        public string TextLin1 { get; set; }

        [JsonProperty(PropertyName = "TEXT LINE2", NullValueHandling = NullValueHandling.Ignore)]
        public string TextLin2 { get; set; }

        [JsonProperty(PropertyName = "TEXT LINE3", NullValueHandling = NullValueHandling.Ignore)]
        public string TextLin3 { get; set; }


    }

    #endregion
    #region "PrintFreeLine REQ"

    public class PrintFreeLineREQ : BaseREQ
    {
        [JsonProperty(PropertyName = "msg")]
        public string Text { get; set; }

    }

    #endregion
    #region "RaPoREQ REQ"

    public class RaPoREQ : BaseREQ
    {
        /// <summary>
        /// With no PropertyName, the keys are the property names RA and PO. Each is dropped when
        /// null, so an empty request serializes as {}.
        /// </summary>
        [JsonProperty( NullValueHandling = NullValueHandling.Ignore)]
        public string RA { get; set; }

        [JsonProperty( NullValueHandling = NullValueHandling.Ignore)]
        public string PO { get; set; }
    }   

    #endregion
}
