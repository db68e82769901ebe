/*
 * Sends a login request to a remote HTTP API: LoginCargus posts the user name and password inside
 * an XML AccountModel body, with api_key in the Ocp-Apim-Subscription-Key header.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Text;

namespace ObneTra
{
    public class cargus
    {
         private string api_key = "YOUR_SUBSCRIPTION_KEY";

        public cargus()
        {
        }

        public async void LoginCargus(string cg_user, string cg_pwd)

        {
            var httpClient = new HttpClient();

            // The empty query collection leaves the URI ending in a bare question mark.
            var queryString = HttpUtility.ParseQueryString(string.Empty);

            httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", api_key);

            var uri = "https://urgentcargus.azure-api.net/api/LoginUser?" + queryString;

            string body = "<UrgentOnlineEntities.Models.AccountModel><UserName>" + cg_user + "</UserName><Password>" + cg_pwd + "</Password></UrgentOnlineEntities.Models.AccountModel>";

            byte[] byteData = Encoding.UTF8.GetBytes(body);

            using (var content = new ByteArrayContent(byteData))
            {
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/xml");
                try
                {
                    // Network failures and cancellations end the call silently, and as an async
                    // void method it gives callers nothing to await.
                    var response = await httpClient.PostAsync(uri, content);
                }
                catch (HttpRequestException)
                {
                }
                catch (OperationCanceledException)
                {
                }
            }

        }
    }
}
