namespace BraveVan
{
    /// <summary>
    /// A store product as the purchase manager lists it: its name, price text and state.
    /// </summary>
    public class PurductInfoData
    {
        public string Name;
        public string Price;
        public PurchaseState State;

        public PurductInfoData(string name, string price, PurchaseState state)
        {
            Name = name;
            Price = price;
            State = state;
        }
    }
}
