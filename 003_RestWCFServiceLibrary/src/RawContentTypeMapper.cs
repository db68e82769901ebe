using System.ServiceModel.Channels;

namespace RestWCFServiceLibrary
{
    /// <summary>JSONPost takes its body as a raw Stream whatever Content-Type the client sends.</summary>
    public class RawContentTypeMapper : WebContentTypeMapper
    {
        public override WebContentFormat GetMessageFormatForContentType(string contentType)
        {
            return WebContentFormat.Raw;
        }
    }
}
