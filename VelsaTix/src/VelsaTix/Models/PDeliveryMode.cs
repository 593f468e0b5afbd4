namespace VelsaTix.Models
{
    // How an order's card was delivered besides the app (PCardOrder.DeliveryMode, with DeliveryAddress).
    public enum PDeliveryMode
    {
    }
}
