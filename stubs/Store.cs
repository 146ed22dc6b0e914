// Stand-in for the app store's billing (namespace UnityEngine.Purchasing): no payment can be made
// here, so every purchase is answered unpaid. Only a test's own call to AnswerPaidInTest makes it
// answer paid.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        static bool answerPaid;

        public static void AnswerPaidInTest(bool paid) { answerPaid = paid; }

        public static void Purchase(string productId, Action<string, bool> onResult)
        {
            onResult(productId, answerPaid);
        }
    }
}
