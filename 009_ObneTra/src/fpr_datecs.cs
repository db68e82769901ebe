/*
 * Drives a fiscal device through the DUDE object held in the shared VFUtils instance. Each
 * receipt, report, display or drawer operation becomes a named DUDE command: set its input
 * parameters, execute it, then read its output parameters. Callers run StartServer first, which
 * creates the DUDE object and syncs state. OpenConnection then picks RS232 or TCP/IP and opens the
 * link, and StopServer closes the link and releases the object through COM interop. The command
 * methods return "OK" or an error text, and a finally block copies the command's ErrorCode output
 * into the caller's ref string. Log appends to a daily file, and debug mode, taken from
 * vfu.log_all, adds device details.
 */
using System;
using System.IO;
using dude;

namespace ObneTra
{
    /// <summary>
    /// Each instance shares its DUDE object and server and LAN flags with any other user of the
    /// same VFUtils, so StopServer here sets vfu.myDude to null for all of them.
    /// </summary>
    public class fpr_datecs
    {
        /// <summary>
        /// Guard for ExecuteScript: true while a script runs, so a second call made before the
        /// first finishes returns without running anything; it is reset after the script or its
        /// logged exception.
        /// </summary>
        private bool inCommand = false;
        /// <summary>
        /// Backing value for language; SetComServerStarted and SetDevice_Connected load it from the
        /// DUDE object, and SetLanguage then maps it to English or Romanian.
        /// </summary>
        private dude.TDudeLanguage fLanguage;
        /// <summary>
        /// Connection flag kept in this object, unlike the server and LAN flags, which live in
        /// VFUtils; OpenConnection sets it to true after a successful open and StopServer clears
        /// it.
        /// </summary>
        private bool fDevice_Connected;

        /// <summary>
        /// Holds the last transport or open result from OpenConnection, whose finally block reads
        /// it to decide whether to log the DUDE error message. The command methods declare locals
        /// with the same name, so they never change this field.
        /// </summary>
        public int error_Code;

        /// <summary>
        /// Reading returns the stored language. Assigning stores SetLanguage's result, which
        /// depends only on the value stored before the assignment: the enum's zero value becomes
        /// English, any other becomes Romanian.
        /// </summary>
        public dude.TDudeLanguage language
        {
            get { return fLanguage; }
            set { fLanguage = SetLanguage(); }
        }

        /// <summary>
        /// Reads and writes the shared LAN flag in VFUtils; assigning stores SetLAN_Connected's
        /// result, which is the flag's current value.
        /// </summary>
        public bool lan_Connected
        {
            get { return vfu.dude_lan_Connected; }
            set { vfu.dude_lan_Connected = SetLAN_Connected(); }
        }

        /// <summary>
        /// Shared flag in VFUtils that OpenConnection checks first. Assigning stores
        /// SetComServerStarted's result, which also refreshes language, device and LAN state from
        /// the DUDE object when the flag is already true, so the DUDE object must exist then.
        /// </summary>
        public bool comServer_Started
        {
            get { return vfu.dude_comServer_Started; }
            set { vfu.dude_comServer_Started = SetComServerStarted(); }
        }

        /// <summary>
        /// Returns fDevice_Connected. Assigning only runs SetDevice_Connected for its logging and
        /// refresh; the flag itself does not change.
        /// </summary>
        public bool device_Connected
        {
            get { return fDevice_Connected; }
            set { SetDevice_Connected(); }
        }

        /// <summary>
        /// Shared state and helpers: the DUDE object (myDude), server and LAN flags, connection
        /// settings, operator credentials, number formatting, and the serial and firmware fields
        /// that ReadSerialNumber fills.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Set from vfu.log_all in the constructor; it gates the detailed device, traffic and
        /// status logging.
        /// </summary>
        private bool debugmode = false;
        /// <summary>
        /// Prefix for the log directory the constructor creates. It is still empty when the
        /// constructor runs, so the directory is "log" under the current working directory, which
        /// matches the relative path Log writes to.
        /// </summary>
        public string log_folder = "";

        public fpr_datecs(VFUtils vfu)
        {
            this.vfu = vfu;
            if (!Directory.Exists(this.log_folder + "log"))
            {
                Directory.CreateDirectory(this.log_folder + "log");
            }
            // Debug mode is fixed at construction; changing vfu.log_all later does not affect this
            // instance.
            if (vfu.log_all)
            {
                this.debugmode = true;
            }
        }

        /// <summary>
        /// Reads the fiscal memory number from the DUDE object and substitutes a fixed placeholder
        /// when it is null. It stores the number, plus firmware revision and date joined by a
        /// slash, in VFUtils and returns the number. On any exception, including a null DUDE
        /// object, it logs and returns the full exception text instead. It does not check
        /// connected_ToDevice first.
        /// </summary>
        public string ReadSerialNumber()
        {
            string sn = "NA";
            try
            {
                sn = vfu.myDude.device_Number_FMemory;
                if (sn == null)
                {
                    sn = "9999999999";
                }
                // The serial is stored before the firmware properties are read, so an exception
                // while reading them leaves the new serial beside the previous firmware text.
                vfu.BF_casa_sn = sn;
                vfu.BF_casa_firmware = vfu.myDude.device_Firmware_Revision + "/" + vfu.myDude.device_Firmware_Date;
                return sn;
            }
            catch (Exception exception1)
            {
                Log("ReadSerialNumber ERROR: " + exception1.Message);
                sn = exception1.ToString();
            }
            return sn;
        }

        /// <summary>
        /// Executes 060_receipt_Fiscal_Cancel with no inputs. The finally block sits inside the
        /// null check and runs on every path there, including the early returns. ErrorCode is
        /// therefore overwritten with the DUDE's ErrorCode output for this command even when the
        /// command was not executed.
        /// </summary>
        public string AnulareBonFiscal(ref string ErrorCode)
        {
            string result = "OK";
            // Preset so that paths which never reach the finally read-back, such as a missing DUDE
            // object, report -1.
            ErrorCode = "-1";

            if (vfu.myDude != null)
            {
                try
                {
                    if (!vfu.myDude.connected_ToDevice)
                    {
                        result = "Device not connected";
                        return result;
                    }

                    // execute_Command_ByName returns 0 on success; any other code is reported only
                    // as a fixed text here, and the command's ErrorCode output arrives through the
                    // finally block.
                    if (!(vfu.myDude.execute_Command_ByName("060_receipt_Fiscal_Cancel") == 0))
                    {
                        result = "CANCEL command error";
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    Log(exception.Message);
                    // The message alone is logged, but the full ToString text, stack trace
                    // included, becomes the result, so any result other than "OK" means failure.
                    result = exception.ToString();
                }
                finally
                {
                    vfu.myDude.get_OutputParam_ByName("060_receipt_Fiscal_Cancel", "ErrorCode", ref ErrorCode);
                }
            }
            else
            {
                result = "DUDE NOT STARTED";
            }

            return result;
        }

        /// <summary>
        /// Clears the display, then writes line1 to the upper line and line2 to the lower line, in
        /// that order. The first two results are discarded and ErrorCode is reset to -1 before each
        /// call. Both the returned text and the final ErrorCode therefore come from the lower-line
        /// write alone, and a failed clear does not stop the writes.
        /// </summary>
        public string ShowTextOnDisplay(string line1, string line2, ref string ErrorCode)
        {
            ErrorCode = "-1";
            ClearDisplay(ref ErrorCode);
            ErrorCode = "-1";
            DisplayLine(line1, 1, ref ErrorCode);
            ErrorCode = "-1";
            return DisplayLine(line2, 2, ref ErrorCode);
        }

        /// <summary>
        /// Executes 033_display_Clear with no inputs; ErrorCode is read back in the finally block
        /// on every path inside the null check, including the early returns.
        /// </summary>
        public string ClearDisplay(ref string ErrorCode)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude != null)
            {
                try
                {
                    if (!vfu.myDude.connected_ToDevice)
                    {
                        result = "Device not connected";
                        return result;
                    }

                    if (!(vfu.myDude.execute_Command_ByName("033_display_Clear") == 0))
                    {
                        result = "CLEAR command error";
                        return result;
                    }

                    return result;
                }
                catch (Exception exception)
                {
                    Log(exception.Message);
                    result = exception.ToString();
                }
                finally
                {
                    vfu.myDude.get_OutputParam_ByName("033_display_Clear", "ErrorCode", ref ErrorCode);
                }
            }
            else
            {
                result = "DUDE NOT STARTED";
            }

            return result;
        }

        public string DisplayLine(string text2show, byte line, ref string ErrorCode)
        {
            if (text2show.Length > 20)
            {
                text2show = text2show.Substring(0, 20);
            }

            string result = "OK";
            string commandName = "047_display_UpperLine";
            if (line == 2)
            {
                commandName = "035_display_LowerLine";
            }

            ErrorCode = "-1";

            if (vfu.myDude != null)
            {
                try
                {
                    if (!vfu.myDude.connected_ToDevice)
                    {
                        result = "Device not connected";
                        return result;
                    }

                    if (!(vfu.myDude.set_InputParam_ByName(commandName, "Text", text2show) == 0))
                    {
                        result = "DisplayLine parameter error";
                        return result;
                    }

                    if (!(vfu.myDude.execute_Command_ByName(commandName) == 0))
                    {
                        result = "DISPLAY command error";
                        return result;
                    }

                    return result;
                }
                catch (Exception exception)
                {
                    Log(exception.Message);
                    result = exception.ToString();
                }
                finally
                {
                    vfu.myDude.get_OutputParam_ByName(commandName, "ErrorCode", ref ErrorCode);
                }
            }
            else
            {
                result = "DUDE NOT STARTED";
            }

            return result;
        }

        /// <summary>
        /// Requests daily payment totals with ReportType 0 and copies outputs Pay0, Pay1, Pay2 and
        /// Pay3, in that order, into z_cash, z_card, z_cec and z_tichet.
        /// </summary>
        public string GetDailySells(ref string ErrorCode, ref string z_cash, ref string z_card, ref string z_cec, ref string z_tichet)
        {
            string result = "OK";
            ErrorCode = "-1";

            // Checked before the try, so with no DUDE object the finally block is skipped and
            // ErrorCode stays -1; inside the try, every early return still reaches the finally
            // read-back.
            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("110_info_Get_Daily_Payments", "ReportType", "0") == 0))
                {
                    result = "GetDailySells parameter error";
                    return result;
                }

                if (!(vfu.myDude.execute_Command_ByName("110_info_Get_Daily_Payments") == 0))
                {
                    result = "GetDailySells command error";
                    return result;
                }

                // The four outputs are read only after a zero execute result; on any earlier
                // failure they keep the values the caller passed in.
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_Payments", "Pay0", ref z_cash);
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_Payments", "Pay1", ref z_card);
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_Payments", "Pay2", ref z_cec);
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_Payments", "Pay3", ref z_tichet);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_Payments", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Same flow as GetDailySells, but with ReportType 3 on
        /// 110_info_Get_Daily_NumAndSumsOfDiscounts, returning the outputs sDis and qDis.
        /// </summary>
        public string GetDailyDiscounts(ref string ErrorCode, ref string sDis, ref string qDis)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("110_info_Get_Daily_NumAndSumsOfDiscounts", "ReportType", "3") == 0))
                {
                    result = "GetDailyDiscounts parameter error";
                    return result;
                }

                if (!(vfu.myDude.execute_Command_ByName("110_info_Get_Daily_NumAndSumsOfDiscounts") == 0))
                {
                    result = "GetDailyDiscounts command error";
                    return result;
                }

                // Like the payment totals, these are written only when the command returned 0.
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_NumAndSumsOfDiscounts", "sDis", ref sDis);
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_NumAndSumsOfDiscounts", "qDis", ref qDis);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("110_info_Get_Daily_NumAndSumsOfDiscounts", "ErrorCode", ref ErrorCode);
            }
            return result;
        }

        /// <summary>
        /// Runs 069_report_Daily_Closure with ReportType Z. It copies nRep, the six totals TotA to
        /// TotF, TotEXEPTAT, TotSInv and VatSInv into the ten ref strings in that order.
        /// </summary>
        public string RaportZ(ref string ErrorCode, ref string nRep, ref string TotA, ref string TotB, ref string TotC, ref string TotD, ref string TotE, ref string TotF, ref string TotEXEPTAT, ref string TotSInv, ref string VatSInv)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("069_report_Daily_Closure", "ReportType", "Z") == 0))
                {
                    result = "Z parameter error";
                    return result;
                }

                if (!(vfu.myDude.execute_Command_ByName("069_report_Daily_Closure") == 0))
                {
                    result = "Z command error";
                    return result;
                }

                // Outputs are read only after a zero execute result; a failed run or an exception
                // leaves all ten ref strings as the caller passed them.
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "nRep", ref nRep);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotA", ref TotA);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotB", ref TotB);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotC", ref TotC);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotD", ref TotD);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotE", ref TotE);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotF", ref TotF);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotEXEPTAT", ref TotEXEPTAT);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotSInv", ref TotSInv);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "VatSInv", ref VatSInv);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Same command, flow and outputs as RaportZ; only the ReportType input (X instead of Z)
        /// and the error texts differ.
        /// </summary>
        public string RaportX(ref string ErrorCode, ref string nRep, ref string TotA, ref string TotB, ref string TotC, ref string TotD, ref string TotE, ref string TotF, ref string TotEXEPTAT, ref string TotSInv, ref string VatSInv)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("069_report_Daily_Closure", "ReportType", "X") == 0))
                {
                    result = "X parameter error";
                    return result;
                }

                if (!(vfu.myDude.execute_Command_ByName("069_report_Daily_Closure") == 0))
                {
                    result = "X command error";
                    return result;
                }

                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "nRep", ref nRep);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotA", ref TotA);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotB", ref TotB);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotC", ref TotC);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotD", ref TotD);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotE", ref TotE);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotF", ref TotF);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotEXEPTAT", ref TotEXEPTAT);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "TotSInv", ref TotSInv);
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "VatSInv", ref VatSInv);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("069_report_Daily_Closure", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Runs 070_receipt_CashIn_CashOut. negatives selects OperationType 1, otherwise 0, and
        /// Amount goes through vfu.ZeroFormatNumber with 2 as its second argument, like the other
        /// money values here. On success CashSum, CashIn and CashOut are read back.
        /// </summary>
        public string PrintFondRulment(decimal Amount, bool negatives, ref string ErrorCode, ref string CashSum, ref string CashIn, ref string CashOut)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                string operationType = "0";
                if (negatives)
                {
                    operationType = "1";
                }

                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("070_receipt_CashIn_CashOut", "OperationType", operationType) == 0))
                {
                    result = "FD OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("070_receipt_CashIn_CashOut", "Amount", vfu.ZeroFormatNumber(Amount.ToString(), 2)) == 0))
                {
                    result = "FD Amount command error";
                    return result;
                }

                // This local hides the public error_Code field, so the code appears only in the
                // returned text; a code of 5, for example, gives "FD command error 5".
                int error_Code = vfu.myDude.execute_Command_ByName("070_receipt_CashIn_CashOut");
                if (error_Code != 0)
                {
                    result = "FD command error " + error_Code;
                    return result;
                }

                vfu.myDude.get_OutputParam_ByName("070_receipt_CashIn_CashOut", "CashSum", ref CashSum);
                vfu.myDude.get_OutputParam_ByName("070_receipt_CashIn_CashOut", "CashIn", ref CashIn);
                vfu.myDude.get_OutputParam_ByName("070_receipt_CashIn_CashOut", "CashOut", ref CashOut);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("070_receipt_CashIn_CashOut", "ErrorCode", ref ErrorCode);
            }
            return result;
        }

        public string BonFiscalOpen(string TillNumber, string ClientTAXN, ref string ErrorCode, ref string SlipNumber, ref string nZReport, ref string nFMnumber)
        {
            string result = "OK";
            string commandName = "048_receipt_Fiscal_Open";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            // The command name is chosen before the try so that the finally block reads ErrorCode
            // from the same command that was configured and executed.
            if (ClientTAXN != "")
            {
                commandName = "048_receipt_FiscalInvoice_Open";
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                // BF_casa_user is converted with ToString and BF_casa_pass is passed as is; both
                // come from the shared settings, not from the caller.
                if (!(vfu.myDude.set_InputParam_ByName(commandName, "OpCode", vfu.BF_casa_user.ToString()) == 0))
                {
                    result = "BFO1 OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName(commandName, "OpPwd", vfu.BF_casa_pass) == 0))
                {
                    result = "BFO1 OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName(commandName, "TillNumber", TillNumber) == 0))
                {
                    result = "BFO2 OperationType command error";
                    return result;
                }

                if (ClientTAXN != "")
                {
                    if (!(vfu.myDude.set_InputParam_ByName(commandName, "Invoice", "I") == 0))
                    {
                        result = "BFO3 OperationType command error";
                        return result;
                    }

                    if (!(vfu.myDude.set_InputParam_ByName(commandName, "ClientTAXN", ClientTAXN) == 0))
                    {
                        result = "BFO4 OperationType command error";
                        return result;
                    }
                }

                int error_Code = vfu.myDude.execute_Command_ByName(commandName);
                if (error_Code != 0)
                {
                    result = "BFO command error " + error_Code;
                    return result;
                }

                // The three receipt counters are read only after a zero execute result; otherwise
                // the caller's strings stay unchanged.
                vfu.myDude.get_OutputParam_ByName(commandName, "SlipNumber", ref SlipNumber);
                vfu.myDude.get_OutputParam_ByName(commandName, "nZReport", ref nZReport);
                vfu.myDude.get_OutputParam_ByName(commandName, "nFMnumber", ref nFMnumber);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName(commandName, "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Executes 056_receipt_Fiscal_Close without inputs and reads back the same three counters
        /// as BonFiscalOpen. This class keeps no receipt state, so the order of BonFiscalOpen,
        /// SellProduct, GetSubTotal, Pay and this call is up to the caller.
        /// </summary>
        public string BonFiscalClose(ref string ErrorCode, ref string SlipNumber, ref string nZReport, ref string nFMnumber)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("056_receipt_Fiscal_Close");
                if (error_Code != 0)
                {
                    result = "BFC command error " + error_Code;
                    return result;
                }

                vfu.myDude.get_OutputParam_ByName("056_receipt_Fiscal_Close", "SlipNumber", ref SlipNumber);
                vfu.myDude.get_OutputParam_ByName("056_receipt_Fiscal_Close", "nZReport", ref nZReport);
                vfu.myDude.get_OutputParam_ByName("056_receipt_Fiscal_Close", "nFMnumber", ref nFMnumber);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("056_receipt_Fiscal_Close", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Registers one sale line on 049_receipt_Fiscal_Sale. The name is filtered by
        /// vfu.LeaveJustText and cut to 70 characters. If nothing remains, the method returns "OK"
        /// without contacting the device and before ErrorCode is preset, so ErrorCode keeps the
        /// caller's value.
        /// </summary>
        public string SellProduct(string Denumire, int tvaid, decimal Brut, decimal Cant, decimal Discount_Proc, int Department, string MeasureUnit, ref string ErrorCode, ref string SlipNumber, ref string nZReport, ref string nFMnumber)
        {
            string result = "OK";
            Denumire = vfu.LeaveJustText(Denumire);
            if (Denumire.Length > 70)
            {
                Denumire = Denumire.Substring(0, 70);
            }
            if (Denumire.Length <= 0)
            {
                return result;
            }

            ErrorCode = "-1";
            // A negative quantity is made positive and the price's sign flipped, so the sign ends
            // up on the price: Cant -2 with Brut 10 becomes quantity 2 at price -10, and Cant -2
            // with Brut -10 becomes quantity 2 at price 10.
            if (Cant < 0m)
            {
                Cant = -Cant;
                Brut = -Brut;
            }

            string discountType = "";
            string discountValue = "";

            // Any non-zero Discount_Proc selects Discount_Type 2 with the formatted value; zero
            // leaves both inputs as empty strings, which are still sent below.
            if (Discount_Proc != 0m)
            {
                discountType = "2";
                discountValue = vfu.ZeroFormatNumber(Discount_Proc.ToString(), 2);
            }
            // Minus signs are removed from the formatted value, so a negative and a positive
            // Discount_Proc of the same size send the same Discount_Value, with Discount_Type 2 in
            // both cases.
            discountValue = discountValue.Replace("-", "");

            // Name, quantity and discount are prepared before this check, so with no DUDE object
            // those steps still run but nothing is sent and ErrorCode stays -1.
            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "PluName", Denumire) == 0))
                {
                    result = "S-PLU OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "TaxCd", tvaid.ToString()) == 0))
                {
                    result = "S-Tax OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "Price", vfu.ZeroFormatNumber(Brut.ToString(), 2)) == 0))
                {
                    result = "S-Price OperationType command error";
                    return result;
                }

                // Quantity is formatted with 3 as the second argument, while price and discount
                // use 2.
                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "Quantity", vfu.ZeroFormatNumber(Cant.ToString(), 3)) == 0))
                {
                    result = "S-Quant OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "Discount_Type", discountType) == 0))
                {
                    result = "S-Disc.Type OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "Discount_Value", discountValue) == 0))
                {
                    result = "S-Disc.Val OperationType command error";
                    return result;
                }

                // Department and tax code are sent as the decimal text of the given ints; this
                // class does not check their range.
                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "Department", Department.ToString()) == 0))
                {
                    result = "S-Dep OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("049_receipt_Fiscal_Sale", "MeasureUnit", MeasureUnit) == 0))
                {
                    result = "S-UM OperationType command error";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("049_receipt_Fiscal_Sale");
                if (error_Code != 0)
                {
                    result = "BFO command error " + error_Code;
                    return result;
                }

                // The counters are copied only after the sale command returns 0.
                vfu.myDude.get_OutputParam_ByName("049_receipt_Fiscal_Sale", "SlipNumber", ref SlipNumber);
                vfu.myDude.get_OutputParam_ByName("049_receipt_Fiscal_Sale", "nZReport", ref nZReport);
                vfu.myDude.get_OutputParam_ByName("049_receipt_Fiscal_Sale", "nFMnumber", ref nFMnumber);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("049_receipt_Fiscal_Sale", "ErrorCode", ref ErrorCode);
            }
            return result;
        }

        /// <summary>
        /// Sends TextData and the five style strings unchanged to 054_receipt_Print_Fiscal_Text,
        /// which decides which values it accepts. Only ErrorCode is read back.
        /// </summary>
        public string FreeText(string TextData, string cBold, string cItalic, string cDoubleH, string cUnderline, string cAlignment, ref string ErrorCode)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("054_receipt_Print_Fiscal_Text", "TextData", TextData) == 0))
                {
                    result = "T-TextData OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("054_receipt_Print_Fiscal_Text", "cBold", cBold) == 0))
                {
                    result = "T-Bold OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("054_receipt_Print_Fiscal_Text", "cItalic", cItalic) == 0))
                {
                    result = "T-Italic OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("054_receipt_Print_Fiscal_Text", "cDoubleH", cDoubleH) == 0))
                {
                    result = "T-DoubleH OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("054_receipt_Print_Fiscal_Text", "cUnderline", cUnderline) == 0))
                {
                    result = "T-Underline OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("054_receipt_Print_Fiscal_Text", "cAlignment", cAlignment) == 0))
                {
                    result = "T-Align OperationType command error";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("054_receipt_Print_Fiscal_Text");
                if (error_Code != 0)
                {
                    result = "TEXT command error " + error_Code;
                    return result;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("054_receipt_Print_Fiscal_Text", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Looks up one tax rate: tvaId is sent as the Index input of 255_info_Get_valVat.
        /// </summary>
        public string GetTvaValue(int tvaId, ref string ErrorCode, ref string output_Value)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("255_info_Get_valVat", "Index", tvaId.ToString()) == 0))
                {
                    result = "P-mode OperationType command error";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("255_info_Get_valVat");
                if (error_Code != 0)
                {
                    result = "TVA command error " + error_Code;
                    return result;
                }

                // output_Value is written only when the command returned 0; otherwise it keeps the
                // caller's value.
                vfu.myDude.get_OutputParam_ByName("255_info_Get_valVat", "output_Value", ref output_Value);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("255_info_Get_valVat", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Sends 053_receipt_Fiscal_Total with PaidMode as given and suma formatted with 2. On
        /// success Status and Amount are read back as text, and the caller interprets them.
        /// </summary>
        public string Pay(string PaidMode, decimal suma, ref string ErrorCode, ref string Status, ref string Amount)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("053_receipt_Fiscal_Total", "PaidMode", PaidMode) == 0))
                {
                    result = "Pl - mode OperationType command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("053_receipt_Fiscal_Total", "input_Amount", vfu.ZeroFormatNumber(suma.ToString(), 2)) == 0))
                {
                    result = "Pl - suma command error";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("053_receipt_Fiscal_Total");
                if (error_Code != 0)
                {
                    result = "PAY command error " + error_Code;
                    return result;
                }

                vfu.myDude.get_OutputParam_ByName("053_receipt_Fiscal_Total", "Status", ref Status);
                vfu.myDude.get_OutputParam_ByName("053_receipt_Fiscal_Total", "Amount", ref Amount);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("053_receipt_Fiscal_Total", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Runs 051_receipt_Fiscal_Subtotal with Print 0 and Display 1, plus discount_type as text
        /// and the formatted discount value, then reads back SlipNumber and Subtotal.
        /// </summary>
        public string GetSubTotal(int discount_type, decimal discount_value, ref string ErrorCode, ref string SlipNumber, ref string SubTotal)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            // Type 0 forces the value to 0 before formatting, so type 0 with value 7.5 sends 0;
            // any other type sends the value as given, negatives included.
            if (discount_type == 0)
            {
                discount_value = 0m;
            }

            string inputValue = vfu.ZeroFormatNumber(discount_value.ToString(), 2);

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("051_receipt_Fiscal_Subtotal", "Print", "0") == 0))
                {
                    result = "ST - Print command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("051_receipt_Fiscal_Subtotal", "Display", "1") == 0))
                {
                    result = "ST - Display command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("051_receipt_Fiscal_Subtotal", "DiscountType", discount_type.ToString()) == 0))
                {
                    result = "ST - Disc.Type command error";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("051_receipt_Fiscal_Subtotal", "DiscountValue", inputValue) == 0))
                {
                    result = "ST -  Disc.Value command error";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("051_receipt_Fiscal_Subtotal");
                if (error_Code != 0)
                {
                    result = "SUBTOTAL command error " + error_Code;
                    return result;
                }

                // The output named "Subtotal" is copied into SubTotal; both outputs are read only
                // after a zero execute result.
                vfu.myDude.get_OutputParam_ByName("051_receipt_Fiscal_Subtotal", "SlipNumber", ref SlipNumber);
                vfu.myDude.get_OutputParam_ByName("051_receipt_Fiscal_Subtotal", "Subtotal", ref SubTotal);
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("051_receipt_Fiscal_Subtotal", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Runs 106_receipt_Drawer_KickOut with a fixed mSec input of 350; only the ErrorCode
        /// output is read back.
        /// </summary>
        public string DeschideSertar(ref string ErrorCode)
        {
            string result = "OK";
            ErrorCode = "-1";

            if (vfu.myDude == null)
            {
                result = "DUDE NOT STARTED";
                return result;
            }

            try
            {
                if (!vfu.myDude.connected_ToDevice)
                {
                    result = "Device not connected";
                    return result;
                }

                if (!(vfu.myDude.set_InputParam_ByName("106_receipt_Drawer_KickOut", "mSec", "350") == 0))
                {
                    result = "FD mSec command error";
                    return result;
                }

                int error_Code = vfu.myDude.execute_Command_ByName("106_receipt_Drawer_KickOut");
                if (error_Code != 0)
                {
                    result = "Sertar command error " + error_Code;
                    return result;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                result = exception.ToString();
            }
            finally
            {
                vfu.myDude.get_OutputParam_ByName("106_receipt_Drawer_KickOut", "ErrorCode", ref ErrorCode);
            }

            return result;
        }

        /// <summary>
        /// Stops the COM server. State flags are always cleared, since stop_COMServer releases the
        /// object in its finally block; a non-zero code is reported in the result.
        /// </summary>
        /// <summary>
        /// Starts the COM server (creates the DUDE object when none is set) and marks it started.
        /// </summary>
        public string StartServer()
        {
            string result = "OK";
            try
            {
                // A DUDE object is created only when none exists, so a repeated call reuses the
                // current one.
                if (vfu.myDude == null)
                {
                    vfu.myDude = new dude.CFD_DUDE();
                }
                // The flag is set before SetComServerStarted because that method does nothing
                // unless the flag is true; with it true, it loads transport, language and
                // connection state from the DUDE object. No link is opened here; OpenConnection
                // does that.
                vfu.dude_comServer_Started = true;
                SetComServerStarted();
                if (debugmode)
                {
                    Log("Server started.");
                }
            }
            catch (Exception exception1)
            {
                Log("StartServer ERROR: " + exception1.Message);
                result = exception1.ToString();
            }
            return result;
        }

        public string StopServer()
        {
            string result = "OK";
            try
            {
                int stopCode = stop_COMServer();
                // Both flags are cleared before the two Set calls below. With them false,
                // SetDevice_Connected and SetComServerStarted take their false branches and never
                // touch vfu.myDude, which is null by now.
                fDevice_Connected = false;
                vfu.dude_comServer_Started = false;
                if (stopCode == 0)
                {
                    SetDevice_Connected();
                    SetComServerStarted();
                    if (debugmode)
                    {
                        Log("Server stopped.");
                    }

                }
                else
                {
                    // stopCode is -1 when stop_COMServer caught an exception, for example from a
                    // null vfu.myDude; otherwise it is the close_Connection result.
                    result = "Server stop error " + stopCode;
                }
                return result;
            }
            catch (Exception exception1)
            {
                Log("StopServer ERROR: " + exception1.Message);
                result = exception1.ToString();
            }
            return result;
        }

        public string OpenConnection()
        {
            // Uses the connection settings stored in VFUtils; port and baud rate are cast to int
            // for the full overload.
            return OpenConnection(vfu.BF_casa_comm, (int)vfu.BF_casa_port, (int)vfu.BF_casa_bps, vfu.BF_casa_ipport, vfu.BF_casa_ip);
        }

        public string OpenConnection(string ConnectionMode, int ComPort, int BaudRate, int LanPort, string IpAdress)
        {
            string result = "OK";

            // comServer_Started reads the shared flag, so StartServer must have run; the lines
            // after this assume vfu.myDude is set whenever that flag is true.
            if (!comServer_Started)
            {
                result = "COM Server not started";
                return result;
            }

            // An open link is closed before reconfiguring. This step sits outside the try, so an
            // exception from it reaches the caller, and a failed close ends the call before the
            // transport is touched.
            if (vfu.myDude.connected_ToDevice && !(vfu.myDude.close_Connection() == 0))
            {
                if (debugmode)
                {
                    Log("Connected.Msg:" + vfu.myDude.lastError_Message);
                }
                result = "Server close connection";
                return result;
            }

            try
            {
                // The mode must equal RS232 or TCPIP exactly, case included; any other text skips
                // transport setup and opens with whatever transport the DUDE object already has.
                if (ConnectionMode == "RS232")
                {
                    error_Code = vfu.myDude.set_TransportType(dude.TTransportProtocol.ctc_RS232);
                    if (error_Code != 0)
                    {
                        result = "Set Transporttype error";
                        return result;
                    }

                    // ComPort and BaudRate go to the DUDE object as given; this class does not
                    // check them.
                    error_Code = vfu.myDude.set_RS232(ComPort, BaudRate);
                    if (error_Code != 0)
                    {
                        result = "Set baud error";
                        return result;
                    }
                }
                else if (ConnectionMode == "TCPIP")
                {
                    error_Code = vfu.myDude.set_TransportType(dude.TTransportProtocol.ctc_TCPIP);
                    if (error_Code != 0)
                    {
                        result = "Set tcp transporttype error";
                        return result;
                    }

                    // LanPort is narrowed to ushort; in an unchecked context a value above 65535
                    // wraps, so 70000 becomes 4464.
                    error_Code = vfu.myDude.set_TCPIP(IpAdress, (ushort)LanPort);
                    if (error_Code != 0)
                    {
                        result = "lan port error";
                        return result;
                    }
                }
                // Each step's result is stored in the public error_Code field, so after an early
                // return the field holds the code of the step that failed.
                error_Code = vfu.myDude.open_Connection();
                if (error_Code != 0)
                {
                    result = "ERR." + error_Code;
                    return result;
                }

                // The flag is set directly on success; SetDevice_Connected then logs device
                // details in debug mode and returns, leaving the flag true.
                fDevice_Connected = true;
                SetDevice_Connected();

                if (!device_Connected)
                {
                    result = "device not connected";
                    return result;
                }
            }
            catch (Exception exception1)
            {
                Log("OpenConnection Operation failed: " + exception1.Message);
                result = exception1.ToString();
            }
            finally
            {
                // In debug mode the DUDE's last error message is logged whenever the field is
                // non-zero. The field can still carry an earlier call's value when an exception
                // came before this call assigned it.
                if (error_Code != 0)
                {
                    if (debugmode)
                    {
                        Log("Connected.Msg:" + vfu.myDude.lastError_Message);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Closes only when a link is open. A failed close is logged in debug mode and otherwise
        /// ignored, and no flags change. vfu.myDude must be set.
        /// </summary>
        public void CloseConnection()
        {
            if (vfu.myDude.connected_ToDevice && !(vfu.myDude.close_Connection() == 0))
            {
                if (debugmode)
                {
                    Log("Disconnect:Msg:" + vfu.myDude.lastError_Message);
                }
            }
        }

        /// <summary>
        /// Runs cmd_Script as a DS script through execute_Script_V1; exceptions are logged together
        /// with the script text and are not rethrown.
        /// </summary>
        private void ExecuteScript(string cmd_Script)
        {
            if (inCommand)
            {
                return;
            }

            inCommand = true;
            try
            {
                vfu.myDude.execute_Script_V1(dude.TScriptType.DS, cmd_Script);
            }
            catch (Exception exception1)
            {
                Log("Script Error: (" + cmd_Script + ") " + exception1.Message);
            }
            inCommand = false;
        }

        /// <summary>
        /// Opens the day's file, appends one line prefixed with the local long time, and closes it
        /// on every call. The name ends with year, month and day joined by underscores without zero
        /// padding, so month 3 and day 7 give "_3_7.log". The path is relative, under the log
        /// directory the constructor creates.
        /// </summary>
        public void Log(string message)
        {
            StreamWriter sw = File.AppendText("log/FPR_Datecs_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            sw.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// In debug mode with the server started, logs all 64 status bits, bytes 0 to 7 by bits 0
        /// to 7, one line each in the form "STATE: byte-bit =&gt; True" or "False".
        /// </summary>
        private void get_StatusState()
        {
            byte b1;
            byte b2;
            string label = "";
            if (this.debugmode)
            {
                if (!this.comServer_Started)
                {
                    return;
                }
                for (b1 = 0; b1 <= 7; b1++)
                {
                    for (b2 = 0; b2 <= 7; b2++)
                    {
                        bool state = this.vfu.myDude.get_SBit_State(b1, b2);
                        label = "STATE: " + b1.ToString() + "-" + b2.ToString();
                        this.Log(label + " => " + state.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same 8 by 8 walk, only in debug mode with the server started, logging each bit's
        /// description; get_SBit_ErrorChecking is also called for every bit.
        /// </summary>
        private void get_StatusDescriptions()
        {
            if (!this.debugmode)
            {
                return;
            }
            if (!this.comServer_Started)
            {
                return;
            }
            for (byte i = 0; i <= 7; i++)
            {
                for (byte j = 0; j <= 7; j++)
                {
                    string description = this.vfu.myDude.get_SBit_Description(i, j);
                    this.vfu.myDude.get_SBit_ErrorChecking(i, j);
                    this.Log(string.Concat("StatusDescription[", i, ",", j, "] => ", description));
                }
            }
        }

        /// <summary>
        /// Maps fLanguage to one of two values and returns it: the enum's zero value becomes
        /// English and anything else becomes Romanian. The Set methods call it right after loading
        /// fLanguage from the DUDE object.
        /// </summary>
        private dude.TDudeLanguage SetLanguage()
        {
            if (this.fLanguage == 0)
            {
                this.fLanguage = dude.TDudeLanguage.English;
                return dude.TDudeLanguage.English;
            }
            this.fLanguage = dude.TDudeLanguage.Romanian;
            return dude.TDudeLanguage.Romanian;
        }

        /// <summary>
        /// Returns the shared LAN flag as it stands and changes nothing, so callers that invoke it
        /// after loading the flag only get that value back.
        /// </summary>
        private bool SetLAN_Connected()
        {
            if (this.vfu.dude_lan_Connected)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// When the shared server flag is true, it logs the transport settings in debug mode and
        /// copies language, device connection and LAN connection from the DUDE object into this
        /// object and VFUtils, then returns true. vfu.myDude must be non-null whenever that flag is
        /// true. With the flag false, it reads nothing and returns false.
        /// </summary>
        private bool SetComServerStarted()
        {
            if (this.vfu.dude_comServer_Started)
            {
                string protocol = "?";
                // Transport values other than RS232 and TCP/IP are logged as "?".
                switch (this.vfu.myDude.protocol_TransportType)
                {
                    case dude.TTransportProtocol.ctc_RS232:
                        protocol = "RS232";
                        break;
                    case dude.TTransportProtocol.ctc_TCPIP:
                        protocol = "TCPIP";
                        break;
                }
                if (debugmode)
                {
                    Log("COMUNICATION PROTOCOL: " + protocol + " ComPort: " + this.vfu.myDude.rs232_ComPort.ToString() + " BaudRate:" + this.vfu.myDude.rs232_BaudRate.ToString() + " TcpIpPort:" + this.vfu.myDude.tcpip_Port.ToString() + " TcpIpAdress:" + this.vfu.myDude.tcpip_Address);
                }
                fLanguage = vfu.myDude.language;
                SetLanguage();
                // SetDevice_Connected, called next, logs device details when connected and
                // otherwise reloads language and LAN state a second time.
                fDevice_Connected = this.vfu.myDude.connected_ToDevice;
                SetDevice_Connected();
                this.vfu.dude_lan_Connected = this.vfu.myDude.connected_ToLAN;
                SetLAN_Connected();
                get_ActiveEvents();
                return true;
            }

            return false;
        }

        /// <summary>
        /// With fDevice_Connected true, it logs device type, model, serial, firmware, code page,
        /// distributor and tracking settings in debug mode, then returns true. Otherwise, if the
        /// server flag is set and a DUDE object exists, it reloads the language and LAN flag and
        /// returns false. It never changes fDevice_Connected itself.
        /// </summary>
        private bool SetDevice_Connected()
        {
            if (this.fDevice_Connected)
            {
                if (debugmode)
                {
                    switch (this.vfu.myDude.device_Type)
                    {
                        case dude.TDeviceType.dt_FiscalPrinter:
                            this.Log("Connected in Fiscal printer mode");
                            break;
                        case dude.TDeviceType.dt_ECR:
                            this.Log("Connected in Cash Register mode");
                            break;
                    }
                    this.Log("Model: " + this.vfu.myDude.device_Model_Name);
                    this.Log("Serial: " + this.vfu.myDude.device_Number_Serial);
                    this.Log("FirmwareRevision: " + this.vfu.myDude.device_Firmware_Revision);
                    this.Log("FirmwareDate:" + this.vfu.myDude.device_Firmware_Date);
                    this.Log("FirmwareCheckSum:" + this.vfu.myDude.device_Firmware_CheckSum);
                    this.Log("AnswerCodePage:" + this.vfu.myDude.codePage.ToString());
                    this.Log("AnswerDistributor:" + this.vfu.myDude.device_Distributor);
                    this.Log("TrackingMode:" + this.vfu.myDude.trackingMode.ToString());
                    this.Log("TrackingModePath" + this.vfu.myDude.trackingMode_Path);
                    this.Log("TrackingModeFileName:" + this.vfu.myDude.trackingMode_FileName);
                    this.Log("TrackingModeRowLimit:" + this.vfu.myDude.trackingMode_RowLimit.ToString());

                }
                get_ActiveEvents();
                return true;
            }
            else if (this.vfu.dude_comServer_Started && this.vfu.myDude != null)
            {
                if (this.debugmode)
                {
                    this.Log("Not connected.");
                }
                this.fLanguage = this.vfu.myDude.language;
                this.SetLanguage();
                this.vfu.dude_lan_Connected = this.vfu.myDude.connected_ToLAN;
                this.SetLAN_Connected();
            }
            return false;
        }

        private void get_ActiveEvents()
        {
        }

        void Serv_OnError(int error_Code, ref string error_Message)
        {
            // Logs every reported error with its code, even outside debug mode, using an empty
            // message when none is given.
            string message = error_Message != null ? error_Message : "";
            Log("ERROR ErrCode[" + error_Code.ToString() + "]: " + message);
        }

        void Serv_OnBeforeScriptExecute()
        {
        }

        void Serv_OnScriptRowExecute(int row_Index, int error_Code, ref string input_Value, ref string output_Value)
        {
            string output = output_Value != null ? output_Value : "";
            // Only rows with a non-zero error_Code are logged, with the row index and that row's
            // output text; null output logs as empty.
            if (error_Code != 0)
            {
                Log("Line[" + row_Index.ToString() + "] ErrCode[" + error_Code.ToString() + "]: " + output);
            }
        }

        void Serv_OnFirstProgress_Complete()
        {
        }

        void Serv_OnFirstProgress_Loop(int value_Position)
        {
        }

        void Serv_OnFirstProgress_Init(int value_Minimum, int value_Maximum, int value_Position)
        {
        }

        void Serv_OnSecondProgress_Loop(int value_Position)
        {
        }

        void Serv_OnSecondProgress_Init(int value_Minimum, int value_Maximum, int value_Position)
        {
        }

        void Serv_OnSecondProgress_Complete()
        {
        }

        void Serv_OnAfterScriptExecute()
        {
        }

        /// <summary>
        /// Logs device answers in debug mode.
        /// </summary>
        void Serv_OnReceiveAnswer(ref string Command, ref string DateAndTime, ref string repeat_Value, ref string hex_Header, ref string hex_Data, ref string hex_Footer, ref string human_Data)
        {
            // Only the repeat value, command and human-readable data are logged; the time stamp
            // and hex parts are left out, and null values log as empty text.
            string command = Command != null ? Command : "";
            string repeat = repeat_Value != null ? repeat_Value : "";
            string humanData = human_Data != null ? human_Data : "";
            if (debugmode)
            {
                Log("<== ANSWER <== ");
                Log("[Repeat = " + repeat + "],[Command = " + command + "][Answer = " + humanData + "]");
            }
        }

        void Serv_OnSendCommand(ref string Command, ref string DateAndTime, ref string repeat_Value, ref string hex_Header, ref string hex_Data, ref string hex_Footer, ref string human_Data)
        {
            // In debug mode logs a blank separator line, then repeat, command and human-readable
            // data, then the hex header, data and footer on separate lines; nulls show as empty
            // and the time stamp is not logged.
            string command = Command != null ? Command : "";
            string repeat = repeat_Value != null ? repeat_Value : "";
            string header = hex_Header != null ? hex_Header : "";
            string data = hex_Data != null ? hex_Data : "";
            string footer = hex_Footer != null ? hex_Footer : "";
            string humanData = human_Data != null ? human_Data : "";
            if (debugmode)
            {
                Log(" ");
                Log("==> REQUEST ==> ");
                Log("[Repeat = " + repeat + "][Command = " + command + "] [HumanData = " + humanData + "]");
                Log("Header: " + header);
                Log("Data: " + data);
                Log("Footer: " + footer);
            }
        }

        void Serv_OnStatusChange()
        {

        }

        /// <summary>
        /// Returns close_Connection's code when a link is open, 0 when none is, and -1 on any
        /// exception. The finally block runs on each path without changing that return value. It
        /// releases the COM wrapper until its count reaches 0, calls FinalReleaseComObject, sets
        /// vfu.myDude to null, and forces a collection so pending finalizers run before returning.
        /// </summary>
        private int stop_COMServer()
        {
            try
            {
                if (vfu.myDude.connected_ToDevice)
                {
                    return vfu.myDude.close_Connection();
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                while (System.Runtime.InteropServices.Marshal.IsComObject(vfu.myDude) && (System.Runtime.InteropServices.Marshal.ReleaseComObject(vfu.myDude)) > 0) ;
                while (System.Runtime.InteropServices.Marshal.IsComObject(vfu.myDude) && (System.Runtime.InteropServices.Marshal.FinalReleaseComObject(vfu.myDude)) > 0) ;
                vfu.myDude = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                vfu.myDude = null;
            }
        }

        /// <summary>
        /// Names the two connection modes OpenConnection accepts as strings; the transport calls
        /// themselves use dude.TTransportProtocol.
        /// </summary>
        private enum TransportProtocol
        {
            RS232,
            TCPIP
        }
    }
}
