// Stand-in for Unity IAP, the store: IAP.cs names only its namespace. No purchase is made here;
// IAP.Donated is the store's call after a real payment, and only a test calls it.
namespace UnityEngine.Purchasing { }
