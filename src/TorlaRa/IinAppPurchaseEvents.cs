/*
 * Contract with one method, given the SKU string of a successful purchase.
 */
namespace TorlaRa
{
    public interface IinAppPurchaseEvents
    {
        void PurchaseSuccessful(string SKU);
    }
}
