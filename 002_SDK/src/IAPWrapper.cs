/*
 * Abstract store front: a subclass puts itself in Instance, and the static Purchase forwards each
 * request to it, or logs that no store is ready.
 */
using UnityEngine;

/// <summary>
/// Store wrapper. Handles initialization and purchases.
/// </summary>
public abstract class IAPWrapper : MonoBehaviour
{
    protected static IAPWrapper Instance = null;

    public static void Purchase(string pBundle)
    {
        if(Instance != null)
        {
            Instance.Buy(pBundle);
        }
        else
        {
            Debug.LogError("Store not initialized ");
        }
    }

    public abstract void Buy(string pBundle);
}
