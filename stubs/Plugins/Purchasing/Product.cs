// Stand-in for Unity IAP's Product and its parts (ProductDefinition, ProductMetadata,
// ProductCollection, ProductType). No store answers here, so the metadata holds no price: an empty
// price string, 0 and no currency.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }

        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        public decimal localizedPrice { get; private set; }
        public string isoCurrencyCode { get; private set; }

        internal ProductMetadata(string priceString, decimal price, string currency)
        {
            localizedPriceString = priceString;
            localizedPrice = price;
            isoCurrencyCode = currency;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
        public string receipt { get; internal set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata("", 0m, "");
            availableToPurchase = true;
        }
    }

    public class ProductCollection
    {
        List<Product> products;

        internal ProductCollection(List<Product> products)
        {
            this.products = products;
        }

        /// <summary>The product with that id or store-specific id, else null.</summary>
        public Product WithID(string id)
        {
            return products.Find(p => p.definition.id == id || p.definition.storeSpecificId == id);
        }
    }
}
