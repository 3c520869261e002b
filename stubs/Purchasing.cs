// Stand-in for the store (UniPurchase.PurchaseManager) and Unity IAP's Product: the store answers
// unpaid and never delivers by itself; only a test's own call raises a delivery.
using System;
using UnityEngine.Purchasing;

namespace UniPurchase
{
    public class PurchaseManager
    {
        public static Action<Product> onProductDelivery;
    }
}

namespace UnityEngine.Purchasing
{
    public class Product
    {
        public string receipt;
        public ProductDefinition definition = new ProductDefinition();
        public ProductMetadata metadata = new ProductMetadata();

        public Product(string id, string isoCurrencyCode, decimal localizedPrice, string receipt)
        {
            definition.id = id;
            metadata.isoCurrencyCode = isoCurrencyCode;
            metadata.localizedPrice = localizedPrice;
            this.receipt = receipt;
        }
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class ProductMetadata
    {
        public string isoCurrencyCode;
        public decimal localizedPrice;
    }
}
