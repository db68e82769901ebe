/*
 * Wraps a native fiscal-printer library, loaded from ACEC.dll through P/Invoke, in one class whose
 * public methods each drive a single device action: connection, clerk login, receipt, sale,
 * payment, reports, cash movements, drawer and free text. Most wrappers follow one pattern. They
 * allocate 1024-character buffers, call the native function inside try/catch, and compare the text
 * the library leaves in error_str with a fixed success text; any other text is logged and shown in
 * a modal error box, then the thread sleeps for wait milliseconds and the text is returned. The
 * shared VFUtils object supplies port, baud rate, clerk credentials, VAT-group mapping, unit names
 * and the date format, and receives the serial number. Nothing here tracks connection, day or
 * receipt state, so the order of calls the device needs is not checked in this class.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Http;
using System.IO;
using System.Threading;

namespace ObneTra
{
    /// <summary>
    /// Instance state is only the shared VFUtils object, the log folder text and the pause length.
    /// The native entry points are static, so every instance calls into the same library loaded
    /// once for the process.
    /// </summary>
    public class fpr_sam4s
    {

        /// <summary>
        /// Set by the constructor. It is read for port, baud rate, clerk id and password, the VAT
        /// group of a tax id, unit names and the date format. FindFiscalPrinter writes the serial
        /// number and an empty firmware text into it.
        /// </summary>
        VFUtils vfu;

        /// <summary>
        /// Each import below uses the cdecl convention, returns an int and takes a StringBuilder
        /// error_str as its last argument. The wrappers in this class ignore the int return and
        /// judge success only from the text written into error_str. A StringBuilder argument is
        /// marshalled as a writable character buffer sized by the builder's capacity, which is why
        /// callers create every buffer with capacity 1024 before the call.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PortOpen")]
        static extern int PortOpen(int port_num, int baudrate, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PortClose")]
        static extern int PortClose(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetIP", CharSet = CharSet.Ansi)]
        static extern int SetIP(string IP, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Block")]
        static extern int Block(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Unblock")]
        static extern int Unblock(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetIdentification", CharSet = CharSet.Ansi)]
        static extern int SetIdentification(string ID, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DayOpen", CharSet = CharSet.Ansi)]
        static extern int DayOpen(string date_time, string opening_stock, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DayClose")]
        static extern int DayClose(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "XReport")]
        static extern int XReport(short vallalkozo, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FMlist", CharSet = CharSet.Ansi)]
        static extern int FMlist(int mode, string list_from, string list_to, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportFinancial")]
        static extern int ReportFinancial(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportHourly")]
        static extern int ReportHourly(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportDept")]
        static extern int ReportDept(int mode, int n_start, int n_stop, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportPlu")]
        static extern int ReportPlu(int mode, int n_start, int n_stop, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportGroup")]
        static extern int ReportGroup(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportClerk")]
        static extern int ReportClerk(int mode, int n_start, int n_stop, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportPluStock")]
        static extern int ReportPluStock(int mode, int n_start, int n_stop, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportDrawerContent")]
        static extern int ReportDrawerContent(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportDrawerDetermination")]
        static extern int ReportDrawerDetermination(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportVatGroup")]
        static extern int ReportVatGroup(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportDaily")]
        static extern int ReportDaily(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenReceipt", CharSet = CharSet.Ansi)]
        static extern int OpenReceipt(string tkari, System.Text.StringBuilder error_str);

        /// <summary>
        /// No CharSet is given here. DllImport then defaults to ANSI marshalling for the two string
        /// arguments, the same as the imports that state CharSet.Ansi.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenNonFiscalReceipt")]
        static extern int OpenNonFiscalReceipt(short vallalkozo, string edn_type, string edn_desc, System.Text.StringBuilder error_str);

        /// <summary>
        /// The first two arguments are writable buffers like error_str. CloseBonFiscal allocates
        /// both with the same 1024 capacity before calling.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseReceipt")]
        static extern int CloseReceipt(System.Text.StringBuilder internal_num, System.Text.StringBuilder printed_num, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseNonFiscalReceipt")]
        static extern int CloseNonFiscalReceipt(System.Text.StringBuilder internal_num, System.Text.StringBuilder printed_num, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenExchangeReceipt", CharSet = CharSet.Ansi)]
        static extern int OpenExchangeReceipt(string tkari, string name, string country, string id_card_num, int resident, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseExchangeReceipt")]
        static extern int CloseExchangeReceipt(System.Text.StringBuilder internal_num, System.Text.StringBuilder printed_num, System.Text.StringBuilder error_str);

        /// <summary>
        /// Quantities, prices and the line value cross the boundary as text. SellProduct builds
        /// them with double.ToString, whose decimal separator follows the thread's current culture.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SellItem", CharSet = CharSet.Ansi)]
        static extern int SellItem(short options, string desc, string tariff, string vat, string quantity, string unit, string unit_price, string value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SellDept", CharSet = CharSet.Ansi)]
        static extern int SellDept(short options, string desc, string tariff, string code, string quantity, string unit, string unit_price, string value, System.Text.StringBuilder error_str);

        /// <summary>
        /// The amount argument is a writable buffer. SellProduct passes its scratch builder there
        /// and sends the discount size as text in b_value.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Discount", CharSet = CharSet.Ansi)]
        static extern int Discount(short vallalkozo, short percentage, short subtotal, string desc, string vat, string b_value, System.Text.StringBuilder amount, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Surcharge", CharSet = CharSet.Ansi)]
        static extern int Surcharge(short vallalkozo, short percentage, short subtotal, string desc, string vat, string b_value, System.Text.StringBuilder amount, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ImmediateVoid")]
        static extern int ImmediateVoid(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetSubtotal")]
        static extern int GetSubtotal(System.Text.StringBuilder total_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseItems", CharSet = CharSet.Ansi)]
        static extern int CloseItems(string total_value, System.Text.StringBuilder error_str);

        /// <summary>
        /// This import shares its name with the public Pay(double, byte) wrapper below. Overload
        /// resolution picks this one whenever the call passes strings and StringBuilders, as the
        /// wrapper does.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pay", CharSet = CharSet.Ansi)]
        static extern int Pay(string total_value, string paid_value, string paying_mode, int pm_id, int change_id, System.Text.StringBuilder owing, System.Text.StringBuilder change, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NotePrint", CharSet = CharSet.Ansi)]
        static extern int NotePrint(string note, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "BarcodePrint", CharSet = CharSet.Ansi)]
        static extern int BarcodePrint(int b_type, int b_align, int b_width, int b_height, int b_length, int hri, int hri_pos, string barcode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Breaking", CharSet = CharSet.Ansi)]
        static extern int Breaking(string note, System.Text.StringBuilder error_str);

        /// <summary>
        /// Amount travels as text, and the two number buffers are writable outputs.
        /// PrintFondRulment allocates them before calling either CashIn or CashOut.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CashIn", CharSet = CharSet.Ansi)]
        static extern int CashIn(string amount, int pm_id, string note, System.Text.StringBuilder internal_num, System.Text.StringBuilder printed_num, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CashOut", CharSet = CharSet.Ansi)]
        static extern int CashOut(string amount, int pm_id, string note, System.Text.StringBuilder internal_num, System.Text.StringBuilder printed_num, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CashXch", CharSet = CharSet.Ansi)]
        static extern int CashXch(int options, string val_amount, int val_type, string rate, string commission_rate, int pay_type, System.Text.StringBuilder subtotal, System.Text.StringBuilder commission, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CashDeclaration", CharSet = CharSet.Ansi)]
        static extern int CashDeclaration(string amount, int pm_id, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetServiceMode", CharSet = CharSet.Ansi)]
        static extern int SetServiceMode(short mode, string secret_code, string id_num, System.Text.StringBuilder error_str);

        /// <summary>
        /// FindFiscalPrinter calls this with print set to 0 and stores whatever text lands in
        /// number as the serial number.
        /// </summary>
        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetAPnum")]
        static extern int GetAPnum(System.Text.StringBuilder number, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetAPnum", CharSet = CharSet.Ansi)]
        static extern int SetAPnum(string number, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetTPID")]
        static extern int GetTPID(short vallalkozo, System.Text.StringBuilder number, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetTPID", CharSet = CharSet.Ansi)]
        static extern int SetTPID(short vallalkozo, string number, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetVAT")]
        static extern int GetVAT(System.Text.StringBuilder vat_rates, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetVAT", CharSet = CharSet.Ansi)]
        static extern int SetVAT(string vat_rates, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetAutoVAT")]
        static extern int GetAutoVAT(System.Text.StringBuilder switch_date, System.Text.StringBuilder vat_rates, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetAutoVAT", CharSet = CharSet.Ansi)]
        static extern int SetAutoVAT(string switch_date, string vat_rates, short print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetLastError")]
        static extern int GetLastError(ref int last_error, System.Text.StringBuilder last_str, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClrLastError")]
        static extern int ClrLastError(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDateTime")]
        static extern int GetDateTime(System.Text.StringBuilder date_time, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetDateTime", CharSet = CharSet.Ansi)]
        static extern int SetDateTime(string date_time, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetPaymentMedia")]
        static extern int GetPaymentMedia(int payment_id, ref int type, ref int options, System.Text.StringBuilder desc, System.Text.StringBuilder sign, System.Text.StringBuilder rate, System.Text.StringBuilder rounding, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetPaymentMedia", CharSet = CharSet.Ansi)]
        static extern int SetPaymentMedia(int payment_id, int type, int options, string desc, string sign, string rate, string rounding, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetProgramTable")]
        static extern int GetProgramTable(int item_id, System.Text.StringBuilder item_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetProgramTable", CharSet = CharSet.Ansi)]
        static extern int SetProgramTable(int item_id, string item_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDataTable")]
        static extern int GetDataTable(int table_id, System.Text.StringBuilder item_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetDataTable", CharSet = CharSet.Ansi)]
        static extern int SetDataTable(int table_id, string item_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetText")]
        static extern int GetText(int text_type, int text_number, System.Text.StringBuilder text, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetText", CharSet = CharSet.Ansi)]
        static extern int SetText(int text_type, int text_number, string text, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetClerk")]
        static extern int GetClerk(int clerk_id, System.Text.StringBuilder name, System.Text.StringBuilder password, System.Text.StringBuilder key_id, ref int drawer, ref int vallalkozo, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetClerk", CharSet = CharSet.Ansi)]
        static extern int SetClerk(int clerk_id, string name, string password, string key_id, int drawer, int vallalkozo, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClerkLogin", CharSet = CharSet.Ansi)]
        static extern int ClerkLogin(int clerk_id, string password, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClerkLogout")]
        static extern int ClerkLogout(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetActiveClerk")]
        static extern int GetActiveClerk(ref int clerk_id, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetStatus")]
        static extern int GetStatus(System.Text.StringBuilder status_txt, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetRegister")]
        static extern int GetRegister(short vallalkozo, int table_id, int item_id, System.Text.StringBuilder data_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetRegister", CharSet = CharSet.Ansi)]
        static extern int SetRegister(short vallalkozo, int table_id, int item_id, string data_value, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDepartment")]
        static extern int GetDepartment(int dept_id, ref int options, System.Text.StringBuilder vat, System.Text.StringBuilder name, System.Text.StringBuilder tariff, System.Text.StringBuilder pricemax_L1, System.Text.StringBuilder pricemax_L2, System.Text.StringBuilder pricemax_L3, ref int qu, ref int group1, ref int group2, ref int group3, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetDepartment", CharSet = CharSet.Ansi)]
        static extern int SetDepartment(int dept_id, int options, string vat, string name, string tariff, string pricemax_L1, string pricemax_L2, string pricemax_L3, int qu, int group1, int group2, int group3, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetPLU_bynum")]
        static extern int GetPLU_bynum(int number, System.Text.StringBuilder code, ref int options, System.Text.StringBuilder vat, System.Text.StringBuilder name, System.Text.StringBuilder tariff, System.Text.StringBuilder pricemax_L1, System.Text.StringBuilder pricemax_L2, System.Text.StringBuilder pricemax_L3, ref int qu, ref int group1, ref int group2, ref int group3, ref int stock, System.Text.StringBuilder link_plu, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetPLU_bynum", CharSet = CharSet.Ansi)]
        static extern int SetPLU_bynum(int number, string code, int options, string vat, string name, string tariff, string pricemax_L1, string pricemax_L2, string pricemax_L3, int qu, int group1, int group2, int group3, int stock, string link_plu, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetGroup")]
        static extern int GetGroup(int number, ref int options, System.Text.StringBuilder name, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetGroup", CharSet = CharSet.Ansi)]
        static extern int SetGroup(int number, int options, string name, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetHeaderLine")]
        static extern int GetHeaderLine(int vallalkozo, int options, int line_num, System.Text.StringBuilder header_line, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetHeaderLine", CharSet = CharSet.Ansi)]
        static extern int SetHeaderLine(int vallalkozo, int options, int line_num, string header_line, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EnableVATchange")]
        static extern int EnableVATchange(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EnableEcrFwUpdate")]
        static extern int EnableEcrFwUpdate(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PaperFeed")]
        static extern int PaperFeed(int line_num, short cut, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DrawerOpen")]
        static extern int DrawerOpen(int drawer, int print, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DisplayText", CharSet = CharSet.Ansi)]
        static extern int DisplayText(string txt1, string txt2, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetPracticeMode")]
        static extern int SetPracticeMode(short mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetTrialMode")]
        static extern int GetTrialMode(int number, System.Text.StringBuilder date, System.Text.StringBuilder password, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetTrialMode", CharSet = CharSet.Ansi)]
        static extern int SetTrialMode(int number, string date, string password, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetKeyboard")]
        static extern int GetKeyboard(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetKeyboard")]
        static extern int SetKeyboard(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeletePLU")]
        static extern int DeletePLU(int plu_num, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClosingPLU")]
        static extern int ClosingPLU(int mode, System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PrintHwSwData")]
        static extern int PrintHwSwData(System.Text.StringBuilder error_str);

        [DllImport("ACEC.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PrintFiscalData")]
        static extern int PrintFiscalData(System.Text.StringBuilder error_str);

        /// <summary>
        /// The field initialiser runs before the constructor body, so the constructor's existence
        /// check always uses the relative folder name log. Assigning a value after construction
        /// changes neither which folder was created nor where Log writes.
        /// </summary>
        public string log_folder = "";
        /// <summary>
        /// The number of milliseconds most wrappers sleep after their native call, so consecutive
        /// commands are at least 100 ms apart. OpenBonFiscal sleeps twice when its argument is
        /// non-empty.
        /// </summary>
        int wait = 100;

        /// <summary>
        /// Stores the shared settings and makes sure the log folder exists before the first Log
        /// call appends to a file in it. The Exists check only skips a CreateDirectory call that
        /// would also succeed on an existing folder.
        /// </summary>
        public fpr_sam4s(VFUtils vfu)
        {
            this.vfu = vfu;
            if (!Directory.Exists(log_folder + "log"))
            {
                Directory.CreateDirectory(log_folder + "log");
            }
        }

        /// <summary>
        /// Reads the device number with GetAPnum and stores it, trimmed, in vfu.BF_casa_sn. Ten
        /// zeros are substituted when the reply is empty or whitespace. Unlike the other wrappers
        /// it does not check error_str, show a message or sleep. If the native call throws, the
        /// serial number keeps its previous value and only a log line is written.
        /// </summary>
        public string FindFiscalPrinter()
        {
            System.Text.StringBuilder SN = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder temp_str = new System.Text.StringBuilder(1024);
            try
            {
                GetAPnum(SN, 0, temp_str);
                vfu.BF_casa_sn = SN.ToString().Trim();
                // Trim runs first, so a reply made only of spaces also counts as empty. For
                // example, "   " becomes "" and is replaced by the ten-zero text.
                if (vfu.BF_casa_sn == "")
                {
                    vfu.BF_casa_sn = "0000000000";
                }
                vfu.BF_casa_firmware = "";
            }
            catch (Exception ex)
            {
                Log("FindFiscalPrinter: " + ex.Message);
            }
            // The return value is the fixed text TVAApi on every path, whether the read succeeded,
            // failed or threw.
            return "TVAApi";
        }

        /// <summary>
        /// Takes the port and baud rate from vfu, converted with explicit int casts, and delegates
        /// to OpenConnection(int, int). The same checking, logging and pause therefore apply.
        /// </summary>
        public string OpenConnection() // open serial port communication 
        {
            return OpenConnection((int)vfu.BF_casa_port, (int)vfu.BF_casa_bps);
        }

        /// <summary>
        /// Logs the clerk in with the id and password held in vfu. When the native call throws
        /// before the library writes anything, error_str is still empty. The empty text differs
        /// from the success text, so the error box is shown as well as the exception being logged;
        /// every wrapper built on this pattern behaves the same way.
        /// </summary>
        public string LoginVanzator() // login vanzator 
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                // vfu.BF_casa_user goes where the import expects an int clerk id, and
                // vfu.BF_casa_pass goes as the ANSI password text.
                ClerkLogin(vfu.BF_casa_user, vfu.BF_casa_pass, error_str);
            }
            catch (Exception ex)
            {
                Log("LoginUser Operation failed: " + ex.Message);
            }
            result = error_str.ToString();
            // Success is recognised only by exact, case-sensitive equality with the library's
            // success text. Any other reply counts as a failure, including an empty buffer or the
            // same text with extra spaces.
            if (result != "Operatiune reusita.")
            {
                Log("OpenConnection Error: " + result);
                MessageBox.Show("Eroare login vanzator! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The pause runs on success and failure alike. On failure it starts only after the
            // user closes the box, because MessageBox.Show blocks until the box is dismissed.
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Logs the active clerk out. It follows the same check, log, box and pause pattern as the
        /// login wrapper and takes nothing from vfu.
        /// </summary>
        public string LogOutVanzator() // logout vanzator
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                ClerkLogout(error_str);
            }
            catch (Exception ex)
            {
                Log("LogOutUser Operation failed: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("LogOutVanzator Error: " + result);
                MessageBox.Show("Eroare logout vanzator! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Opens the connection on the given port number and baud rate and reports failure through
        /// the library's text. The parameterless overload feeds it the values from vfu.
        /// </summary>
        public string OpenConnection(int port, int baud) // open serial port communication
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder temp_str = new System.Text.StringBuilder(1024);
            try
            {
                PortOpen(port, baud, error_str);
            }
            catch (Exception ex)
            {
                Log("OpenConnection Operation failed: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("OpenConnection Error: " + result);
                MessageBox.Show("Eroare deschidere port! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Closes the connection. PortClose receives no port number, so this wrapper cannot choose
        /// which port to close.
        /// </summary>
        public string CloseConnection() // close serial port communication
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                PortClose(error_str);
            }
            catch (Exception ex)
            {
                Log("CloseConnection Operation failed: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("CloseConnection Error: " + result);
                MessageBox.Show("Eroare inchidere port! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Opens a receipt through OpenReceipt, passing cui_client unchanged. A non-empty argument
        /// adds an extra pause inside the try, so the method waits 2 × wait = 200 ms in that case
        /// and 100 ms for an empty one. A null argument reaches the native call as a null pointer
        /// and then throws on the Length check. That exception is logged, and whether the box
        /// appears depends on what the library wrote.
        /// </summary>
        public string OpenBonFiscal(string cui_client)
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                OpenReceipt(cui_client, error_str);
                if (cui_client.Length > 0)
                {
                    Thread.Sleep(wait);
                }
            }
            catch (Exception ex)
            {
                Log("OpenBonFiscal Operation failed: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("OpenBonFiscal Error: " + result);
                MessageBox.Show("Eroare deschidere bf! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Closes the open receipt through CloseReceipt. It uses the same check and pause as the
        /// other wrappers and returns only the error_str text.
        /// </summary>
        public string CloseBonFiscal()
        {
            string result;
            System.Text.StringBuilder internal_num = new System.Text.StringBuilder(1024), printed_num = new System.Text.StringBuilder(1024), error_str = new System.Text.StringBuilder(1024);
            try
            {
                CloseReceipt(internal_num, printed_num, error_str);
            }
            catch (Exception ex)
            {
                Log("CloseBonFiscal Operation failed: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("CloseBonFiscal Error: " + result);
                MessageBox.Show("Eroare inchidere bf! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Sells one line by name and applies a discount when discount is negative. A failed sale
        /// or discount returns at once with the library's text and skips the pause; success falls
        /// through to the pause. If an exception is thrown, result keeps its last assigned value:
        /// empty when anything up to and including SellItem throws, or the SellItem reply when
        /// Discount throws.
        /// </summary>
        public string SellProduct(string denumire, Byte tvaId, double brut, double cantitate, double discount, string prodid)
        {
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder temp_str = new System.Text.StringBuilder(1024);

            string result = "";
            try
            {
                // Groups 2 to 5 map to the letters B to E, and any other group number, such as 1,
                // 0 or 6, keeps the default A. For example, group 3 sets C, and the later checks
                // leave it unchanged.
                string tva = "A";
                int tva_grup = vfu.GetCasaGrup4Tva(tvaId);
                if (tva_grup == 2)
                {
                    tva = "B";
                }
                if (tva_grup == 3)
                {
                    tva = "C";
                }
                if (tva_grup == 4)
                {
                    tva = "D";
                }
                if (tva_grup == 5)
                {
                    tva = "E";
                }
                // Keeps only the first 99 characters. A null denumire throws here, and the catch
                // logs it; the method then returns an empty result without showing a box.
                if (denumire.Length > 99)
                {
                    denumire = denumire.Substring(0, 99);
                }
                // AwayFromZero rounds a half away from zero. Brut 0.125 with cantitate 1 gives
                // 0.13, where banker's rounding would give 0.12; brut 2.5 with cantitate 3 gives
                // 7.5 unchanged. Only this total is rounded: brut and cantitate are sent as their
                // unrounded text.
                double Total = Math.Round(brut * cantitate, 2, MidpointRounding.AwayFromZero);
                // The unit name comes from vfu for prodid. In the SellItem call, options 0 selects
                // sale by name according to the existing comment, and the tariff is the fixed text
                // xxxx. Quantity, unit price and total are formatted with double.ToString, so the
                // decimal separator follows the current culture.
                string UMname = vfu.GetUM_NameProdus(prodid);
                // 0 - sell by name, 1 - sell plu   
                SellItem(0, denumire, "xxxx", tva, cantitate.ToString(), UMname, brut.ToString(), Total.ToString(), error_str);

                result = error_str.ToString();

                // A refused sale returns before any discount is tried, so no discount is sent for
                // a line the library rejected.
                if (result != "Operatiune reusita.")
                {
                    Log("Sellproduct(sell) Error: " + result);
                    MessageBox.Show("Eroare vanzare! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return result;
                }



                // Only a negative value triggers a discount, and it is sent as a positive number:
                // discount -2.5 sends "2.5". Zero or positive values send nothing. The literals 0,
                // 1 and 0 fill vallalkozo, percentage and subtotal, and vat reuses the letter
                // chosen for the line.
                if (discount < 0)
                {
                    Discount(0, 1, 0, "", tva, ((-discount).ToString()), temp_str, error_str);
                }

                // When no discount was sent, error_str still holds SellItem's success text, so
                // this check passes and the method returns that text. When Discount ran, its reply
                // replaces the buffer contents and is checked instead.
                result = error_str.ToString();

                if (result != "Operatiune reusita.")
                {
                    Log("Sellproduct(discount) Error: " + result);
                    MessageBox.Show("Eroare discount! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log("SellProduct: " + ex.Message);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Pays in one step by sending the same text as both total and paid value, so the paid
        /// amount always equals suma. paying_mode is the fixed text 0, pm_id is paytype widened
        /// from byte to int, and change_id is 0. For example, suma 45.5 with paytype 1 sends "45.5"
        /// twice (under a culture with a dot separator) and pm_id 1.
        /// </summary>
        public string Pay(double suma, byte paytype)
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder owing = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder change = new System.Text.StringBuilder(1024);
            try
            {
                Pay(suma.ToString(), suma.ToString(), "0", paytype, 0, owing, change, error_str);
            }
            catch (Exception ex)
            {
                Log("Pay Error: " + ex.Message);
            }

            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("Pay Error: " + result);
                MessageBox.Show("Eroare incasare! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Runs ReportDaily with mode 3 and reports failure like the other wrappers. The mode
        /// literal is passed exactly as written.
        /// </summary>
        public string RaportZ1()
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                ReportDaily(3, error_str);
            }
            catch (Exception ex)
            {
                Log("Z Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("RaportZ Error: " + result);
                MessageBox.Show("Eroare raport Z! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Runs XReport with its short argument set to 1. The constant converts to short
        /// implicitly, so no cast is needed.
        /// </summary>
        public string RaportX()
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                XReport(1, error_str);
            }
            catch (Exception ex)
            {
                Log("X Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("RaportX Error: " + result);
                MessageBox.Show("Eroare raport X! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Opens the day with the local current time, formatted by vfu.sam4dateformat, and the
        /// fixed text S2S as opening_stock. The format string comes entirely from vfu, so changing
        /// it there changes the date text the library receives.
        /// </summary>
        public string OpenDay()
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                DayOpen(System.DateTime.Now.ToString(vfu.sam4dateformat), "S2S", error_str);
            }
            catch (Exception ex)
            {
                Log("OpenDay Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("OpenDay Error: " + result);
                MessageBox.Show("Eroare deschidere zi! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Closes the day. The native call takes only the error buffer, so nothing from vfu is
        /// involved.
        /// </summary>
        public string CloseDay()
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            try
            {
                DayClose(error_str);
            }
            catch (Exception ex)
            {
                Log("DayClose Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("CloseDay Error: " + result);
                MessageBox.Show("Eroare inchidere zi! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Opens the cash drawer by passing drawer 0 and print 1 to DrawerOpen, with the usual
        /// check and pause.
        /// </summary>
        public string OpenDrawer()
        {
            string result;
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);

            try
            {
                DrawerOpen(0, 1, error_str);
            }
            catch (Exception ex)
            {
                Log("OpenDrawer Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("OpenDrawer Error: " + result);
                MessageBox.Show("Eroare deschidere sertar! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Records a cash movement of valrul: CashIn when negatives is false and CashOut when it is
        /// true, each with payment id 0 and an empty note. The amount text is valrul.ToString() on
        /// both branches, so the branch does not change its sign. For example, valrul 50 with
        /// negatives true sends "50" to CashOut.
        /// </summary>
        public string PrintFondRulment(decimal valrul, bool negatives)
        {
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder internal_num = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder printed_num = new System.Text.StringBuilder(1024);
            string result;
            try
            {
                if (!negatives)
                {
                    CashIn(valrul.ToString(), 0, "", internal_num, printed_num, error_str);
                }
                else
                {
                    CashOut(valrul.ToString(), 0, "", internal_num, printed_num, error_str);
                }
            }
            catch (Exception ex)
            {
                Log("PrintFondRulment Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("PrintFondRulment Error: " + result);
                MessageBox.Show("Eroare FD! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Prints one free-text line through NotePrint after cutting it to its first 48 characters.
        /// The truncation runs before the try, so a null text2prn throws a NullReferenceException
        /// to the caller instead of being logged.
        /// </summary>
        public string TextLiber(string text2prn)
        {
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            if (text2prn.Length > 48)
            {
                text2prn = text2prn.Substring(0, 48);
            }
            string result;
            try
            {
                NotePrint(text2prn, error_str);
            }
            catch (Exception ex)
            {
                Log("OpenDrawer Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("TextLiber Error: " + result);
                MessageBox.Show("Eroare Tiparire nota! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Reads the current subtotal through GetSubtotal and returns it as a double. The error box
        /// is shown on failure, but parsing still runs afterwards and the parsed number is returned
        /// either way.
        /// </summary>
        public double GetTotalPlata()
        {
            double result = 0;
            System.Text.StringBuilder subtotal = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            string result_str;
            try
            {
                GetSubtotal(subtotal, error_str);
                string rspns = subtotal.ToString();
            }
            catch (Exception ex)
            {
                Log("OpenDrawer Error: " + ex.Message);
            }
            result_str = error_str.ToString();
            if (result_str != "Operatiune reusita.")
            {
                Log("Subtotal Error: " + result_str);
                MessageBox.Show("Eroare subtotal! " + result_str, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // double.TryParse uses the current culture, so "12.50" gives 12.5 under a culture with
            // a dot separator. Text that does not parse, including an empty buffer after a failure
            // or exception, yields 0.
            double.TryParse(subtotal.ToString(), out result);
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Ends item entry by sending total as text to CloseItems. The value is neither rounded nor
        /// formatted here beyond double.ToString, so a total of 7.5 reaches the library as "7.5"
        /// under a dot-separator culture.
        /// </summary>
        public string CloseBfProducts(double total)
        {
            System.Text.StringBuilder error_str = new System.Text.StringBuilder(1024);
            string result;
            try
            {
                CloseItems(total.ToString(), error_str);
            }
            catch (Exception ex)
            {
                Log("CloseBf Error: " + ex.Message);
            }
            result = error_str.ToString();
            if (result != "Operatiune reusita.")
            {
                Log("CloseBf Error: " + result);
                MessageBox.Show("Eroare inchidere bf! " + result, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Thread.Sleep(wait);
            return result;
        }

        /// <summary>
        /// Appends one timestamped line to a per-day file in the relative folder log, opening and
        /// closing the file on each call. Exceptions from the file write are not caught here. When
        /// Log fails inside a wrapper's catch block, that exception therefore propagates to the
        /// wrapper's caller.
        /// </summary>
        public void Log(string message)
        {
            // The file name joins year, month and day without zero padding, so month 3 appears as
            // 3 rather than 03. File.AppendText creates a missing file but not a missing folder;
            // the folder exists only because the constructor created it. Both paths resolve
            // against the current working directory.
            StreamWriter sw = File.AppendText("log/FPR_Sam4S_log_" + System.DateTime.Now.Year + "_" + System.DateTime.Now.Month + "_" + System.DateTime.Now.Day + ".log");
            // ToLongTimeString uses the current culture's long time pattern, so the shape of the
            // time prefix varies with regional settings.
            sw.WriteLine(System.DateTime.Now.ToLongTimeString() + "=> " + message);
            sw.Close();
            sw.Dispose();
        }
    }
}
