// Stands in for WooCommerceNET.WooCommerce.v2 data classes (the fields the sync code reads and writes; JSON names as the REST API).
using System.Collections.Generic;

namespace WooCommerceNET.WooCommerce.v2
{
    public class Product
    {
        public int? id { get; set; }
        public string name { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public decimal? price { get; set; }
        public decimal? regular_price { get; set; }
        public decimal? sale_price { get; set; }
        public bool? manage_stock { get; set; }
        public int? stock_quantity { get; set; }
        public List<ProductCategoryLine> categories { get; set; }
        public List<ProductImage> images { get; set; }
    }

    public class ProductCategoryLine
    {
        public int? id { get; set; }
        public string name { get; set; }
    }

    public class ProductImage
    {
        public int? id { get; set; }
        public string src { get; set; }
    }

    public class ProductCategory
    {
        public int? id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int? parent { get; set; }
        public ProductImage image { get; set; }
    }

    public class Order
    {
        public int? id { get; set; }
        public string status { get; set; }
        public int? customer_id { get; set; }
        public decimal? total { get; set; }
        public decimal? shipping_total { get; set; }
        public decimal? shipping_tax { get; set; }
        public decimal? discount_total { get; set; }
        public string payment_method { get; set; }
        public OrderBilling billing { get; set; }
        public OrderShipping shipping { get; set; }
        public List<OrderMeta> meta_data { get; set; }
        public List<OrderLineItem> line_items { get; set; }
    }

    public class OrderShipping
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string company { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postcode { get; set; }
        public string country { get; set; }
    }

    public class OrderBilling : OrderShipping
    {
        public string email { get; set; }
        public string phone { get; set; }
    }

    public class OrderMeta
    {
        public int? id { get; set; }
        public string key { get; set; }
        public object value { get; set; }
    }

    public class OrderLineItem
    {
        public int? id { get; set; }
        public string name { get; set; }
        public string sku { get; set; }
        public int? product_id { get; set; }
        public decimal? quantity { get; set; }
        public decimal? price { get; set; }
        public decimal? total { get; set; }
        public decimal? total_tax { get; set; }
    }
}
