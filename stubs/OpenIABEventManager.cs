// Stand-in for the in-app billing service's plug-in object "OpenIABEventManager": every purchase is
// answered unpaid and grants nothing; it prints what it was asked and remembers it.
using System.Collections.Generic;
using UnityEngine;

public class OpenIABEventManager : MonoBehaviour
{
    public readonly List<string> asked = new List<string>();

    public void MyPurchase(string productId)
    {
        print("OpenIABEventManager stand-in: " + productId + " not paid");
        asked.Add(productId);
    }
}
