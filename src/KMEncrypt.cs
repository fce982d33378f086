/*
 * On Start, encrypts a sample JSON-like string with KMTools.Encrypt, decrypts it with the same key
 * and logs both results to check the round trip.
 */
using UnityEngine;

public class KMEncrypt : MonoBehaviour
{
    void Start()
    {
        Test();
    }

    void Test()
    {
        string str = KMTools.Encrypt("{user:28, aaa:47777}", "ENCRYPTION_KEY_PLACEHOLDER");
        string s = KMTools.Decrypt(str, "ENCRYPTION_KEY_PLACEHOLDER");
        Debug.Log("The encrypted str: " + str);
        Debug.Log("The decrypt : " + s);
    }
}
