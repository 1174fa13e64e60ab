/*
 * Stand-in for the app store's billing service, used by IAPManager alone. No store is reached and
 * nothing was bought: a restore finds no owned product.
 */
namespace UnityEngine.Purchasing
{
    public class Store
    {
        public static Store instance = new Store();

        // The ids of the products that the user owns.
        public virtual string[] RestoreTransactions()
        {
            return new string[0];
        }
    }
}
