// Stand-in for Unity IAP (a billing service, not rebuilt here): the product the store hands on after a
// paid purchase, and a store that answers every purchase unpaid.
using System;

namespace UnityEngine.Purchasing
{
    public class Product
    {
    }

    public static class Store
    {
        public static bool Buy(string product)
        {
            Console.WriteLine("Store: " + product + " not paid");
            return false;
        }
    }
}
