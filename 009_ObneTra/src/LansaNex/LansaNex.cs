using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
 
 
namespace LansaNex //--- Start namespace
{
 /// <summary>
 /// Each property holds one answer field, and the field order matches the order the register sends
 /// them. Keep that order when adding or moving properties so the numbering stays aligned.
 /// </summary>
 public class DailyReceivedSalesAmountsByOperatorRes { ///< Class for getting Daily received amount from sales. And had full response.
  public decimal  OperNum { get; set; } ///< Operator's number
  /// <summary>
  /// The property suffix counts from zero while the payment type counts from one. For example,
  /// ReceivedSalesAmountPayment0 holds type #01 and ReceivedSalesAmountPayment9 holds type #10.
  /// </summary>
  public decimal  ReceivedSalesAmountPayment0 { get; set; } ///< Sales amount paid in payment type #01
  public decimal  ReceivedSalesAmountPayment1 { get; set; } ///< Sales amount paid in payment type #02
  public decimal  ReceivedSalesAmountPayment2 { get; set; } ///< Sales amount paid in payment type #03
  public decimal  ReceivedSalesAmountPayment3 { get; set; } ///< Sales amount paid in payment type #04
  public decimal  ReceivedSalesAmountPayment4 { get; set; } ///< Sales amount paid in payment type #05
  public decimal  ReceivedSalesAmountPayment5 { get; set; } ///< Sales amount paid in payment type #06
  public decimal  ReceivedSalesAmountPayment6 { get; set; } ///< Sales amount paid in payment type #07
  public decimal  ReceivedSalesAmountPayment7 { get; set; } ///< Sales amount paid in payment type #08
  public decimal  ReceivedSalesAmountPayment8 { get; set; } ///< Sales amount paid in payment type #09
  public decimal  ReceivedSalesAmountPayment9 { get; set; } ///< Sales amount paid in payment type #10
 }
 
 
 /// <summary>
 /// The amounts for sale and purchase are stored separately from the commissions on each, so the
 /// totals do not already include the commissions.
 /// </summary>
 public class DailyCurrencyRes { ///< Class for getting Daily currency amounts. And had full response.
  public decimal  Vanzari { get; set; } ///< Current day currency amount for sale
  public decimal  Cumparari { get; set; } ///< Current day currency amount for purchase
  public decimal  Commission_vanzari { get; set; } ///< Current day commission for sale
  public decimal  Commission_cumparari { get; set; } ///< Current day commission for purchase
 }
 
 
 /// <summary>
 /// The four free lines are independent strings, and any of them may be empty.
 /// </summary>
 public class CustomerDataRes { ///< Class for customer data. And had full response.
  /// <summary>
  /// All counters and amounts in this file are decimal, including pure counts such as this customer
  /// number.
  /// </summary>
  public decimal  CustomerNum { get; set; } ///< Customer number
  public string  CustomerVatNum { get; set; } ///< Customer vat number
  public string  CustomerName { get; set; } ///< Customer name of the end buyer
  public string  CustomerAddress { get; set; } ///< Customer address
  public string  FreeLine1 { get; set; } ///< Free line 1
  public string  FreeLine2 { get; set; } ///< Free line 2
  public string  FreeLine3 { get; set; } ///< Free line 3
  public string  FreeLine4 { get; set; } ///< Free line 4
  /// <summary>
  /// CustTurnover accumulates per customer number, whereas CustomerName and the free lines are text
  /// fields.
  /// </summary>
  public decimal  CustTurnover { get; set; } ///< Customer Turnover
 }
 
 
 /// <summary>
 /// Most members of this class are typed option values, whose meanings are defined by the
 /// corresponding Option types.
 /// </summary>
 public class CurrentReceiptInfoRes { ///< Class for information about the current receipt. And had full response.
  public OptionIsReceiptOpened  OptionIsReceiptOpened { get; set; } ///< Is Receipt Opened
  /// <summary>
  /// SalesNumber is a string even though it describes a count. Parse it before doing any arithmetic
  /// on it.
  /// </summary>
  public string  SalesNumber { get; set; } ///< Number of sales in the opened fiscal receipt
  public decimal  SubtotalAmountVATGA { get; set; } ///< Subtotal amount of VAT class group A
  public decimal  SubtotalAmountVATGB { get; set; } ///< Subtotal amount of VAT class group B
  public decimal  SubtotalAmountVATGC { get; set; } ///< Subtotal amount of VAT class group C
  public decimal  SubtotalAmountVATGD { get; set; } ///< Subtotal amount of VAT class group D
  public decimal  SubtotalAmountVATGE { get; set; } ///< Subtotal amount of VAT class group E
  public OptionForbiddenVoid  OptionForbiddenVoid { get; set; } ///< Forbidden to void receipt/sales
  public OptionVATinReceipt  OptionVATinReceipt { get; set; } ///< VAT is included in the receipt
  public OptionReceiptFormat  OptionReceiptFormat { get; set; } ///< Receipt format
  public OptionInitiatedPayment  OptionInitiatedPayment { get; set; } ///< Initiated Payment
  public OptionFinalizedPayment  OptionFinalizedPayment { get; set; } ///< Finalized Payment
  public OptionPowerDownInReceipt  OptionPowerDownInReceipt { get; set; } ///< Power down in opened fiscal receipt
  public OptionClientReceipt  OptionClientReceipt { get; set; } ///< Whether a customer is assigned to the receipt
  /// <summary>
  /// Read ChangeAmount together with OptionChangeType, which says whether the change is paid in
  /// cash or in another payment type.
  /// </summary>
  public decimal  ChangeAmount { get; set; } ///< Monetary equivalent of the return sum
  public OptionChangeType  OptionChangeType { get; set; } ///< Type of return equivalent - cash or in another payment type
  public decimal  AlteTaxeValue { get; set; } ///< Value of the alternative tax
 }
 
 
 /// <summary>
 /// Both Turnover and QuantitySold are present, and the comments on them are ambiguous. Go by the
 /// device meaning rather than the property names.
 /// </summary>
 public class PLUallDataRes { ///< Class for all plu data. And had full response.
  public decimal  PLUNum { get; set; } ///< Number of PLU
  public string  PLUName { get; set; } ///< Name of PLU
  public decimal  Price { get; set; } ///< Price of PLU
  /// <summary>
  /// FlagsPricePLU is a raw byte, whereas PLUpriceRes exposes the price flag as OptionPrice.
  /// Mapping one to the other is left to the caller.
  /// </summary>
  public byte  FlagsPricePLU { get; set; } ///< Flags for PLU price
  public OptionVATClass  OptionVATClass { get; set; } ///< VAT letter class of PLU
  /// <summary>
  /// This is the only int among the numeric fields of this class; every other number is decimal.
  /// </summary>
  public int  BelongToDepNumber { get; set; } ///< Number of belong department
  public decimal  AlteTaxNum { get; set; } ///< Alternative tax number
  public decimal  AlteTaxValue { get; set; } ///< Alternative tax price
  public decimal  Turnover { get; set; } ///< Turnover quantity
  public decimal  QuantitySold { get; set; } ///< Sold quantity
  public decimal  LastZReportNumber { get; set; } ///< Number of last report
  /// <summary>
  /// If the device has no Z report on record yet, LastZReportDate may carry DateTime's default
  /// value. Check it before using it in date arithmetic.
  /// </summary>
  public DateTime  LastZReportDate { get; set; } ///< Date of last report
  public decimal  AvailableQTY { get; set; } ///< Available quantity
  public string  Barcode { get; set; } ///< Barcode
  public decimal  AlteTaxAmount { get; set; } ///< Alternative tax amount
  public decimal  Category { get; set; } ///< Number of PLU Category
 }
 
 
 public class LastDailyReportInfoRes { ///< Class for information about the date and number of the last daily report, and the times of RAM reset from start. And had full response.
  /// <summary>
  /// This date and LastZDailyReportNum describe the same last closed report, so read them together.
  /// </summary>
  public DateTime  LastZDailyReportDate { get; set; } ///< Date of last closed daily report
  public decimal  LastZDailyReportNum { get; set; } ///< Last Z Daily Report Number
  /// <summary>
  /// According to the field description, this value returns to zero once the daily report has been
  /// zeroed.
  /// </summary>
  public decimal  LastRAMResetNum { get; set; } ///< Number of the RAM reset from the moment of the last closed daily report. After zeroing the daily report, the value is zero
 }
 
 
 /// <summary>
 /// Each flag is a separate boolean taken from the device status. Setting one flag has no effect on
 /// the others in this class.
 /// </summary>
 public class StatusRes { ///< Class for printer fiscal memory status. And had full response.
  public bool  FM_Read_only { get; set; } ///< FM in Read Only mode
  public bool  Power_down_in_opened_fiscal_receipt { get; set; } ///< At least one switching of the fiscal device power supply is fixed during the reading period
  public bool  Printer_not_ready_or_overheated { get; set; } ///< Printer anomaly
  public bool  Incorrect_time { get; set; } ///< Time synchronization required
  public bool  Incorrect_date { get; set; } ///< Date synchronization required
  public bool  RAM_reset { get; set; } ///< YES - it is required to reconfigure and reprogram the fiscal device
  public bool  Date_and_time_hardware_error { get; set; } ///< YES - hardware breakdown, or serious electromagnetic interference
  public bool  Printer_not_ready_or_no_paper { get; set; } ///< YES - it is necessary to replace the fiscal tape, close the cover, press the [FEED] button or connect the printer
  public bool  Reports_registers_overflow { get; set; } ///< YES - it is required to zero the daily report
  public bool  Blocking_after_24_hours { get; set; } ///< YES - a Z daily report with printing of the fiscal memory is required
  /// <summary>
  /// The existing "No" comments on this flag and the next two describe the value in a normal state,
  /// not what the flag means.
  /// </summary>
  public bool  Non_zero_daily_report { get; set; } ///< No
  public bool  Non_zero_article_report { get; set; } ///< No
  public bool  Non_zero_operator_report { get; set; } ///< No
  public bool  Non_printed_copy { get; set; } ///< YES - a copy of the previous payment document should be printed
  /// <summary>
  /// While this flag is YES, only the commands listed for a non-fiscal receipt are accepted.
  /// </summary>
  public bool  Opened_Non_fiscal_Receipt { get; set; } ///< YES - the operator can perform only commands for closing a non-fiscal receipt, continuing the non-fiscal receipt or working with peripherals
  /// <summary>
  /// While this flag is YES, sending commands outside this list during an open fiscal receipt is
  /// outside the allowed set.
  /// </summary>
  public bool  Opened_Fiscal_Receipt { get; set; } ///< YES - the operator can perform only commands for adding a sale, correction, closing a fiscal receipt, or working with peripherals
  public bool  Standard_Cash_Receipt { get; set; } ///< YES - standard cash receipt procedure is used
  public bool  VAT_included_in_the_receipt { get; set; } ///< Information should be printed at the end of the fiscal receipt
  public bool  EJ_near_full { get; set; } ///< Near full
  public bool  EJ_full { get; set; } ///< Full
  public bool  No_FM_module { get; set; } ///< FMno module
  public bool  FM_error { get; set; } ///< FM error
  public bool  FM_full { get; set; } ///< FM full
  public bool  FM_near_full { get; set; } ///< FM near full
  public bool  Decimal_point { get; set; } ///< Decimal point
  public bool  FM_fiscalized { get; set; } ///< Fiscalized
  public bool  FM_produced { get; set; } ///< Produced
  public bool  Printer_automatic_cutting { get; set; } ///< Printer automatic cutting
  public bool  External_Display_Management { get; set; } ///< External Display Managemen
  public bool  Missing_external_display { get; set; } ///< Missing external display
  public bool  Drawer_automatic_opening { get; set; } ///< Drawer automatic open during Fiscal receipt sales
  public bool  Customer_logo_included_in_the_receipt { get; set; } ///< Customer logo included in the receipt
  public bool  Service_jumper { get; set; } ///< Service jumper
  public bool  No_Sec_IC { get; set; } ///< No security IC
  public bool  No_certificates { get; set; } ///< No certificates
  public bool  No_SD_card_response { get; set; } ///< No SD card response
  public bool  Wrong_SD_card { get; set; } ///< Wrong SD card
  /// <summary>
  /// Per its description, this flag can be set without the device responding to any command.
  /// </summary>
  public bool  Near_Paper_end { get; set; } ///< Only error flag bit set, without responding to a command
 }
 
 
 public class PLUpriceRes { ///< Class for getting price, flag for the price, alternative tax number and alternative tax value. And had full response.
  public decimal  PLUNum { get; set; } ///< Number of PLU
  public decimal  Price { get; set; } ///< Price of PLU
  public OptionPrice  OptionPrice { get; set; } ///< Flag for price
  /// <summary>
  /// Here the alternative tax number is a string, while PLUallDataRes keeps AlteTaxNum as decimal.
  /// Converting between the two classes needs an explicit parse or format.
  /// </summary>
  public string  AlteTaxNum { get; set; } ///< Alternative tax number
  public decimal  AlteTaxValue { get; set; } ///< Alternative tax amount
 }
 
 
 public class OperatorNamePasswordRes { ///< Operator name and password. And had full response.
  public decimal  Number { get; set; } ///< Operator's number
  public string  Name { get; set; } ///< Operator's name
  /// <summary>
  /// The operator password is stored as a plain string property in this object.
  /// </summary>
  public string  Password { get; set; } ///< Operator's password
 }
 
 
 /// <summary>
 /// Despite the class description, the shown properties only carry the operator number, the work
 /// counter and the last report time, with no sales amounts.
 /// </summary>
 public class DailyCountersByOperatorRes { ///< Class for information about the counter for work with the operator, daily received sales amount  by this operator and last report date & time of the operators on the payment type 1 and 2. And had full response.
  public decimal  OperNum { get; set; } ///< Operator's number
  public decimal  WorkOperatorsCounter { get; set; } ///< Work with operator`s counter
  /// <summary>
  /// The value holds both date and time, unlike the date-only report fields in the other classes.
  /// </summary>
  public DateTime  LastOperatorReportDateTime { get; set; } ///< Last report`s date & time
 }
 
 
 public class PaymentsRes { ///< Class for information of Payments names and Exchange rate for payments types 1-3. And had full response.
  /// <summary>
  /// The suffix here names the payment index directly, starting at 0. This differs from the amount
  /// classes, whose comments number payment types from 01.
  /// </summary>
  public string  NamePaym0 { get; set; } ///< 0-Nameless payment
  public string  NamePaym1 { get; set; } ///< 1-Card
  public string  NamePaym2 { get; set; } ///< 2-Bank
  public string  NamePaym3 { get; set; } ///< 3-Value
  public string  NamePaym4 { get; set; } ///< 4-Coupon
  public string  NamePaym5 { get; set; } ///< 5-Packaging
  public string  NamePaym6 { get; set; } ///< 6-Internal usage
  public string  NamePaym7 { get; set; } ///< 7-Damage
  public string  NamePaym8 { get; set; } ///< 8-Loss
  public string  NamePaym9 { get; set; } ///< 9-Other
  /// <summary>
  /// A single rate is shared by payment types 1 through 3, so there is no separate rate for each of
  /// those payments.
  /// </summary>
  public decimal  ExchangeRate { get; set; } ///< Exchange rate for payments types 1-3
 }
 
 
 public class TCP_PasswordRes { ///< Class for get TCP password. And had full response.
  /// <summary>
  /// The length is stored next to the value as its own field. Code that relies on one should not
  /// assume the other can be recomputed from it.
  /// </summary>
  public decimal  PassLength { get; set; } ///< Length of TCP password`s parameter
  public string  Password { get; set; } ///< Value of TCP password
 }
 
 
 /// <summary>
 /// This class holds only the PLU number and its barcode, while PLUallDataRes contains the same
 /// barcode along with everything else.
 /// </summary>
 public class PLUbarcodeRes { ///< Class for getting Barcode of PLU. And had full response.
  public decimal  PLUNum { get; set; } ///< Number of PLU
  public string  Barcode { get; set; } ///< Barcode
 }
 
 
 public class ServerPasswordECRSRes { ///< Class for Server password for ECR software. And had full response.
  /// <summary>
  /// The length arrives as a separate field next to the password text, the same pattern used by the
  /// TCP and GPRS password classes.
  /// </summary>
  public decimal  ParamLength { get; set; } ///< Length of Server password
  public string  ServerPassword { get; set; } ///< Server password value
 }
 
 
 /// <summary>
 /// This has the same fields as GeneralDailyRegistersRes plus OperNum, so it limits those registers
 /// to one operator.
 /// </summary>
 public class DailyGeneralRegistersByOperatorRes { ///< Class for information of daily general registers send and transfer amounts. And had full response.
  public decimal  OperNum { get; set; } ///< Operator's number
  public decimal  CustomersNum { get; set; } ///< Number of customers
  public decimal  DiscountsNum { get; set; } ///< Number of discounts
  public decimal  DiscountsAmount { get; set; } ///< Amount of discounts
  public decimal  AdditionsNum { get; set; } ///< Number of additions
  public decimal  AdditionsAmount { get; set; } ///< Amount of additions
  public decimal  CorrectionsNum { get; set; } ///< Number of corrections
  public decimal  CorrectionsAmount { get; set; } ///< Amount of corrections
 }
 
 
 public class GPRS_PasswordRes { ///< Class for GPRS password. And had full response.
  /// <summary>
  /// This class has the same length-plus-value shape as TCP_PasswordRes.
  /// </summary>
  public decimal  PassLength { get; set; } ///< Length of GPRS password's value
  public string  Password { get; set; } ///< GPRS password value
 }
 
 
 /// <summary>
 /// OptionFooterLine chooses which footer line FooterText belongs to, so one instance covers only
 /// one line.
 /// </summary>
 public class FooterRes { ///< Class for footer. And had full response.
  public OptionFooterLine  OptionFooterLine { get; set; } ///< Footer line
  public string  FooterText { get; set; } ///< Footer text
 }
 
 
 public class DailyRARes { ///< Class for information of Daily received amounts on payments and Number of RAs. And had full response.
  /// <summary>
  /// AmountPayment0 through AmountPayment9 map to payments 01 through 10, so the suffix is the
  /// payment number minus one.
  /// </summary>
  public decimal  AmountPayment0 { get; set; } ///< Received amount on payment 01
  public decimal  AmountPayment1 { get; set; } ///< Received amount on payment 02
  public decimal  AmountPayment2 { get; set; } ///< Received amount on payment 03
  public decimal  AmountPayment3 { get; set; } ///< Received amount on payment 04
  public decimal  AmountPayment4 { get; set; } ///< Received amount on payment 05
  public decimal  AmountPayment5 { get; set; } ///< Received amount on payment 06
  public decimal  AmountPayment6 { get; set; } ///< Received amount on payment 07
  public decimal  AmountPayment7 { get; set; } ///< Received amount on payment 08
  public decimal  AmountPayment8 { get; set; } ///< Received amount on payment 09
  public decimal  AmountPayment9 { get; set; } ///< Received amount on payment 10
  /// <summary>
  /// NumRA is a count of received-amount operations, not a sum of the ten amounts. It can be
  /// nonzero even when some amounts are zero.
  /// </summary>
  public decimal  NumRA { get; set; } ///< Number of received amounts
 }
 
 
 public class GeneralDailyRegistersRes { ///< Class for information of general registers. And had full response.
  public decimal  CustomersNum { get; set; } ///< Number of customers
  public decimal  DiscountsNum { get; set; } ///< Number of discounts
  public decimal  DiscountsAmount { get; set; } ///< Amount of discounts
  public decimal  AdditionsNum { get; set; } ///< Number of additions
  public decimal  AdditionsAmount { get; set; } ///< Amount of additions
  public decimal  CorrectionsNum { get; set; } ///< Number of corrections
  public decimal  CorrectionsAmount { get; set; } ///< Amount of corrections
 }
 
 
 /// <summary>
 /// Each module option is reported separately, so several modules can be present at the same time.
 /// </summary>
 public class DeviceModuleSupportRes { ///< Class for LAN, WiFi, GPRS and BT option. And had full response.
  public OptionLAN  OptionLAN { get; set; } ///< LAN
  public OptionWiFi  OptionWiFi { get; set; } ///< WiFi
  public OptionGPRS  OptionGPRS { get; set; } ///< GPRS
  public OptionBT  OptionBT { get; set; } ///< BT (Bluetooth) module is connected and prepared for operation
 }
 
 
 public class WiFi_NetworkNameRes { ///< Class for WiFi_NetworkName. And had full response.
  /// <summary>
  /// The name length is reported apart from the name text, following the same pattern as the
  /// password classes.
  /// </summary>
  public decimal  WiFiNameLength { get; set; } ///< Length of WiFi network name
  public string  WiFiNetworkName { get; set; } ///< WiFi network name
 }
 
 
 /// <summary>
 /// The flags in this class reflect the device's stored settings. Related runtime flags such as
 /// automatic cutting also appear in StatusRes.
 /// </summary>
 public class ParametersRes { ///< Class for Parameters. And had full response.
  public decimal  POSNum { get; set; } ///< POS Number
  public OptionPrintLogo  OptionPrintLogo { get; set; } ///< Logo when print
  public OptionAutoOpenDrawer  OptionAutoOpenDrawer { get; set; } ///< Automatic Drawer Open option
  public OptionAutoCut  OptionAutoCut { get; set; } ///< Automatic cut of paper option
  public OptionExternalDispManagement  OptionExternalDispManagement { get; set; } ///< External display management option
  public OptionEnableCurrency  OptionEnableCurrency { get; set; } ///< Local currency
  public OptionUSBHost  OptionUSBHost { get; set; } ///< Printer USB Host mode
 }
 
 
 public class DailyReturnedChangeAmountsByOperatorRes { ///< Class for Daily Returned Change on Payment. And had full response.
  public decimal  OperNum { get; set; } ///< Operator's number
  /// <summary>
  /// The suffix is zero-based, as in the other per-payment classes. ChangeAmountPayment0 therefore
  /// refers to payment type #01.
  /// </summary>
  public decimal  ChangeAmountPayment0 { get; set; } ///< Returned change amount paid in payment type #01
  public decimal  ChangeAmountPayment1 { get; set; } ///< Returned change amount paid in payment type #02
  public decimal  ChangeAmountPayment2 { get; set; } ///< Returned change amount paid in payment type #03
  public decimal  ChangeAmountPayment3 { get; set; } ///< Returned change amount paid in payment type #04
  public decimal  ChangeAmountPayment4 { get; set; } ///< Returned change amount paid in payment type #05
  public decimal  ChangeAmountPayment5 { get; set; } ///< Returned change amount paid in payment type #06
  public decimal  ChangeAmountPayment6 { get; set; } ///< Returned change amount paid in payment type #07
  public decimal  ChangeAmountPayment7 { get; set; } ///< Returned change amount paid in payment type #08
  public decimal  ChangeAmountPayment8 { get; set; } ///< Returned change amount paid in payment type #09
  public decimal  ChangeAmountPayment9 { get; set; } ///< Returned change amount paid in payment type #10
 }
 
 
 public class DailyPORes { ///< Class for Daily paid amounts and number of paid amounts. And had full response.
  /// <summary>
  /// These follow the same zero-based suffix rule as DailyRARes. Paid amounts and received amounts
  /// are kept in separate classes.
  /// </summary>
  public decimal  AmountPayment0 { get; set; } ///< Paid amount in payment type 01
  public decimal  AmountPayment1 { get; set; } ///< Paid amount in payment type 02
  public decimal  AmountPayment2 { get; set; } ///< Paid amount in payment type 03
  public decimal  AmountPayment3 { get; set; } ///< Paid amount in payment type 04
  public decimal  AmountPayment4 { get; set; } ///< Paid amount in payment type 05
  public decimal  AmountPayment5 { get; set; } ///< Paid amount in payment type 06
  public decimal  AmountPayment6 { get; set; } ///< Paid amount in payment type 07
  public decimal  AmountPayment7 { get; set; } ///< Paid amount in payment type 08
  public decimal  AmountPayment8 { get; set; } ///< Paid amount in payment type 09
  public decimal  AmountPayment9 { get; set; } ///< Paid amount in payment type 10
  /// <summary>
  /// NumPO counts paid-amount operations, and it is declared as decimal like the other counters
  /// here.
  /// </summary>
  public decimal  NumPO { get; set; } ///< Number of paid amounts
 }
 
 
 public class AlteTaxeRes { ///< Class for Alternative tax rate by name & number. And had full response.
  /// <summary>
  /// Number is typed as string, so any numeric comparison needs parsing first.
  /// </summary>
  public string  Number { get; set; } ///< Alternative tax rate number
  public string  Name { get; set; } ///< Alternative tax rate name
 }
 
} //--- End namespace
