using System;
using System.Xml.Linq;

namespace LansaNex
{
    /***
    Основен клас с публичните методи за работа с фискалното устройство.
     ***/
    public  partial class FP:FPcore
    {
        /// <summary>
        /// Holds XML definitions text; ApplyClientLibraryDefinitions parses it as one XML element,
        /// so it must be set to well-formed XML before that call.
        /// </summary>
        public string defs;



        /***
        Този метод чете информация за текущата касова бележка.
        ***/


        public CurrentReceiptInfoRes ReadCurrentReceiptInfo(  )
        {
            // Every public method here follows one pattern: Do sends the command name and
            // alternating parameter name/value pairs, and the returned tags are either ignored or
            // mapped into a result type by CreateRes.
            XTag[] res = Do("ReadCurrentReceiptInfo");
            return CreateRes<CurrentReceiptInfoRes>(res);
  		}





        /***
        Този метод чете всички данни за артикул по номер.
        ***/


        public PLUallDataRes ReadPLUallData( decimal pLUNum )
        {
            // The parameter name strings must match the device command's field names exactly;
            // renaming the C# parameter is safe, changing the quoted string is not.
            XTag[] res = Do("ReadPLUallData", "PLUNum", pLUNum);
            return CreateRes<PLUallDataRes>(res);
  		}





        /***
        Този метод разчита Електронния дневник.
        ***/


        public void ReadEJ(  )
        {
            // The returned tags are not used, so this method gives the caller nothing back; only a
            // failure raised inside Do can reach the caller.
            XTag[] res = Do("ReadEJ");

        }





        /***
        Този метод регистрира плащане с избран вид и сума.
        ***/


        public void Payment( OptionPaymentType optionPaymentType, decimal amount )
        {
            // Payment is sent as an enum plus decimal; how the enum is written to the device is
            // decided inside Do, not here.
            XTag[] res = Do("Payment", "OptionPaymentType", optionPaymentType, "Amount", amount);
        }





        /***
        Този метод чете съдържанието на фискалната памет (ФП).
        ***/


        public void ReadFMcontent(  )
        {
            XTag[] res = Do("ReadFMcontent");

        }





        /***
        Този метод програмира адрес от избран тип за TCP връзка на ECR.
        ***/


        public void SetDeviceTCP_Addresses( OptionAddressType optionAddressType, string deviceAddress )
        {
            // The address type enum selects which address is being set, so one call changes only
            // one address.
            XTag[] res = Do("SetDeviceTCP_Addresses", "OptionAddressType", optionAddressType, "DeviceAddress", deviceAddress);
        }





        /***
        Този метод чете информация за последния дневен отчет.
        ***/


        public LastDailyReportInfoRes ReadLastDailyReportInfo(  )
        {
            XTag[] res = Do("ReadLastDailyReportInfo");
            return CreateRes<LastDailyReportInfoRes>(res);
  		}





        /***
        Този метод чете настройката за изпращане след Z отчет от профила на ECR.
        ***/


        public OptionSendAfterZ ReadECRprofileZreportSending(  )
        {
            XTag[] res = Do("ReadECRprofileZreportSending");
            // Unlike most readers, this maps the result straight into an enum type rather than a
            // class with properties.
            return CreateRes<OptionSendAfterZ>(res);
  		}





        /***
        Този метод печата или съхранява Електронния дневник за избраните Z отчети по Z номер в диапазон: от/до.
        ***/


        public void PrintOrStoreEJByZReportNum( OptionReportStorage optionReportStorage, decimal startNum, decimal endNum )
        {
            // Start and end numbers are passed through unchecked; an inverted or out-of-range span
            // is left for the device to reject.
            XTag[] res = Do("PrintOrStoreEJByZReportNum", "OptionReportStorage", optionReportStorage, "StartNum", startNum, "EndNum", endNum);
        }





        /***
        Този метод разпечатва текст.
        ***/


        public void PrintText( string text )
        {
            XTag[] res = Do("PrintText", "Text", text);
        }





        /***
        Този метод разпечатва кратки Отчети от ФП по Z номер в диапазон: от/до.
        ***/


        public void PrintBriefFMReportByZNum( decimal startNum, decimal endNum )
        {
            XTag[] res = Do("PrintBriefFMReportByZNum", "StartNum", startNum, "EndNum", endNum);
        }





        /***
        Този метод разпечатва доклед от ФП с информация връзана с плащанията.
        ***/


        public void PrintBriefFMPaymentReportByDate( DateTime startDate, DateTime endDate )
        {
            // DateTime values are sent as they are, and any time part is formatted inside Do, not
            // trimmed here.
            XTag[] res = Do("PrintBriefFMPaymentReportByDate", "StartDate", startDate, "EndDate", endDate);
        }





        /***
        Този метод разпечатва отчет за оператор с избрано нулиране.
        ***/


        public void PrintOperatorReport( OptionZeroing optionZeroing, decimal number )
        {
            // The zeroing option decides whether the operator's counters are cleared after
            // printing, so a wrong enum value can lose data.
            XTag[] res = Do("PrintOperatorReport", "OptionZeroing", optionZeroing, "Number", number);
        }





        /***
        Този метод разпечатва специален отчет от ФП по дата: от/до.
        ***/


        public void PrintSpecialFMReportByDate( DateTime startDate, DateTime endDate )
        {
            XTag[] res = Do("PrintSpecialFMReportByDate", "StartDate", startDate, "EndDate", endDate);
        }





        /***
        Този метод чете текущото състояние на фискалното устройство.
        ***/


        public StatusRes ReadStatus(  )
        {
            XTag[] res = Do("ReadStatus");
            return CreateRes<StatusRes>(res);
  		}





        /***
        Този метод отваря фискален бон.
        ***/


        public void OpenReceipt( decimal operNum, string operPass, OptionFiscalReceiptPrintType optionFiscalReceiptPrintType )
        {
            // The operator number and password are sent as given, and a wrong pair is left for the
            // device to reject.
            XTag[] res = Do("OpenReceipt", "OperNum", operNum, "OperPass", operPass, "OptionFiscalReceiptPrintType", optionFiscalReceiptPrintType);
        }





        /***
        Този метод извършва операция с валута.
        ***/


        public void CurrencyTransaction( string currencyName, decimal rate, decimal? perCurrencyUnit , decimal? quantity , decimal? commission  )
        {
            // The nullable arguments are always passed as name/value pairs, even when null; how Do
            // handles a null value decides whether the field is left out or sent empty.
            XTag[] res = Do("CurrencyTransaction", "CurrencyName", currencyName, "Rate", rate, "PerCurrencyUnit", perCurrencyUnit, "Quantity", quantity, "Commission", commission);
        }





        /***
        Този метод печата или съхранява Електронния дневник от Z номер в диапазон: от - до от типа на документите, които желаем.
        ***/


        public void ReadEJByZBlocksCustom( OptionStorageReport optionStorageReport, byte flagsReceipts, byte flagsReports, decimal startZNum, decimal endZNum )
        {
            // The two flag bytes are passed as raw bytes, one selecting receipt document types and
            // one selecting report types; their bit meanings are not defined here.
            XTag[] res = Do("ReadEJByZBlocksCustom", "OptionStorageReport", optionStorageReport, "FlagsReceipts", flagsReceipts, "FlagsReports", flagsReports, "StartZNum", startZNum, "EndZNum", endZNum);
        }





        /***
        Този метод програмира категория на артикул.
        ***/


        public void ProgPLUcategory( decimal pLUNum, decimal category )
        {
            XTag[] res = Do("ProgPLUcategory", "PLUNum", pLUNum, "Category", category);
        }





        /***
        Този метод програмира дата и час.
        ***/


        public void SetDateTime( DateTime dateTime )
        {
            // The device clock is set from the value passed; the caller's time zone and Kind are
            // not adjusted here.
            XTag[] res = Do("SetDateTime", "DateTime", dateTime);
        }





        /***
        Този метод програмира позицията на десетичната точка.
        ***/


        public void ProgDecimalPointPosition( string password, OptionDecimalPointPosition optionDecimalPointPosition )
        {
            // This call needs a password, as do the VAT-rate, service-message and reset commands,
            // while most others do not.
            XTag[] res = Do("ProgDecimalPointPosition", "Password", password, "OptionDecimalPointPosition", optionDecimalPointPosition);
        }





        /***
        Този метод чете цената на артикул.
        ***/


        public PLUpriceRes ReadPLUprice( decimal pLUNum )
        {
            XTag[] res = Do("ReadPLUprice", "PLUNum", pLUNum);
            return CreateRes<PLUpriceRes>(res);
  		}





        /***
        Този метод прочита име и парола на оператор.
        ***/


        public OperatorNamePasswordRes ReadOperatorNamePassword( decimal number )
        {
            XTag[] res = Do("ReadOperatorNamePassword", "Number", number);
            return CreateRes<OperatorNamePasswordRes>(res);
  		}





        /***
        Този метод чете дневните броячи за оператор.
        ***/


        public DailyCountersByOperatorRes ReadDailyCountersByOperator( decimal operNum )
        {
            XTag[] res = Do("ReadDailyCountersByOperator", "OperNum", operNum);
            return CreateRes<DailyCountersByOperatorRes>(res);
  		}





        /***
        Този метод чете програмираните начини на плащане.
        ***/


        public PaymentsRes ReadPayments(  )
        {
            XTag[] res = Do("ReadPayments");
            return CreateRes<PaymentsRes>(res);
  		}





        /***
        Този метод регистрира продажба на артикул от департамент със зададен ДДС клас.
        ***/


        public void SellPLUwithSpecifiedVATfromDep( string namePLU, OptionVATClass optionVATClass, decimal price, decimal? quantity , decimal? discAddP , decimal? discAddV , decimal? discNamed , decimal? category , int depNum , string namePLUextension = null, string additionalNamePLU = null )
        {
            // Parameter order on the wire follows this list; quantity, discounts and category are
            // optional, while depNum is a plain int and so is always sent.
            XTag[] res = Do("SellPLUwithSpecifiedVATfromDep", "NamePLU", namePLU, "OptionVATClass", optionVATClass, "Price", price, "Quantity", quantity, "DiscAddP", discAddP, "DiscAddV", discAddV, "DiscNamed", discNamed, "Category", category, "DepNum", depNum, "NamePLUextension", namePLUextension, "AdditionalNamePLU", additionalNamePLU);
        }





        /***
        Този метод програмира име за начин на плащане и курс на фискалната валута.
        ***/


        public void ProgPayment( OptionPaymentNum optionPaymentNum, string name, decimal? rate )
        {
            // Rate is optional, so the payment name can be programmed without a rate.
            XTag[] res = Do("ProgPayment", "OptionPaymentNum", optionPaymentNum, "Name", name, "Rate", rate);
        }





        /***
        Този метод разпечатва диагностична информация.
        ***/


        public void PrintDiagnostics(  )
        {
            XTag[] res = Do("PrintDiagnostics");

        }





        /***
        Този метод програмира ред от долния колонтитул на бележката.
        ***/


        public void ProgFooter( OptionFooterLine optionFooterLine, string footerText )
        {
            XTag[] res = Do("ProgFooter", "OptionFooterLine", optionFooterLine, "FooterText", footerText);
        }





        /***
        Този метод разпечатва дубликат на последната касова бележка.
        ***/


        public void PrintLastReceiptDuplicate(  )
        {
            XTag[] res = Do("PrintLastReceiptDuplicate");

        }





        /***
        Този метод програмира GPRS парола на ECR.
        ***/


        public void SetGPRS_Password( decimal passLength, string password )
        {
            // The length is passed separately from the password text and is not derived from it
            // here, so the caller must keep the two consistent, for example 8 for an
            // eight-character password.
            XTag[] res = Do("SetGPRS_Password", "PassLength", passLength, "Password", password);
        }





        /***
        Метод за рестартиране на софтуера на устройството.
        ***/


        public void SoftwareReset( string password )
        {
            XTag[] res = Do("SoftwareReset", "Password", password);
        }





        /***
        Този метод чете TCP паролата.
        ***/


        public TCP_PasswordRes ReadTCP_Password(  )
        {
            XTag[] res = Do("ReadTCP_Password");
            return CreateRes<TCP_PasswordRes>(res);
  		}





        /***
        Този метод програмира действителните основни данъчни ставки А, Б, В, Г.
        ***/


        public void ProgVATrates( string password, decimal vATrateA, decimal vATrateB, decimal vATrateC, decimal vATrateD )
        {
            // The order of the four rates A, B, C and D fixes the group each value lands in;
            // swapping arguments silently reassigns the rates.
            XTag[] res = Do("ProgVATrates", "Password", password, "VATrateA", vATrateA, "VATrateB", vATrateB, "VATrateC", vATrateC, "VATrateD", vATrateD);
        }





        /***
        Този метод печата или съхранява Електронния дневник от набор тип документи за период с начална и крайна дата, които желаем.
        ***/


        public void ReadEJByDateCustom( OptionStorageReport optionStorageReport, byte flagsReceipts, byte flagsReports, DateTime startRepFromDate, DateTime endRepFromDate )
        {
            XTag[] res = Do("ReadEJByDateCustom", "OptionStorageReport", optionStorageReport, "FlagsReceipts", flagsReceipts, "FlagsReports", flagsReports, "StartRepFromDate", startRepFromDate, "EndRepFromDate", endRepFromDate);
        }





        /***
        Този метод програмира статуса за свързване през безжичния интерфейс.
        ***/


        public void SetBluetooth_Status( OptionBTstatus optionBTstatus )
        {
            XTag[] res = Do("SetBluetooth_Status", "OptionBTstatus", optionBTstatus);
        }





        /***
        Този метод чете Електронния дневник за период с начална и крайна дата: от/до.
        ***/


        public void ReadEJByDate( DateTime startRepFromDate, DateTime endRepFromDate )
        {
            XTag[] res = Do("ReadEJByDate", "StartRepFromDate", startRepFromDate, "EndRepFromDate", endRepFromDate);
        }





        /***
        Този метод чете програмираният баркод за артикул.
        ***/


        public PLUbarcodeRes ReadPLUbarcode( decimal pLUNum )
        {
            XTag[] res = Do("ReadPLUbarcode", "PLUNum", pLUNum);
            return CreateRes<PLUbarcodeRes>(res);
  		}





        /***
        Този метод чете сървърна парола за ECRS профил.
        ***/


        public ServerPasswordECRSRes ReadServerPasswordECRS(  )
        {
            XTag[] res = Do("ReadServerPasswordECRS");
            return CreateRes<ServerPasswordECRSRes>(res);
  		}





        /***
        Този метод програмира вторична Данъчна група за продажби.
        ***/


        public void ProgDepartment( decimal number, string name, OptionVATClass optionVATClass, decimal? price , OptionDepPrice? optionDepPrice , string additionalName , decimal? category  )
        {
            // The optional fields go through as nulls, so a partial update depends on how Do and
            // the device treat missing fields.
            XTag[] res = Do("ProgDepartment", "Number", number, "Name", name, "OptionVATClass", optionVATClass, "Price", price, "OptionDepPrice", optionDepPrice, "AdditionalName", additionalName, "Category", category);
        }





        /***
        Този метод отваря бележка за покупка на валута.
        ***/


        public void OpenCurrencyBuyingReceipt( decimal operNum, string operPass, OptionCurrencyBuyingRcpPrintType optionCurrencyBuyingRcpPrintType, string text1 , string text2 , string text3 , string text4 , string text5 , string text6  )
        {
            // All six text lines are optional header lines and are sent as they are, including
            // nulls.
            XTag[] res = Do("OpenCurrencyBuyingReceipt", "OperNum", operNum, "OperPass", operPass, "OptionCurrencyBuyingRcpPrintType", optionCurrencyBuyingRcpPrintType, "Text1", text1, "Text2", text2, "Text3", text3, "Text4", text4, "Text5", text5, "Text6", text6);
        }





        /***
        Този метод програмира времето за неактивност.
        ***/


        public void SetIdle_Timeout( decimal idleTimeout )
        {
            XTag[] res = Do("SetIdle_Timeout", "IdleTimeout", idleTimeout);
        }





        /***
        Този метод чете статуса за автоматичен старт при включване на устройството.
        ***/


        public OptionTCPAutoStart ReadTCP_AutoStartStatus(  )
        {
            XTag[] res = Do("ReadTCP_AutoStartStatus");
            return CreateRes<OptionTCPAutoStart>(res);
  		}





        /***
        Този метод печата логото.
        ***/


        public void PrintLogo( decimal number )
        {
            XTag[] res = Do("PrintLogo", "Number", number);
        }





        /***
        Този метод чете дневните общи регистри за оператор.
        ***/


        public DailyGeneralRegistersByOperatorRes ReadDailyGeneralRegistersByOperator( decimal operNum )
        {
            XTag[] res = Do("ReadDailyGeneralRegistersByOperator", "OperNum", operNum);
            return CreateRes<DailyGeneralRegistersByOperatorRes>(res);
  		}





        /***
        Този метод чете GPRS паролата на ECR.
        ***/


        public GPRS_PasswordRes ReadGPRS_Password(  )
        {
            XTag[] res = Do("ReadGPRS_Password");
            return CreateRes<GPRS_PasswordRes>(res);
  		}





        /***
        Този метод програмира брой дубликати в касовата бележка.
        ***/


        public void ProgDuplicatesNumber( string duplicatesNumber )
        {
            // The number of duplicates is taken as a string and is not parsed or checked here.
            XTag[] res = Do("ProgDuplicatesNumber", "DuplicatesNumber", duplicatesNumber);
        }





        /***
        Този метод регистрира сторно операция на артикул от вторична Данъчна група за продажби.
        ***/


        public void StornoPLUfromDep( string namePLU, decimal price, decimal? quantity , decimal? discAddP , decimal? discAddV , decimal? discNamed , decimal? category , int depNum , string namePLUextension , string additionalNamePLU )
        {
            // The argument layout is the same as for a sale, except that no VAT class is passed.
            XTag[] res = Do("StornoPLUfromDep", "NamePLU", namePLU, "Price", price, "Quantity", quantity, "DiscAddP", discAddP, "DiscAddV", discAddV, "DiscNamed", discNamed, "Category", category, "DepNum", depNum, "NamePLUextension", namePLUextension, "AdditionalNamePLU", additionalNamePLU);
        }





        /***
        Този метод програмира предупредителни съобщения за сервизния договор.
        ***/


        public void ProgContractWarningMessages( string password, string line1, string line2, string line3 )
        {
            XTag[] res = Do("ProgContractWarningMessages", "Password", password, "Line1", line1, "Line2", line2, "Line3", line3);
        }





        /***
        Този метод разпечатва Общ дневен финансов отчет в Клиентски режим.
        ***/


        public void PrintCustomerReport( OptionZeroing optionZeroing )
        {
            XTag[] res = Do("PrintCustomerReport", "OptionZeroing", optionZeroing);
        }





        /***
        Този метод разпечатва Общ Дневен финансов отчет.
        ***/


        public void PrintDailyReport( OptionZeroing optionZeroing )
        {
            XTag[] res = Do("PrintDailyReport", "OptionZeroing", optionZeroing);
        }





        /***
        Този метод програмира външния дисплей.
        ***/


        public void ProgExtDisplay( string password )
        {
            XTag[] res = Do("ProgExtDisplay", "Password", password);
        }





        /***
        Този метод чете програмиран ред от долния колонтитул на бележката.
        ***/


        public FooterRes ReadFooter( OptionFooterLine optionFooterLine )
        {
            XTag[] res = Do("ReadFooter", "OptionFooterLine", optionFooterLine);
            return CreateRes<FooterRes>(res);
  		}





        /***
        Този метод отваря нефискална бележка.
        ***/


        public void OpenNonFiscalReceipt( decimal operNum, string operPass, OptionNonFiscalPrintType optionNonFiscalPrintType )
        {
            XTag[] res = Do("OpenNonFiscalReceipt", "OperNum", operNum, "OperPass", operPass, "OptionNonFiscalPrintType", optionNonFiscalPrintType);
        }





        /***
        Този метод чете програмираната Активна дата на ECR.
        ***/


        public DateTime ReadECRprofileActiveDate(  )
        {
            XTag[] res = Do("ReadECRprofileActiveDate");
            return CreateRes<DateTime>(res);
  		}





        /***
        Този метод извежда междинна сума на фискална касова бележка.
        ***/


        public decimal Subtotal( OptionPrinting optionPrinting, OptionDisplay optionDisplay, decimal? discAddV , decimal? discAddP  )
        {
            XTag[] res = Do("Subtotal", "OptionPrinting", optionPrinting, "OptionDisplay", optionDisplay, "DiscAddV", discAddV, "DiscAddP", discAddP);
            // The subtotal is returned as a decimal; discAddV and discAddP are both optional, and
            // nothing here stops a caller from sending both.
            return CreateRes<decimal>(res);
  		}





        /***
        Този метод разпечатва детайлен доклед от ФП с информация връзана с плащанията.
        ***/


        public void PrintDetailedFMPaymentsReportByDate( DateTime startDate, DateTime endDate )
        {
            XTag[] res = Do("PrintDetailedFMPaymentsReportByDate", "StartDate", startDate, "EndDate", endDate);
        }





        /***
        Този метод връща номера на последния Z отчет от зададена дата.
        ***/


        public decimal ReadLastZReportNumFromDate( DateTime dateFrom )
        {
            XTag[] res = Do("ReadLastZReportNumFromDate", "DateFrom", dateFrom);
            return CreateRes<decimal>(res);
  		}





        /***
        Този метод чете дневните RA суми.
        ***/


        public DailyRARes ReadDailyRA(  )
        {
            XTag[] res = Do("ReadDailyRA");
            return CreateRes<DailyRARes>(res);
  		}





        /***
        Този метод чете общите дневни регистри.
        ***/


        public GeneralDailyRegistersRes ReadGeneralDailyRegisters(  )
        {
            XTag[] res = Do("ReadGeneralDailyRegisters");
            return CreateRes<GeneralDailyRegistersRes>(res);
  		}





        /***
        Този метод задава активното лого.
        ***/


        public void SetActiveLogo( string logoNumber )
        {
            XTag[] res = Do("SetActiveLogo", "LogoNumber", logoNumber);
        }





        /***
        Този метод чете поздравителното съобщение на дисплея.
        ***/


        public string ReadDisplayGreetingMessage(  )
        {
            XTag[] res = Do("ReadDisplayGreetingMessage");
            return CreateRes<string>(res);
  		}





        /***
        Този метод разпечатва специален отчет от ФП по Z номер в диапазон: от/до.
        ***/


        public void PrintSpecialFMReportByZReportNum( decimal startNum, decimal endNum )
        {
            XTag[] res = Do("PrintSpecialFMReportByZReportNum", "StartNum", startNum, "EndNum", endNum);
        }





        /***
        Този метод програмира сървърна ECRS парола.
        ***/


        public void SetServerPasswordECRS( decimal paramLength, string serverPassword )
        {
            // ParamLength is not computed from serverPassword; the caller must supply a matching
            // value.
            XTag[] res = Do("SetServerPasswordECRS", "ParamLength", paramLength, "ServerPassword", serverPassword);
        }





        /***
        Този метод чете статуса за свързване през безжичния интерфейс.
        ***/


        public OptionBTstatus ReadBluetooth_Status(  )
        {
            XTag[] res = Do("ReadBluetooth_Status");
            return CreateRes<OptionBTstatus>(res);
  		}





        /***
        Този метод програмира GPRS потребителско име на ECR.
        ***/


        public void SetGPRS_Username( decimal gPRS_Username_Len, string username )
        {
            // As with the other credential setters, the length is supplied by the caller, not
            // measured from the username.
            XTag[] res = Do("SetGPRS_Username", "GPRS_Username_Len", gPRS_Username_Len, "Username", username);
        }





        /***
        Този метод разпечатва Почасови финансови отчети.
        ***/


        public void PrintHourlyReport(  )
        {
            XTag[] res = Do("PrintHourlyReport");

        }





        /***
        Този метод регистрира продажба на артикул от департамент с количество, зададено като текст.
        ***/


        public void SellFractQtyPLUfromDep( string namePLU, decimal price, string quantity, decimal? discAddP , decimal? discAddV , decimal? discNamed , decimal? category , int depNum , string namePLUextension , string additionalNamePLU )
        {
            // Quantity is a string here, unlike the other sell methods, so fractional values pass
            // as text with no decimal formatting applied here.
            XTag[] res = Do("SellFractQtyPLUfromDep", "NamePLU", namePLU, "Price", price, "Quantity", quantity, "DiscAddP", discAddP, "DiscAddV", discAddV, "DiscNamed", discNamed, "Category", category, "DepNum", depNum, "NamePLUextension", namePLUextension, "AdditionalNamePLU", additionalNamePLU);
        }





        /***
        Този метод чете наличността на LAN / WiFi / GPRS / BT модул, който е вграден в устройството.
        ***/


        public DeviceModuleSupportRes ReadDeviceModuleSupport(  )
        {
            XTag[] res = Do("ReadDeviceModuleSupport");
            return CreateRes<DeviceModuleSupportRes>(res);
  		}





        /***
        Този метод съхранява Електронния дневник за Z отчети по Z номер в диапазон: от/до.
        ***/


        public void StoreEJByZReportNum( OptionRecieptXmlStorage optionRecieptXmlStorage, decimal startNum, decimal endNum )
        {
            XTag[] res = Do("StoreEJByZReportNum", "OptionRecieptXmlStorage", optionRecieptXmlStorage, "StartNum", startNum, "EndNum", endNum);
        }





        /***
        Този метод чете SSID името за Wi-Fi модула, който е вграден в устройството.
        ***/


        public WiFi_NetworkNameRes ReadWiFi_NetworkName(  )
        {
            XTag[] res = Do("ReadWiFi_NetworkName");
            return CreateRes<WiFi_NetworkNameRes>(res);
  		}





        /***
        Този метод чете общи параметри и състояния на ECR.
        ***/


        public ParametersRes ReadParameters(  )
        {
            XTag[] res = Do("ReadParameters");
            return CreateRes<ParametersRes>(res);
  		}





        /***
        Този метод чете версията.
        ***/


        public string ReadVersion(  )
        {
            XTag[] res = Do("ReadVersion");
            return CreateRes<string>(res);
  		}





        /***
        Този метод записва байтове директно към фискалното устройство, като няма резултат върнат от метода.
        ***/


        public void RawWrite( byte[] bytes )
        {
            // The bytes go out through the same Do path as named commands, and any reply is
            // ignored.
            XTag[] res = Do("RawWrite", "Bytes", bytes);
        }





        /***
        Този метод програмира алтернативна данъчна група.
        ***/


        public void ProgAlteTaxe( string number, string name )
        {
            XTag[] res = Do("ProgAlteTaxe", "Number", number, "Name", name);
        }





        /***
        Този метод регистрира продажба на артикул от департамент, зададен с номер.
        ***/


        public void SellPLUwithSpecifiedVATfromDep_( string namePLU, int depNum, decimal price, decimal? quantity , decimal? discAddP , decimal? discAddV , decimal? category , decimal? discNamed , string namePLUextension , string additionalNamePLU )
        {
            // Although the name is close to SellPLUwithSpecifiedVATfromDep, it takes no VAT class
            // and sends the fields in a different order: DepNum comes second, and Category is sent
            // before DiscNamed.
            XTag[] res = Do("SellPLUwithSpecifiedVATfromDep_", "NamePLU", namePLU, "DepNum", depNum, "Price", price, "Quantity", quantity, "DiscAddP", discAddP, "DiscAddV", discAddV, "Category", category, "DiscNamed", discNamed, "NamePLUextension", namePLUextension, "AdditionalNamePLU", additionalNamePLU);
        }





        /***
        Този метод чете дневните суми на върнатото ресто за оператор.
        ***/


        public DailyReturnedChangeAmountsByOperatorRes ReadDailyReturnedChangeAmountsByOperator( decimal operNum )
        {
            XTag[] res = Do("ReadDailyReturnedChangeAmountsByOperator", "OperNum", operNum);
            return CreateRes<DailyReturnedChangeAmountsByOperatorRes>(res);
  		}





        /***
        Този метод печата или съхранява Електронния дневник от Номер на бележка в диапазон: от - до от типа на документите, които желаем.
        ***/


        public void ReadEJByReceiptNumCustom( OptionStorageReport optionStorageReport, byte flagsReceipts, byte flagsReports, decimal startRcpNum, decimal endRcpNum )
        {
            XTag[] res = Do("ReadEJByReceiptNumCustom", "OptionStorageReport", optionStorageReport, "FlagsReceipts", flagsReceipts, "FlagsReports", flagsReports, "StartRcpNum", startRcpNum, "EndRcpNum", endRcpNum);
        }





        /***
        Този метод плаща в брой и приключва касовата бележка.
        ***/


        public void CashPayCloseReceipt(  )
        {
            XTag[] res = Do("CashPayCloseReceipt");

        }





        /***
        Този метод програмира поздравително съобщение на дисплея.
        ***/


        public void ProgDisplayGreetingMessage( string displayGreetingText )
        {
            XTag[] res = Do("ProgDisplayGreetingMessage", "DisplayGreetingText", displayGreetingText);
        }





        /***
        Този метод чете дневните PO суми.
        ***/


        public DailyPORes ReadDailyPO(  )
        {
            XTag[] res = Do("ReadDailyPO");
            return CreateRes<DailyPORes>(res);
  		}





        /***
        Този метод чете алтернативна данъчна група.
        ***/


        public AlteTaxeRes ReadAlteTaxe( string number )
        {
            XTag[] res = Do("ReadAlteTaxe", "Number", number);
            return CreateRes<AlteTaxeRes>(res);
  		}





        /***
        Този метод чете кратки Отчети от ФП за период с начална и крайна дата: от/до.
        ***/


        public void ReadBriefFMReportByDate( DateTime startDate, DateTime endDate )
        {
            XTag[] res = Do("ReadBriefFMReportByDate", "StartDate", startDate, "EndDate", endDate);
        }





        /***
        Този метод съхранява кратки Отчети от ФП по номер в диапазон: от/до.
        ***/


        public void StoreBriefFMReportByNum( decimal startNum, decimal endNum, OptionStorage? optionStorage  )
        {
            // OptionStorage is nullable, so omitting it defers to whatever Do does with a null
            // value.
            XTag[] res = Do("StoreBriefFMReportByNum", "StartNum", startNum, "EndNum", endNum, "OptionStorage", optionStorage);
        }





        /***
        Този метод чете детайлни Отчети от ФП за период с начална и крайна дата: от/до.
        ***/


        public void ReadDetailedFMReportByDate( DateTime startDate, DateTime endDate )
        {
            XTag[] res = Do("ReadDetailedFMReportByDate", "StartDate", startDate, "EndDate", endDate);
        }





        /***
        Този метод разпечатва Общ дневен финансов отчет в подробен вариант.
        ***/


        public void PrintDetailedDailyReport( OptionZeroing optionZeroing )
        {
            XTag[] res = Do("PrintDetailedDailyReport", "OptionZeroing", optionZeroing);
        }




        /// <summary>
        /// This must be called only after defs is set; a null or malformed string makes
        /// XElement.Parse throw before anything is sent.
        /// </summary>
        public void ApplyClientLibraryDefinitions()
        {
            SendDefinitions(XElement.Parse(defs));
        }

    }
}
