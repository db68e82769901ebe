using System;
using System.Linq;

namespace LansaNex
{
    /// <summary>
    /// Every option value in this file is the character code the device expects, as the trailing
    /// comments show ('0' is 0x30). Changing a value changes the byte that is sent.
    /// </summary>
    public enum OptionTypeVATregistration
    {
        /// <summary>
        /// Currency not assign to VAT group
        /// Цената в конкретната валута не показва дали стоките са с данък
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Currency can be assign to VAT group
        /// Цената в конкретната валута показва дали стоките са с данък
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionWiFi
    {
        /// <summary>
        /// WiFi is inactive
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// WiFi is active
        /// </summary>
        Yes = 0x31,//'1'
    }

    /// <summary>
    /// Codes start at '1' here, not '0'.
    /// </summary>
    public enum OptionUsedModule
    {
        /// <summary>
        /// By LAN
        /// </summary>
        LAN = 0x31,//'1'
        /// <summary>
        /// By WiFi
        /// </summary>
        WiFi = 0x32,//'2'
    }

    public enum OptionCommunicationModule
    {
        /// <summary>
        /// Communication module is GSM
        /// </summary>
        GSM = 0x30,//'0'
        /// <summary>
        /// Communication module is LAN
        /// </summary>
        LAN = 0x31,//'1'
    }

    /// <summary>
    /// Declared out of order: Alte_taxe is 'F' but listed first. Only the values matter, so the
    /// listing order can change freely but the values cannot.
    /// </summary>
    public enum OptionVATClass
    {
        Alte_taxe = 0x46,//'F'
        VAT_Class_A = 0x41,//'A'
        VAT_Class_B = 0x42,//'B'
        VAT_Class_C = 0x43,//'C'
        VAT_Class_D = 0x44,//'D'
        VAT_Class_E = 0x45,//'E'
    }

    public enum OptionAutoCut
    {
        /// <summary>
        /// Autocut is not requested
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Autocut is requested
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionAutoOpenDrawer
    {
        /// <summary>
        /// Drawer will be open only by command
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Drawer will be open always at the beginning of the fiscal receipt
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionTCPAutoStart
    {
        /// <summary>
        /// TCP is not auto start
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// TCP is auto start
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionGPRS
    {
        /// <summary>
        /// Transfer support GPRS: no
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Transfer support GPRS: yes
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionIsReceiptOpened
    {
        /// <summary>
        /// Receipt is closed
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Receipt is opened
        /// </summary>
        Yes = 0x31,//'1'
    }

    /// <summary>
    /// The eight header lines map to '1' through '8'; Header_1 is 0x31, not 0x30.
    /// </summary>
    public enum OptionHeaderLine
    {
        /// <summary>
        /// First line
        /// </summary>
        Header_1 = 0x31,//'1'
        /// <summary>
        /// Second line
        /// </summary>
        Header_2 = 0x32,//'2'
        /// <summary>
        /// Third line
        /// </summary>
        Header_3 = 0x33,//'3'
        /// <summary>
        /// Fourth line
        /// </summary>
        Header_4 = 0x34,//'4'
        /// <summary>
        /// Fifth line
        /// </summary>
        Header_5 = 0x35,//'5'
        /// <summary>
        /// Sixth line
        /// </summary>
        Header_6 = 0x36,//'6'
        /// <summary>
        /// Seventh line
        /// </summary>
        Header_7 = 0x37,//'7'
        /// <summary>
        /// Eighth line
        /// </summary>
        Header_8 = 0x38,//'8'
    }

    /// <summary>
    /// Only three footer lines exist, '1' to '3'.
    /// </summary>
    public enum OptionFooterLine
    {
        /// <summary>
        /// First line
        /// </summary>
        Footer_1 = 0x31,//'1'
        /// <summary>
        /// Second line
        /// </summary>
        Footer_2 = 0x32,//'2'
        /// <summary>
        /// Third line
        /// </summary>
        Footer_3 = 0x33,//'3'
    }

    public enum OptionEnableCurrency
    {
        /// <summary>
        /// Currency is not enabled
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Currency is enabled
        /// </summary>
        Yes = 0x31,//'1'
    }

    /// <summary>
    /// There is no '1' value: whole numbers are '0' and fractions are '2'.
    /// </summary>
    public enum OptionDecimalPointPosition
    {
        /// <summary>
        /// Whole numbers
        /// </summary>
        Whole_numbers = 0x30,//'0'
        /// <summary>
        /// Fractions
        /// </summary>
        Fractions = 0x32,//'2'
    }

    /// <summary>
    /// Payment types run from '0' to '9'. Compare OptionPaymentNum, which starts at '1'.
    /// </summary>
    public enum OptionPaymentType
    {
        /// <summary>
        /// В брой
        /// </summary>
        Payment_0 = 0x30,//'0'
        Payment_1 = 0x31,//'1'
        Payment_2 = 0x32,//'2'
        Payment_3 = 0x33,//'3'
        Payment_4 = 0x34,//'4'
        Payment_5 = 0x35,//'5'
        Payment_6 = 0x36,//'6'
        Payment_7 = 0x37,//'7'
        Payment_8 = 0x38,//'8'
        Payment_9 = 0x39,//'9'
    }

    public enum OptionChangeType
    {
        /// <summary>
        /// in cash
        /// </summary>
        Change_In_Cash = 0x30,//'0'
        /// <summary>
        /// like the payment
        /// </summary>
        Same_As_The_payment = 0x31,//'1'
        /// <summary>
        /// in currency
        /// </summary>
        Change_In_Currency = 0x32,//'2'
    }

    /// <summary>
    /// Three stock modes: '0' means no monitoring, '1' blocks negative quantity and '2' allows it.
    /// </summary>
    public enum OptionQuantityType
    {
        Availability_of_PLU_stock_is_not_monitored = 0x30,//'0'
        Disable_negative_quantity = 0x31,//'1'
        Enable_negative_quantity = 0x32,//'2'
    }

    /// <summary>
    /// '3' is skipped. Each single-transaction code is its normal counterpart plus 4; for example,
    /// '1' + 4 = '5'.
    /// </summary>
    public enum OptionDepPrice
    {
        Free_price_disabled = 0x30,//'0'
        Free_price_enabled = 0x31,//'1'
        Limited_price = 0x32,//'2'
        Free_price_disabled_for_single_transaction = 0x34,//'4'
        Free_price_enabled_for_single_transaction = 0x35,//'5'
        Limited_price_for_single_transaction = 0x36,//'6'
    }

    /// <summary>
    /// Only even codes, '2' and '4'.
    /// </summary>
    public enum OptionStorage
    {
        /// <summary>
        /// Storage In External- USB-Flash memory
        /// </summary>
        Storage_in_External_USB_Flash_memory = 0x32,//'2'
        /// <summary>
        /// Storage In External– SD card memory
        /// </summary>
        Storage_in_External_SD_card_memory = 0x34,//'4'
    }

    /// <summary>
    /// Uses the even codes '0', '2' and '4'. OptionCustomerReceiptPrintType uses the odd codes '1',
    /// '3' and '5' for the same modes, so the two enums must not be mixed.
    /// </summary>
    public enum OptionFiscalReceiptPrintType
    {
        /// <summary>
        /// Step by step printing
        /// </summary>
        Step_by_step_printing = 0x30,//'0'
        /// <summary>
        /// Postponed printing
        /// </summary>
        Postponed_printing = 0x32,//'2'
        /// <summary>
        /// Buffered printing
        /// </summary>
        Buffered_Printing = 0x34,//'4'
    }

    /// <summary>
    /// Here postponed printing is '1', not '2' as in the fiscal receipt enum.
    /// </summary>
    public enum OptionNonFiscalPrintType
    {
        Step_by_step_printing = 0x30,//'0'
        Postponed_printing = 0x31,//'1'
    }

    /// <summary>
    /// Each value is the matching fiscal receipt value plus 1; for example, step by step is '0' + 1
    /// = '1'.
    /// </summary>
    public enum OptionCustomerReceiptPrintType
    {
        /// <summary>
        /// Step by step printing
        /// </summary>
        Step_by_step_printing = 0x31,//'1'
        /// <summary>
        /// Postponed printing
        /// </summary>
        Postponed_printing = 0x33,//'3'
        /// <summary>
        /// Buffered printing
        /// </summary>
        Buffered_printing = 0x35,//'5'
    }

    public enum OptionType
    {
        /// <summary>
        /// Over transaction sum
        /// </summary>
        Over_transaction_sum = 0x30,//'0'
        /// <summary>
        /// Over subtotal
        /// </summary>
        Over_subtotal = 0x31,//'1'
        /// <summary>
        /// Defined from the device
        /// </summary>
        Defined_from_the_device = 0x32,//'2'
    }

    public enum OptionDisplay
    {
        /// <summary>
        /// Display second line
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// Display first line
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionInitiatedPayment
    {
        /// <summary>
        /// initiated payment
        /// </summary>
        initiated_payment = 0x30,//'0'
        /// <summary>
        /// not initiated payment
        /// </summary>
        not_initiated_payment = 0x31,//'1'
    }

    public enum OptionFinalizedPayment
    {
        /// <summary>
        /// finalized payment
        /// </summary>
        finalized_payment = 0x30,//'0'
        /// <summary>
        /// not finalized payment
        /// </summary>
        not_finalized_payment = 0x31,//'1'
    }

    /// <summary>
    /// Codes start at '2'; there are no '0' or '1' address types.
    /// </summary>
    public enum OptionAddressType
    {
        /// <summary>
        /// IP address
        /// </summary>
        IP_address = 0x32,//'2'
        /// <summary>
        /// Subnet Mask
        /// </summary>
        Subnet_Mask = 0x33,//'3'
        /// <summary>
        /// Gateway address
        /// </summary>
        Gateway_address = 0x34,//'4'
        /// <summary>
        /// DNS address
        /// </summary>
        DNS_address = 0x35,//'5'
    }

    public enum OptionPrinting
    {
        /// <summary>
        /// printing reversal receipt is forbidden
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// printing reversal receipt is allowed
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionSendAfterZ
    {
        /// <summary>
        /// report not send
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// report send
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionPowerDownInReceipt
    {
        /// <summary>
        /// power down not enabled
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// power down enabled
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionPrice
    {
        /// <summary>
        /// Free price is disable (valid only programmed price).
        /// </summary>
        Free_price_is_disable_valid_only_programmed_price = 0x30,//'0'
        /// <summary>
        /// Free price is enable.
        /// </summary>
        Free_price_is_enable = 0x31,//'1'
        /// <summary>
        /// Limited price.
        /// </summary>
        Limited_price = 0x32,//'2'
    }

    public enum OptionVATinReceipt
    {
        /// <summary>
        /// with printing
        /// </summary>
        with_printing = 0x30,//'0'
        /// <summary>
        /// without printing
        /// </summary>
        without_printing = 0x31,//'1'
    }

    public enum OptionTransaction
    {
        /// <summary>
        /// Inactive – default value
        /// </summary>
        Inactive_default_value = 0x30,//'0'
        /// <summary>
        /// Active Single transaction in receipt
        /// </summary>
        Active_Single_transaction_in_receipt = 0x31,//'1'
    }

    public enum OptionSingleTransaction
    {
        /// <summary>
        /// Inactive – default value
        /// </summary>
        Inactive_default_value = 0x30,//'0'
        /// <summary>
        /// Active Single transaction in receipt
        /// </summary>
        Active_Single_transaction_in_receipt = 0x31,//'1'
    }

    public enum OptionForbiddenVoid
    {
        /// <summary>
        /// void operations are allowed
        /// </summary>
        allowed = 0x30,//'0'
        /// <summary>
        /// void operations are forbidden
        /// </summary>
        forbidden = 0x31,//'1'
    }

    public enum OptionBT
    {
        /// <summary>
        /// BT is unused
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// BT is used
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionBTstatus
    {
        Disabled = 0x30,//'0'
        Enabled = 0x31,//'1'
    }

    public enum OptionLAN
    {
        /// <summary>
        /// LAN is unused
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// LAN is used
        /// </summary>
        Yes = 0x31,//'1'
    }

    public enum OptionUSBHost
    {
        /// <summary>
        /// USB is not used
        /// </summary>
        No = 0x30,//'0'
        /// <summary>
        /// USB is used
        /// </summary>
        Yes = 0x31,//'1'
    }

    /// <summary>
    /// Sent as the sign characters themselves, '+' for sale and '-' for correction, not as digits.
    /// </summary>
    public enum OptionSign
    {
        /// <summary>
        /// sale
        /// </summary>
        Sale = 0x2B,//'+'
        /// <summary>
        /// correction
        /// </summary>
        Correction = 0x2D,//'-'
    }

    public enum OptionDhcpStatus
    {
        /// <summary>
        /// Dinamic ip address assigned by dhcp server.
        /// </summary>
        Disabled = 0x30,//'0'
        /// <summary>
        /// Static ip address.
        /// </summary>
        Enabled = 0x31,//'1'
    }

    /// <summary>
    /// Sent as the letters 'X' and 'Z', which line up with X and Z reports.
    /// </summary>
    public enum OptionZeroing
    {
        /// <summary>
        /// Not zeroing
        /// </summary>
        Not_zeroing = 0x58,//'X'
        /// <summary>
        /// Zeroing
        /// </summary>
        Zeroing = 0x5A,//'Z'
    }

    public enum OptionExternalDispManagement
    {
        /// <summary>
        /// Auto
        /// </summary>
        Auto = 0x30,//'0'
        /// <summary>
        /// Manual
        /// </summary>
        Manual = 0x31,//'1'
    }

    public enum OptionProfileType
    {
        Profile_0 = 0x30,//'0'
        Profile_1 = 0x31,//'1'
    }

    /// <summary>
    /// Uses '0' and '2'. The buying receipt enum below uses '8' and ':' for the same two modes.
    /// </summary>
    public enum OptionCurrencySaleRcpPrintType
    {
        /// <summary>
        /// Step by step printing
        /// </summary>
        Step_by_step_printing = 0x30,//'0'
        /// <summary>
        /// Postponed printing
        /// </summary>
        Postponed_printing = 0x32,//'2'
    }

    /// <summary>
    /// ':' is 0x3A, the character after '9', so the value is not a digit.
    /// </summary>
    public enum OptionCurrencyBuyingRcpPrintType
    {
        /// <summary>
        /// Step by step printing
        /// </summary>
        Step_by_step_printing = 0x38,//'8'
        /// <summary>
        /// Postponed printing
        /// </summary>
        Postponed_printing = 0x3A,//':'
    }

    public enum OptionReceiptFormat
    {
        /// <summary>
        /// Brief
        /// </summary>
        Brief = 0x30,//'0'
        /// <summary>
        /// Detailed
        /// </summary>
        Detailed = 0x31,//'1'
    }

    /// <summary>
    /// Starts at '1'; there is no Payment_0 here.
    /// </summary>
    public enum OptionPaymentNum
    {
        Payment_1 = 0x31,//'1'
        Payment_2 = 0x32,//'2'
        Payment_3 = 0x33,//'3'
        Payment_4 = 0x34,//'4'
        Payment_5 = 0x35,//'5'
        Payment_6 = 0x36,//'6'
        Payment_7 = 0x37,//'7'
        Payment_8 = 0x38,//'8'
        Payment_9 = 0x39,//'9'
    }

    public enum OptionPrintLogo
    {
        No = 0x30,//'0'
        Yes = 0x31,//'1'
    }

    /// <summary>
    /// Values are not in listing order: CODE_39 is '4' but listed after CODABAR '6', and CODE_93
    /// and CODE_128 jump to the letters 'H' and 'I'.
    /// </summary>
    public enum OptionCodeType
    {
        UPC_A = 0x30,//'0'
        UPC_E = 0x31,//'1'
        EAN_13 = 0x32,//'2'
        EAN_8 = 0x33,//'3'
        ITF = 0x35,//'5'
        CODABAR = 0x36,//'6'
        CODE_39 = 0x34,//'4'
        CODE_93 = 0x48,//'H'
        CODE_128 = 0x49,//'I'
    }

    /// <summary>
    /// Unlike the single-character options, these values are wider than one byte. Keep them exactly
    /// as written.
    /// </summary>
    public enum OptionReportStorage
    {
        /// <summary>
        /// Printing
        /// </summary>
        Printing = 0x314A,
        /// <summary>
        /// Storage In External- USB-Flash memory
        /// </summary>
        Storage_in_External_USB_Flash_memory = 0x324A,
        /// <summary>
        /// Storage In External– SD card memory
        /// </summary>
        Storage_in_External_SD_card_memory = 0x344A,
    }

    /// <summary>
    /// Two-byte values like OptionReportStorage, but this enum has no printing member.
    /// </summary>
    public enum OptionRecieptXmlStorage
    {
        /// <summary>
        /// Storage In External- USB-Flash memory
        /// </summary>
        Storage_in_External_USB_Flash_memory = 0x784A,
        /// <summary>
        /// Storage In External– SD card memory
        /// </summary>
        Storage_in_External_SD_card_memory = 0x584A,
    }

    /// <summary>
    /// Two-byte values. Only To_PC has a summary comment.
    /// </summary>
    public enum OptionStorageReport
    {
        /// <summary>
        /// To PC
        /// </summary>
        To_PC = 0x306A,
        To_USB_Flash_Drive = 0x326A,
        To_SD_card = 0x346A,
    }

    public enum OptionClientReceipt
    {
        standard_receipt = 0x30,//'0'
        invoice_client_receipt = 0x31,//'1'
    }
}
