/*
 * Abstract entry point for purchases: the concrete store wrapper sets the static Instance, and
 * Purchase forwards to its Buy or logs an error when Instance is unset.
 */
using UnityEngine;

namespace Mimenia.SDK.IAP
{
    public abstract class IAPWrapper : MonoBehaviour
    {
        protected static IAPWrapper Instance;

        public abstract void Buy(string pBundle);

        public static void Purchase(string pBundle)
        {
            if (Instance != null)
            {
                Instance.Buy(pBundle);
            }
            else
            {
                Debug.LogError("Store not initialized ");
            }
        }
    }
}
