// Stand-in for the Tenjin SDK: the attribution server is not rebuilt, so each call prints what it
// would send and with which key.
using System;
using System.Collections.Generic;

public class Tenjin
{
    static Dictionary<string, Tenjin> instances = new Dictionary<string, Tenjin>();

    string apiKey;

    /// <summary>
    /// One object per key.
    /// </summary>
    public static Tenjin getInstance(string apiKey)
    {
        Tenjin instance;
        if (!instances.TryGetValue(apiKey, out instance))
        {
            instance = new Tenjin { apiKey = apiKey };
            instances.Add(apiKey, instance);
        }
        return instance;
    }

    public void Connect()
    {
        Console.WriteLine("Tenjin [" + apiKey + "] connect");
    }

    public void SendEvent(string eventName)
    {
        Console.WriteLine("Tenjin [" + apiKey + "] event " + eventName);
    }

    public void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature)
    {
        Console.WriteLine("Tenjin [" + apiKey + "] transaction " + string.Join("|", productId, currencyCode, quantity, unitPrice, transactionId, receipt, signature));
    }
}
