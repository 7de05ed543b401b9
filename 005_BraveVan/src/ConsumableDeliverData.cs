/*
 * Holds one consumable transaction's two IDs and delivered flag, and turns it into and back from a
 * JSON object through Yodo1JSON. DeSerialize reads exactly the three keys Serialize writes, so the
 * two must change together.
 */
using System.Collections.Generic;

namespace BraveVan
{
    /// <summary>
    /// A consumable transaction kept until the game has delivered it, stored as one JSON string.
    /// </summary>
    public class ConsumableDeliverData
    {
        public string TransactionID;
        public string ProductID;
        public bool hasDelivered;

        public ConsumableDeliverData(string transactionID, string productID, bool hasDelivered)
        {
            TransactionID = transactionID;
            ProductID = productID;
            this.hasDelivered = hasDelivered;
        }

        public static string Serialize(ConsumableDeliverData data)
        {
            return Yodo1JSON.Serialize(new Dictionary<string, object> { { "TransactionID", data.TransactionID }, { "ProductID", data.ProductID }, { "hasDelivered", data.hasDelivered } });
        }

        public static ConsumableDeliverData DeSerialize(string data)
        {
            var values = (Dictionary<string, object>)Yodo1JSON.Deserialize(data);
            // A missing key throws. The casts need a JSON string or null for each ID and a JSON
            // boolean for hasDelivered.
            return new ConsumableDeliverData((string)values["TransactionID"], (string)values["ProductID"], (bool)values["hasDelivered"]);
        }
    }
}
