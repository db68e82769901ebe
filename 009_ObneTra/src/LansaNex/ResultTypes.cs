/*
 * Plain result containers for fiscal device replies. Each class holds only public get/set
 * properties, with no logic, constructors or validation. FP's read methods pass the reply tags
 * from Do to CreateRes<T> to get typed results, and these classes are of that kind. Any property
 * left unset keeps its C# default: a decimal reads 0, a DateTime reads DateTime.MinValue, a string
 * reads null and an enum reads its zero value. A missing value therefore looks the same as a
 * genuine zero in the reply.
 */
using System;

namespace LansaNex
{
    /// <summary>
    /// Exactly ten amounts, numbered 0 to 9, each a separate property. There is no array or
    /// indexer, so code that loops over payment numbers must map each number to its property by
    /// hand; for example, index 3 maps to AmountPayment3.
    /// </summary>
    public class DailyAvailableAmountsRes
    {
        public decimal AmountPayment0 { get; set; }
        public decimal AmountPayment1 { get; set; }
        public decimal AmountPayment2 { get; set; }
        public decimal AmountPayment3 { get; set; }
        public decimal AmountPayment4 { get; set; }
        public decimal AmountPayment5 { get; set; }
        public decimal AmountPayment6 { get; set; }
        public decimal AmountPayment7 { get; set; }
        public decimal AmountPayment8 { get; set; }
        public decimal AmountPayment9 { get; set; }

    }
    public class DepartmentRes
    {
        /// <summary>
        /// DepNum is decimal here, while FP's SellPLUwithSpecifiedVATfromDep and StornoPLUfromDep
        /// take depNum as int. A value read here needs an explicit conversion before it is sent
        /// back.
        /// </summary>
        public decimal DepNum { get; set; }
        public string DepName { get; set; }
        public OptionVATClass OptionVATClass { get; set; }
         public decimal Turnover  { get; set; }
        public decimal SoldQuantity { get; set; }
        public decimal LastZReportNumber { get; set; }
        public DateTime LastZReportDate { get; set; }
        public decimal Price { get; set; }
        public OptionDepPrice OptionDepPrice { get; set; }
        public decimal Category { get; set; }
    }
    public class CurrencyAmountsByOperatorRes
    {
        /// <summary>
        /// OperNum is a string in this class. DailyPObyOperatorRes and DailyRAbyOperatorRes store
        /// it as decimal, and FP's per-operator reads take a decimal operNum, so it must be
        /// converted before reuse.
        /// </summary>
        public string OperNum { get; set; }
        public decimal Vanzari_op { get; set; }
        public decimal Cumparari_op { get; set; }
        public decimal Commission_vanzari_op { get; set; }
        public decimal Commission_cumparari_op { get; set; }
    }
    public class Bluetooth_PasswordRes
    {
        /// <summary>
        /// The length is its own value and is not derived from Password; nothing here keeps the two
        /// consistent. The same length-plus-text pair appears in GPRS_APNRes, GPRS_UsernameRes,
        /// ServerAddressRes and WiFi_PasswordRes. This matches the length-first argument order of
        /// FP setters such as SetGPRS_Password and SetServerPasswordECRS.
        /// </summary>
        public decimal PassLength { get; set; }
        public string Password { get; set; }

    }
    public class GPRS_APNRes
    {
        public decimal GPRS_APN_Len { get; set; }
        public string APN { get; set; }

    }
    public class PLUqtyRes
    {
        public decimal PLUNum { get; set; }
        public decimal AvailableQuantity { get; set; }
        public OptionQuantityType OptionQuantityType { get; set; }
    }
    public class GPRS_UsernameRes
    {
        public decimal GPRS_User_Len { get; set; }
        public string Username { get; set; }
    }
    public class ServerAddressRes
    {
        public decimal ParamLength { get; set; }
        public string ServerAddress { get; set; }
    }
    public class VATratesRes
    {
        /// <summary>
        /// Six slots: rates A to E plus AlteTaxeF. FP.ProgVATrates only sends A to D, so E and F
        /// have no counterpart in that method.
        /// </summary>
        public decimal VATrateA { get; set; }
        public decimal VATrateB { get; set; }
        public decimal VATrateC { get; set; }
        public decimal VATrateD { get; set; }
        public decimal VATrateE { get; set; }
        public decimal AlteTaxeF { get; set; }
    }
    public class ServiceWarningMessagesRes
    {
        /// <summary>
        /// The fields line up one to one with the arguments of FP.ProgContractWarningMessages: the
        /// password, then three text lines.
        /// </summary>
        public string Password { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Line3 { get; set; }
    }
    public class DailyReceivedSalesAmountsRes
    {
        public decimal AmountPayment0 { get; set; }
        public decimal AmountPayment1 { get; set; }
        public decimal AmountPayment2 { get; set; }
        public decimal AmountPayment3 { get; set; }
        public decimal AmountPayment4 { get; set; }
        public decimal AmountPayment5 { get; set; }
        public decimal AmountPayment6 { get; set; }
        public decimal AmountPayment7 { get; set; }
        public decimal AmountPayment8 { get; set; }
        public decimal AmountPayment9 { get; set; }
    
    }
    public class LastAndTotalReceiptNumRes
    {
        public decimal LastReceiptNum { get; set; }
        public decimal TotalReceiptCounter { get; set; }
    }
    /// <summary>
    /// Repeats the two counters of LastAndTotalReceiptNumRes without inheriting from it, then adds
    /// three daily counters. Code written against one type will not accept the other.
    /// </summary>
    public class LastCurrencyReceiptNumRes
    {
        public decimal LastReceiptNum { get; set; }
        public decimal TotalReceiptCounter { get; set; }
        public decimal Daily_Vanzari_RecCounter { get; set; }
        public decimal Daily_Cumparari_RecCounter { get; set; }
        public decimal Daily_Anulat_RecCounter { get; set; }
    }
    public class DailyPObyOperatorRes
    {
        public decimal OperNum { get; set; }
        public decimal AmountPO_Payment0 { get; set; }
        public decimal AmountPO_Payment1 { get; set; }
        public decimal AmountPO_Payment2 { get; set; }
        public decimal AmountPO_Payment3 { get; set; }
        public decimal AmountPO_Payment4 { get; set; }
        public decimal AmountPO_Payment5 { get; set; }
        public decimal AmountPO_Payment6 { get; set; }
        public decimal AmountPO_Payment7 { get; set; }
        public decimal AmountPO_Payment8 { get; set; }
        public decimal AmountPO_Payment9 { get; set; }
        /// <summary>
        /// NumPO is decimal, while the matching count NumRA in DailyRAbyOperatorRes is a string, so
        /// the two need different handling.
        /// </summary>
        public decimal NumPO { get; set; }
    }
    public class CustomerVATNumRes
    {
        public string CustomerVATNum { get; set; }
        public OptionTypeVATregistration OptionTypeVATregistration { get; set; }
    }
    public class TCP_AddressesRes
    {
        /// <summary>
        /// Mirrors the two arguments of FP.SetDeviceTCP_Addresses, in the same order. A value read
        /// here can be passed straight back to reprogram the same address type.
        /// </summary>
        public OptionAddressType OptionAddressType { get; set; }
        public string DeviceAddress { get; set; }
    }
    public class ServiceContractDateRes
    {
        public string Password { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
    public class DailyCountersRes
    {
        public decimal LastReportNumFromReset { get; set; }
        public decimal NumLastFMBlock { get; set; }
        public decimal NumEJ { get; set; }
        public DateTime DateTime { get; set; }

    }
    public class DailyRAbyOperatorRes
    {
        public decimal OperNum { get; set; }
        public decimal AmountRA_Payment0 { get; set; }
        public decimal AmountRA_Payment1 { get; set; }
        public decimal AmountRA_Payment2 { get; set; }
        public decimal AmountRA_Payment3 { get; set; }
        public decimal AmountRA_Payment4 { get; set; }
        public decimal AmountRA_Payment5 { get; set; }
        public decimal AmountRA_Payment6 { get; set; }
        public decimal AmountRA_Payment7 { get; set; }
        public decimal AmountRA_Payment8 { get; set; }
        public decimal AmountRA_Payment9 { get; set; }
        public string NumRA { get; set; }
    }
    public class PLUcategoryRes
    {
        public decimal PLUNum { get; set; }
        public decimal Category { get; set; }
    }
    public class HeaderRes
    {
        public OptionHeaderLine OptionHeaderLine { get; set; }
        public string HeaderText { get; set; }
    }
    public class VATNumRes
    {
        public string VATNum { get; set; }
        public string FMnum { get; set; }
        public OptionTypeVATregistration OptionTypeVATregistration { get; set; }
    }
    public class DeviceModuleSupportByFirmwareRes
    {
        public OptionLAN OptionLAN { get; set; }
        public OptionWiFi OptionWiFi { get; set; }
        public OptionGPRS OptionGPRS { get; set; }
        public OptionBT OptionBT { get; set; }
    }
    public class WiFi_PasswordRes
    {
        public decimal PassLength { get; set; }
        public string Password { get; set; }
    }
    public class DailyAmountsByVATRes
    {
        /// <summary>
        /// Same six-slot layout as VATratesRes: groups A to E plus the alternative tax F, so the
        /// two can be paired slot by slot.
        /// </summary>
        public decimal SaleAmountVATGrA { get; set; }
        public decimal SaleAmountVATGrB { get; set; }
        public decimal SaleAmountVATGrC { get; set; }
        public decimal SaleAmountVATGrD  { get; set; }
        public decimal SaleAmountVATGrE  { get; set; }
        public decimal SaleAmountAlteTaxeF  { get; set; }
    }
    public class PLUgeneralRes
    {
        public decimal PLUNum { get; set; }
        public string PLUName { get; set; }
        public decimal Price { get; set; }
        public OptionPrice OptionPrice { get; set; }
        public OptionVATClass OptionVATClass { get; set; }
        /// <summary>
        /// Unlike DepartmentRes.DepNum, this is int, the same type FP's sell and storno methods
        /// take for depNum, so it can be passed back without conversion.
        /// </summary>
        public int BelongToDepNumber { get; set; }
        public decimal AlteTaxNum { get; set; }
        public decimal AlteTaxValue { get; set; }
        public decimal TurnoverAmount { get; set; }
        public decimal SoldQuantity { get; set; }
        public decimal LastZReportNumber { get; set; }
        public DateTime LastZReportDate { get; set; }
        public OptionSingleTransaction OptionSingleTransaction { get; set; }
        public decimal AlteTaxTurnover { get; set; }

    }
}
