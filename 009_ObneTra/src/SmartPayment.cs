/*
 * Drives a card payment terminal reached over HTTP on port 8090 at vfu.SmartPaymentIp, and checks
 * a subscription through a separate web API. The constructor resolves the terminal id, cached in
 * vfu.BF_TerminalId, which PosVanzare sends as the uuid query parameter; it also turns on file
 * logging when debug.txt exists under vfu.root_path. Each public method catches exceptions, logs
 * them through vflog and returns its default of false or an empty string. The plain classes at the
 * end are the JSON shapes that Newtonsoft.Json serializes or deserializes.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.IO;
using System.Net;

namespace ObneTra
{
	public class SmartPayment
	{
		vflog mylog;
		VFUtils vfu;
		public bool TaskResult;
		public string TaskResponse = "";
		/// <summary>
		/// Set once in the constructor; when true, requests and parsed replies go to SmartPayment_
		/// log files named by the current time in vfu.CloudFormat.
		/// </summary>
		bool debugmode=false;

		public SmartPayment(VFUtils vfu)
		{

			this.vfu=vfu;
			mylog=new vflog();
			// Called here so BF_TerminalId is filled before any sale; the returned value is
			// ignored.
			GetTerminalId();
			if(File.Exists(vfu.root_path+"/debug.txt")) debugmode=true;
		
		
		}



		/// <summary>
		/// Asks vfu.GET_SmartPaymentTid only while BF_TerminalId is an empty string, so the id is
		/// fetched once and then reused; on an exception it returns an empty string.
		/// </summary>
		public string GetTerminalId()
		{
			string resp="";
			try
			{
			   
				if (vfu.BF_TerminalId=="") 	
				vfu.BF_TerminalId=vfu.GET_SmartPaymentTid();

				resp=vfu.BF_TerminalId;
			}
			catch (Exception e)
			{
				mylog.LogMessage("SmartPay: GetTerminalId "+e.ToString());
			}
			return resp;
		}

		/// <summary>
		/// Posts a sale of brut in RON and returns true only when the reply is HTTP 200 and
		/// cardHostApprovedTransaction is true. On an error status, message gets
		/// PaymentError.errorMessage; on 200 it gets "Ref." plus the reference number when
		/// approved, or the response text and code when declined. Any exception, such as an
		/// unreachable terminal or a body that does not parse, is logged and gives false.
		/// </summary>
		public bool PosVanzare(decimal brut, out string message,out string card)
		{ 
			message="";
			card="";
			bool resp=false;

			TerminalPayment aPayment = new TerminalPayment()
			{
				amount = brut,
				cashBackAmount = 0,
				currencyName = "RON",
				transactionEcrUuid = vfu.RandomNumber(10000000, 99999999).ToString(),
				printReceiptOnEcr = false
			};

			try{
			var client = new RestClient("http://"+vfu.SmartPaymentIp+":8090");
			var request = new RestSharp.RestRequest("sale", Method.POST);
			// The id cached by GetTerminalId; it stays empty if that lookup failed.
			request.AddQueryParameter("uuid", vfu.BF_TerminalId);

			request.AddJsonBody(aPayment);
			var response=client.Execute(request);
				if(debugmode) mylog.LogToFile("SmartPayment_"+DateTime.Now.ToString(vfu.CloudFormat),"RESPONSE: "+response.Content.ToString());
				
			if (response.StatusCode!= System.Net.HttpStatusCode.OK)
			{
				resp=false;
				var aErrorMessage= JsonConvert.DeserializeObject<PaymentError>(response.Content);
				message=aErrorMessage.errorMessage;
					if(debugmode) { string ss="PayError: \n statusCode: "+aErrorMessage.statusCode+
				"\n errorType: "+aErrorMessage.errorType+
				"\n errorMessage: "+aErrorMessage.errorMessage;
					mylog.LogToFile("SmartPayment_"+DateTime.Now.ToString(vfu.CloudFormat),"PAY ERROR: "+ss);
					}	
			}else{

				var aPaymentSucces= JsonConvert.DeserializeObject<PaymentSucces>(response.Content);
					if(debugmode) {
					 string ss="PaySucces: \n terminalId: "+aPaymentSucces.terminalId+
	"\n merchantId: "+aPaymentSucces.merchantId+
	"\n approvedAmount: "+aPaymentSucces.approvedAmount+	
	" \n receiptNumber: "+aPaymentSucces.receiptNumber+
	"\n cardHostApprovedTransaction: "+aPaymentSucces.cardHostApprovedTransaction+
	"\n authorizationCode: "+aPaymentSucces.authorizationCode+	
	" \n cardHostResponseCode: "+aPaymentSucces.cardHostResponseCode+
	"\n cardHostResponseText: "+aPaymentSucces.cardHostResponseText+
	"\n transactionEcrUuid: "+aPaymentSucces.transactionEcrUuid;
					mylog.LogToFile("SmartPayment_"+DateTime.Now.ToString(vfu.CloudFormat),"PAY SUCCESS: "+ss);
					}
				// HTTP 200 alone is not approval. A declined card still fills card and then
				// returns false.
				resp=aPaymentSucces.cardHostApprovedTransaction;

				// Fields are joined with '#' and framed by two rule lines; the AID label carries
				// authorizationCode.
				card="#======= Detalii plata =======#"+			
					"AID:"+aPaymentSucces.authorizationCode+"#ID Terminal:"+aPaymentSucces.terminalId+"#ID Comerciant:"+aPaymentSucces.merchantId+"#"+aPaymentSucces.cardHostResponseCode+"   "+aPaymentSucces.cardHostResponseText+"#Card:"+aPaymentSucces.emvApplicationLabel+
					"#=============================#";

				if(resp) message="Ref."+aPaymentSucces.returnReferenceNumber;
				  else message=aPaymentSucces.cardHostResponseText+"("+aPaymentSucces.cardHostResponseCode+")";

					
			}
			}catch (Exception e)
			{
				mylog.LogMessage("SmartPay: PosVanzare "+e.ToString());
			}
			return resp;
		}


		/// <summary>
		/// Sends no request; it always returns true with an empty message.
		/// </summary>
		public bool PrintSettlement(out string message)
		{            
			bool resp=true;

			message="";
		   
			return resp;
		}

		/// <summary>
		/// GETs /config/webservice and returns true only when "isPublic" occurs at an index above
		/// zero. An HTTP error status makes GetResponse throw, and that also gives false.
		/// </summary>
		public bool GetStatus()
		{
			bool resp=false;
			string url="";
			try{
			   string response="";
			
			 url="http://"+vfu.SmartPaymentIp+":8090/config/webservice";
				if(debugmode)mylog.LogToFile("SmartPayment_"+DateTime.Now.ToString(vfu.CloudFormat),"GetStatus: "+url); 
				
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);				
				httpWebRequest.ContentType = "application/json";
				httpWebRequest.Method = "GET";
				
				
				using (StreamReader streamReader = new StreamReader(((HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream()))
				{
					response = streamReader.ReadToEnd();
				}
			if(debugmode)mylog.LogToFile("SmartPayment_"+DateTime.Now.ToString(vfu.CloudFormat),"GetStatus: "+response);
				if(response.IndexOf("isPublic")>0) resp=true;
			}catch (Exception e)
			{
				mylog.LogMessage("SmartPay: GetStatus ["+url+"] "+e.ToString());
			}
			return resp;

		}


		/// <summary>
		/// GETs /config/devices, flattens the JSON with ClearJson and splits it on "uuid". Each
		/// piece containing "denumire:" after position zero yields the text before it with colons
		/// removed. For example, {"uuid":"abc123","denumire":"Pos1"} becomes
		/// {uuid:abc123denumire:Pos1}. Its piece :abc123denumire:Pos1 gives abc123. Ids are
		/// returned comma-separated, or an empty string on failure.
		/// </summary>
		public string GetTerminalList()
		{
			string list="";
			try{
			   
				string gresponse="";
				string url="http://"+vfu.SmartPaymentIp+":8090/config/devices";

				HttpWebRequest gHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				gHttpWebRequest.ContentType = "application/json";
				gHttpWebRequest.Method = "GET";

				
				using (StreamReader gstreamReader = new StreamReader(((HttpWebResponse)gHttpWebRequest.GetResponse()).GetResponseStream()))
				{
					gresponse = gstreamReader.ReadToEnd();
				}

				gresponse=ClearJson(gresponse);
				string[] words = gresponse.Split(new string[]{"uuid"},StringSplitOptions.RemoveEmptyEntries);
				 
			
				  foreach (string s in words)
				  {
					 string ss=s;
					 if(ss.IndexOf("denumire:")>0) 
					 { 
						 ss=ss.Substring(0,ss.IndexOf("denumire:"));
						 ss=ss.Replace(":","").Trim();
						 if(list!="") list+=",";
						 list+=ss; 
					 }
				  }
				
			}catch (Exception e)
			{
				mylog.LogMessage("SmartPay: GetTerminalId "+e.ToString());
			}
			return list;
		}

	   /// <summary>
	   /// Backslashes become spaces, while quotes, commas and newlines are removed outright.
	   /// Adjacent JSON values therefore run together, and GetTerminalList relies on the key names
	   /// to split them.
	   /// </summary>
	   private  string ClearJson(string orig)
		{
			return orig.Replace("\\"," ").Replace("'","").Replace("\"","").Replace("’","").Replace(",","").Replace("\n","");
		}

		/// <summary>
		/// Downloads the GetRights reply for TerminalId into sync/userrights.txt, creating the
		/// folder if needed, and joins its lines without separators. Digits before "module" are
		/// read as a yyyyMMdd expiry. The result is true only if "SmartPayment" appears after
		/// position zero and the expiry is not earlier than now. The date and result are passed to
		/// vfu.API_set_Module.
		/// </summary>
		public bool AbonamentValabil(string TerminalId)
		{
			bool resp=false;
			try
			{
				DateTime userdate=DateTime.Now;
				WebClient webClient = new WebClient();
				string Url=vfu.ApiWebServerLive+"/GetRights?cod_client="+TerminalId; 

				if (!System.IO.Directory.Exists(vfu.root_path+"/sync"))
					System.IO.Directory.CreateDirectory(vfu.root_path+"/sync");
				webClient.DownloadFile(Url, vfu.root_path+"/sync/userrights.txt");  

    
				string userDescription="";
				int pos=0; 
				if (File.Exists(vfu.root_path+"/sync/userrights.txt"))  
				{
					StreamReader sr = File.OpenText(vfu.root_path+"/sync/userrights.txt"); 

					string s="";
					while ((s = sr.ReadLine()) != null) 
					{
						userDescription+=s;
					}
					sr.Close(); 
					sr.Dispose();
				}

				pos=userDescription.IndexOf("module");

				if (pos>0)  
				{
					string userExpiredate=userDescription.Substring(0,pos);
					userExpiredate=vfu.LeaveJustNumbersNumber(userExpiredate);
					int year=DateTime.Now.Year;
					int month=DateTime.Now.Month;
					int day=DateTime.Now.Day;
					// With fewer than eight digits, today's year, month and day are kept. A part
					// that fails to parse is set to 0 by TryParse, so the DateTime constructor
					// throws and the catch skips API_set_Module.
					if(userExpiredate.Length>=8)
					{
						int.TryParse(userExpiredate.Substring(0,4),out year);
						int.TryParse(userExpiredate.Substring(4,2),out month);
						int.TryParse(userExpiredate.Substring(6,2),out day);
					}
					// The expiry is taken at midnight, so on the expiry day itself the check below
					// already gives false.
					userdate=new DateTime(year,month,day);

					if (userDescription.IndexOf("SmartPayment")>0) 
					{
						resp=true;
					}

				}



				// If "module" was not found, userdate still holds the earlier Now, which is
				// normally before this Now, so the result is false.
				if (userdate<DateTime.Now) resp=false;

				vfu.API_set_Module("SmartPayment",userdate,resp); 

			}catch(Exception ex)
			{
				mylog.LogMessage("SmartPay: AbonamentValabil! "+ex.ToString());
			}

			return resp;
		}

	}

		/// <summary>
		/// Body of the sale request; the property names are sent as the JSON keys exactly as
		/// written.
		/// </summary>
		public class TerminalPayment
		{
			public decimal amount { get; set; }
			public decimal cashBackAmount { get; set; }
			public string currencyName { get; set; }
			public string transactionEcrUuid { get; set; }
			public bool printReceiptOnEcr { get; set; }
		}

		/// <summary>
		/// Parsed from a non-200 sale reply; only errorMessage reaches the caller, and the other
		/// fields are only logged.
		/// </summary>
		public class PaymentError
		{
			public int statusCode { get; set; }
			public string errorType { get; set; }
			public string errorMessage { get; set; }
		}


		/// <summary>
		/// Parsed from an HTTP 200 sale reply; PosVanzare reads the approval flag, the codes and
		/// texts, the ids and the EMV label from it.
		/// </summary>
		public class PaymentSucces
		{
			public string terminalId { get; set; }
			public string merchantId { get; set; }
			public DateTime paymentDate { get; set; }
			public decimal approvedAmount { get; set; }
			public string approvedAmountCurrency { get; set; }
			public int batchNumber { get; set; }
			public int receiptNumber { get; set; }
			public string returnReferenceNumber { get; set; }
			public string authorizationCode { get; set; }

			public bool cardHostApprovedTransaction { get; set; }
			public string cardHostResponseCode { get; set; }
			public string cardHostResponseText { get; set; }
			public string cardNumber { get; set; }
			public string cardHolderName { get; set; }
			public string cardCompany { get; set; }
			public string emvApplicationLabel { get; set; }
			public string emvApplicationId { get; set; }
			public System.Collections.Generic.IList<string> transactionFlag { get; set; }
			public bool isPinUsed { get; set; }
			public string transactionEcrUuid { get; set; }
		}

			/// <summary>
			/// Settlement request shape: currency, receipt printing flag and transaction id.
			/// </summary>
			public class Settlement
		{
			public string currencyName { get; set; }
			public bool printReceiptOnEcr { get; set; }
			public string transactionEcrUuid { get; set; }
		}

			/// <summary>
			/// Settlement reply shape, with numeric terminal and merchant ids, a transaction count
			/// and a total amount.
			/// </summary>
			public class SettlementData
		{
			public Int32 terminalId { get; set; }
			public Int32 merchantId { get; set; }
			public DateTime paymentDate { get; set; }
			public string currencyName { get; set; }
			public bool cardHostApprovedTransaction { get; set; }
			public string cardHostResponseCode { get; set; }
			public string cardHostResponseText { get; set; }
			public Int32 transactionsCount { get; set; }
			public Int32 batchNumber { get; set; }
			public decimal transactionTotalAmount { get; set; }
			public string transactionEcrUuid { get; set; }

		}

			/// <summary>
			/// A pos collection of TerminalPos entries, each holding serial connection settings and
			/// licence flags.
			/// </summary>
			public class TerminalList
		{
			public  System.Collections.Generic.IList<TerminalPos> pos { get; set; }
		}
			public class TerminalPos
		{
			public string uuid { get; set; }
			public string denumire { get; set; }
			public string comPort { get; set; }
			public Int32 baudRate { get; set; }
			public Int32 connectTimeout { get; set; }


			public string deviceType { get; set; }
			public string licence { get; set; }
			public bool isValid { get; set; }

		}

}
