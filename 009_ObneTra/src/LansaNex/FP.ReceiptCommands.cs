using System;

namespace LansaNex
{
    /***
    Part of FP: the reads and receipt commands that fpr_activa uses.
     ***/
    public partial class FP
    {
        public VATratesRes ReadVATrates()
        {
            // Each Read method sends a command with no arguments and builds the typed result from
            // the returned tags with CreateRes. The result type has to match the command named.
            XTag[] res = Do("ReadVATrates");
            return CreateRes<VATratesRes>(res);
        }

        public VATNumRes ReadVATNum()
        {
            XTag[] res = Do("ReadVATNum");
            return CreateRes<VATNumRes>(res);
        }

        public DailyAmountsByVATRes ReadDailyAmountsByVAT()
        {
            XTag[] res = Do("ReadDailyAmountsByVAT");
            return CreateRes<DailyAmountsByVATRes>(res);
        }

        public DailyReceivedSalesAmountsRes ReadDailyReceivedSalesAmounts()
        {
            XTag[] res = Do("ReadDailyReceivedSalesAmounts");
            return CreateRes<DailyReceivedSalesAmountsRes>(res);
        }

        /// <summary>
        /// A positive amount is received on account, a negative one paid out.
        /// </summary>
        public void ReceivedOnAccount_PaidOut(decimal operNum, string operPass, decimal amount, string text)
        {
            // Arguments follow the command name as name, value pairs, in the same order as the
            // parameters.
            XTag[] res = Do("ReceivedOnAccount_PaidOut", "OperNum", operNum, "OperPass", operPass, "Amount", amount, "Text", text);
        }

        public void OpenSpecialDocumentReceipt(decimal operNum, string operPass, OptionCustomerReceiptPrintType optionCustomerReceiptPrintType,
            string customerTaxNum, string customerName, string headerLine1, string headerLine2, string headerLine3, string headerLine4, string customerAddress)
        {
            // The print type goes as the enum value itself. The four header lines and the address
            // follow in fixed order.
            XTag[] res = Do("OpenSpecialDocumentReceipt", "OperNum", operNum, "OperPass", operPass,
                "OptionCustomerReceiptPrintType", optionCustomerReceiptPrintType, "CustomerTaxNum", customerTaxNum, "CustomerName", customerName,
                "HeaderLine1", headerLine1, "HeaderLine2", headerLine2, "HeaderLine3", headerLine3, "HeaderLine4", headerLine4, "CustomerAddress", customerAddress);
        }

        public void DisplayTextLine1(string text)
        {
            XTag[] res = Do("DisplayTextLine1", "Text", text);
        }

        public void DisplayTextLine2(string text)
        {
            XTag[] res = Do("DisplayTextLine2", "Text", text);
        }

        public void CloseReceipt()
        {
            XTag[] res = Do("CloseReceipt");
        }

        public void CashDrawerOpen()
        {
            XTag[] res = Do("CashDrawerOpen");
        }
    }
}
