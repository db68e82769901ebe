/*
 * Declares the REST contract. Two GET operations pass an id query value and return a string
 * serialized as XML or as JSON, and one POST operation takes an id from the query plus the raw
 * request body as a stream.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace RestWCFServiceLibrary
{
    [ServiceContract]
    public interface IRestWCFServiceLibrary
    {
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Xml)]
        string XMLData(string id);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        string JSONData(string id);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, Method = "POST", UriTemplate = "JSONPost?id={id}")]
        string JSONPost(string id, Stream streamdata);
    }


}
