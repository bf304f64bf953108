// Stands in for Unity IAP 1.x receipt validation: the validator, its exception and the tangles' Obfuscator.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public static class Obfuscator
    {
        /// <summary>Decodes nothing: the tangles' data is given back as it is (the owner's rule).</summary>
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            return data;
        }
    }

    /// <summary>
    /// Checks a receipt's signature with the store's key from the trust material it holds (Google's public
    /// key, the public key of Apple's root certificate) and that the purchase is for this app.
    /// </summary>
    public class CrossPlatformValidator
    {
        private readonly byte[] googlePublicKey;
        private readonly byte[] appleRootCert;
        private readonly string appBundleId;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            this.googlePublicKey = googlePublicKey;
            this.appleRootCert = appleRootCert;
            this.appBundleId = appBundleId;
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            var receipt = JsonDocument.Parse(unityIAPReceipt).RootElement;
            string store = receipt.GetProperty("Store").GetString();
            var payload = JsonDocument.Parse(receipt.GetProperty("Payload").GetString()).RootElement;
            string json = payload.GetProperty("json").GetString();
            using (RSA key = StoreKey(store))
            {
                if (!key.VerifyData(Encoding.UTF8.GetBytes(json), Convert.FromBase64String(payload.GetProperty("signature").GetString()),
                    HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1))
                    throw new IAPSecurityException("Receipt signature does not match the " + store + " key");
            }
            var purchase = JsonDocument.Parse(json).RootElement;
            if (purchase.GetProperty("packageName").GetString() != appBundleId)
                throw new IAPSecurityException("Receipt is for another app");
            string id = purchase.GetProperty("orderId").GetString();
            string product = purchase.GetProperty("productId").GetString();
            DateTime date = DateTimeOffset.FromUnixTimeMilliseconds(purchase.GetProperty("purchaseTime").GetInt64()).UtcDateTime;
            if (store == AppleAppStore.Name)
                return new IPurchaseReceipt[] { new AppleInAppPurchaseReceipt { transactionID = id, productID = product, purchaseDate = date,
                    quantity = 1, originalTransactionIdentifier = id } };
            return new IPurchaseReceipt[] { new GooglePlayReceipt { transactionID = id, productID = product, purchaseDate = date,
                purchaseToken = purchase.GetProperty("purchaseToken").GetString(),
                purchaseState = (GooglePurchaseState)purchase.GetProperty("purchaseState").GetInt32() } };
        }

        /// <summary>The store's public key read from the trust material; throws when the material holds none.</summary>
        private RSA StoreKey(string _store)
        {
            try
            {
                if (_store == AppleAppStore.Name)
                {
                    using (var root = X509CertificateLoader.LoadCertificate(appleRootCert))
                        return root.GetRSAPublicKey();
                }
                var key = RSA.Create();
                int read;
                key.ImportSubjectPublicKeyInfo(googlePublicKey, out read);
                return key;
            }
            catch (CryptographicException e)
            {
                throw new IAPSecurityException("No " + _store + " key in the trust material: " + e.Message);
            }
        }
    }
}
