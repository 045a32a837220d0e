// Stand-in for Unity IAP's ConfigurationBuilder and IDs: collects the products to sell. A product's
// store-specific id is the one given for the module's store, else its own id.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        StandardPurchasingModule module;
        internal List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder { module = module };
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return AddProduct(id, type, null);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeSpecificId;
            if (storeIDs == null || !storeIDs.ids.TryGetValue(module.androidStore.ToString(), out storeSpecificId))
            {
                storeSpecificId = id;
            }
            products.Add(new ProductDefinition(id, storeSpecificId));
            return this;
        }
    }

    /// <summary>Store-specific product ids, by store name.</summary>
    public class IDs
    {
        internal Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                ids[store] = id;
            }
        }
    }
}
