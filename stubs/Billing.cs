// Stand-in for the store's billing service, which can't be had here: it answers every purchase
// unpaid. Only a test's own call (the internal paid switch) makes it answer paid.
namespace Billing
{
    public static class BillingService
    {
        internal static bool paid;

        /// <summary>Asks the service to buy a product; true only when it was paid for.</summary>
        public static bool Purchase(string productId) => paid;
    }
}
