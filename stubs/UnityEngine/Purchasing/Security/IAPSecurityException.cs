using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : System.Exception
    {
    }
}
