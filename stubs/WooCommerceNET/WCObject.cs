// Stands in for WooCommerceNET.WooCommerce.v2 WCObject: products, categories and orders through RestAPI.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WooCommerceNET.WooCommerce.v2
{
    public class WCObject
    {
        public WCObject(RestAPI api)
        {
            Product = new WCItem<Product>(api, "products");
            Category = new WCItem<ProductCategory>(api, "products/categories");
            Order = new WCItem<Order>(api, "orders");
        }

        public WCItem<Product> Product { get; }
        public WCItem<ProductCategory> Category { get; }
        public WCItem<Order> Order { get; }
    }

    public class WCItem<T> where T : class
    {
        readonly RestAPI api;
        readonly string endpoint;

        public WCItem(RestAPI api, string endpoint) { this.api = api; this.endpoint = endpoint; }

        // null when the shop has no item with that id
        public async Task<T> Get(int id, Dictionary<string, string> parms = null)
        {
            string json = await api.SendHttpClientRequest<object>(endpoint + "/" + id, RequestMethod.GET, null, parms).ConfigureAwait(false);
            return json == null ? null : api.DeserializeJSon<T>(json);
        }

        public async Task<List<T>> GetAll(Dictionary<string, string> parms = null)
        {
            string json = await api.SendHttpClientRequest<object>(endpoint, RequestMethod.GET, null, parms).ConfigureAwait(false);
            return json == null ? new List<T>() : api.DeserializeJSon<List<T>>(json);
        }

        public async Task<T> Add(T item, Dictionary<string, string> parms = null) =>
            api.DeserializeJSon<T>(await api.SendHttpClientRequest(endpoint, RequestMethod.POST, item, parms).ConfigureAwait(false));

        public async Task<T> Update(int id, T item, Dictionary<string, string> parms = null) =>
            api.DeserializeJSon<T>(await api.SendHttpClientRequest(endpoint + "/" + id, RequestMethod.PUT, item, parms).ConfigureAwait(false));
    }
}
