// Stand-in for Unity IAP's ProductCatalog: LoadDefaultCatalog reads the JSON TextAsset
// Resources/IAPProductCatalog, shaped
// {"products":[{"id":"...","type":"NonConsumable","storeIDs":[{"store":"GooglePlay","id":"..."}]}]}
// (type by name or by number). With no such asset the catalog is empty.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine.Purchasing
{
    public class ProductCatalog
    {
        [JsonInclude]
        List<ProductCatalogItem> products = new List<ProductCatalogItem>();

        public ICollection<ProductCatalogItem> allProducts
        {
            get { return products; }
        }

        public static ProductCatalog LoadDefaultCatalog()
        {
            TextAsset asset = Resources.Load<TextAsset>("IAPProductCatalog");
            if (asset == null)
            {
                return new ProductCatalog();
            }
            JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
            options.Converters.Add(new JsonStringEnumConverter());
            return JsonSerializer.Deserialize<ProductCatalog>(asset.text, options);
        }
    }

    /// <summary>
    /// Only the id, type and store ids of each product are kept, and other keys in the catalog JSON
    /// are skipped; Unity IAP's item also carries descriptions and other settings.
    /// </summary>
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;

        [JsonInclude]
        List<StoreID> storeIDs = new List<StoreID>();

        public ICollection<StoreID> allStoreIDs
        {
            get { return storeIDs; }
        }
    }

    public class StoreID
    {
        public string store;
        public string id;
    }
}
