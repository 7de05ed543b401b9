/*
 * Identifies purchase channels; the Microsoft store channel is the only value.
 */
namespace BraveVan
{
    public enum PurchaseChannel
    {
        Purchase_MS = 0,
    }
}
