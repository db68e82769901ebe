using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Printing;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


namespace DormeTro {
    public partial class Casa : Form {
        /// <summary>
        /// Field order, the single-byte packing and every SizeConst must match the terminal's
        /// record byte for byte, so a reordered, resized or added field shifts every field after
        /// it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct request_info_t_ {
            /// <summary>
            /// Passed as one unsigned byte, so only values 0 to 255 fit.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte ucCommand;
            /*amount of the transaction, includes cashback amount if transaction type is SALE & ucCmdFlgs = 1
            format: decimal separator “.”*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szAmount;
            /*currency name: free text. Typical values “RON”, “EUR”, “USD”*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szCurrName;
            /*currency code: “946”, “978”, “840”*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szCurrCode;
            /*transaction date and time, received in transaction response
            used in reverse transaction request*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szTxIndex;
            /*additional receipt info: optional text displayed before standard receipt message
            The string can contain information about the operator : e.g.operator ID, or merchant info
            e.g. address, plant ID etc.*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szAdditionalRcpInfo;
            /*Obsolete. Do not use*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szReceiptNo;
            /*if sus_sale flag is set, POS must send final serial number for transaction*/
            [MarshalAs(UnmanagedType.U1)]
            public byte ucCmdFlgs;
            /*cashback amount: applicable only for SALE with ucCmdFlgs = 1*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szCashBackAmount;
            /*EC Transaction ID: unique value assigned by the POS application.
            Sent in ISO request at B4h field (0-3) when the synchronization is enabled*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string szUniqueTransId;
            /*Symphony discount feature: Merchant ID*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSymphMerchId;
            /*Symphony discount feature: Campaign ID*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSymphCampId;
            /*Symphony discount feature: voucher number obtained from symphony campaign member*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSymphVoucherCode;
            /*retail data: air way bill number*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string szAWB;
        }

        /// <summary>
        /// Same layout rules as the request record: sequential, packed to one byte, each string a
        /// fixed inline buffer, so field order and sizes must match the terminal's response
        /// exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct response_info_t_ {
            [MarshalAs(UnmanagedType.U1)]
            public byte ucCommand;
            /// <summary>
            /// Result code set by the terminal, one unsigned byte.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte ucRc;
            /// <summary>
            /// Fixed buffers hold SizeConst minus one characters plus a terminating null, so a
            /// 9-byte field yields at most 8 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szTid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szMid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string szPaymentDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szSwVersion;
            /// <summary>
            /// Four 256-byte text buffers (this one, host text, receipt text, voucher text) make up
            /// most of the record's size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szHwVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szApprovedAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szHostCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szHostText;
            /*obsolete. Do not use*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szReceiptNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szRrn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szAuthCode;
            /// <summary>
            /// At most 19 characters of card number fit before the terminating null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szPan;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string szCardHolder;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szTxCount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szBatchNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szTxTotalAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szPrinterStatus;
            /// <summary>
            /// Single bytes sit between string buffers with no padding because of Pack = 1.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte cTransType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string szAppLabel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string szAID;
            [MarshalAs(UnmanagedType.U1)]
            public byte ucTransFlags;
            /// <summary>
            /// Same 26-byte size as the request's unique transaction id, so a value sent in a
            /// request fits unchanged here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string szUniqueTransId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szCashBackLimitAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szOffSpendingAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string szBankName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string szMerchName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szBankTid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szBankMid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szBankRrn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szRCPText;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string szVoucherCode;
            /// <summary>
            /// Largest buffer in the record, at most 200 characters of title.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
            public string szVoucherTitle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string szVoucherQRCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szVoucherText;
        }
    }
}
