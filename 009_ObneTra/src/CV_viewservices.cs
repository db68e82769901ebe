/*
 * Data shape serialized as the JSON body of a prepay view-services request.
 */
namespace ObneTra
{
    public class CV_viewservices
    {
        public string partner_code { get; set; }
        public int services_type { get; set; }
        public string hash_code { get; set; }
    }
}
