/*
 * Gives the outcome of a purchase attempt, and whether an item is unowned, owned, or a consumable
 * bought repeatedly.
 */
namespace BraveVan
{
    public enum PurchaseResult
    {
        Success = 0,
        SuccessHasPurchased,
        SuccessButNeedWork,
        Cancel,
        Error,
    }

    public enum PurchaseState
    {
        NotPurchased = 0, // 未购买
        HasPurchased,//已购买
        Consumables,//消耗品 可多次购买
    }
}
