/*
 * Implements the REST contract by sending every operation to ProcessData, so one string-in,
 * string-out dispatcher serves both GET formats and the POST. The static fields are shared by all
 * service instances.
 */
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using System.Data.Common;
using System.IO;

namespace RestWCFServiceLibrary
{
    public partial class RestWCFServiceLibrary : IRestWCFServiceLibrary
    {

        /// <summary>
        /// Static, so one value is seen by every request.
        /// </summary>
        public static ObneTra.VFUtils vfu;
        public static FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        public static string api_sync_user, api_sync_pl;
        public static int api_sync_min;
        public static bool api_sync_produse, api_sync_vanzari;
        public static string model_button;
        
        private string apiversion = "2.5.7";

        public RestWCFServiceLibrary()
        {
        }

        //http://localhost:8733/Design_Time_Addresses/RestWCFServiceLibrary/RestWCFServiceLibrary/XMLData?id=get-version
        public string XMLData(string id)
        {
            // Both GET operations return the same text; only the response format attribute on the
            // contract differs.
            return ProcessData(id);
        }

        //http://localhost:8733/Design_Time_Addresses/RestWCFServiceLibrary/RestWCFServiceLibrary/JSONData?id=get-version
        public string JSONData(string id)
        {
            return ProcessData(id);
        }

        //http://localhost:8733/Design_Time_Addresses/RestWCFServiceLibrary/RestWCFServiceLibrary/JSONPost?id=..................
        public string JSONPost(string id, Stream streamdata)
        {
            string textpost, postresult;
            StreamReader SR;

            // Reads the whole body; closing the reader also closes the request stream.
            SR = new StreamReader(streamdata);
            textpost = SR.ReadToEnd();
            SR.Close();
            SR.Dispose();
            // With id "abc" and body "xyz" the result is "abc|xyz"; an empty body leaves just
            // "abc".
            postresult = id;
            if (textpost.Length > 0)
            {
                postresult = postresult + "|" + textpost;
            }

            return ProcessData(postresult);
        }

    }
}
