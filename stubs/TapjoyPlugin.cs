// Stand-in for the offer-wall service's plug-in object "TapjoyPlugin": it shows no offers and grants
// nothing; it prints what it was asked and remembers it.
using System.Collections.Generic;
using UnityEngine;

public class TapjoyPlugin : MonoBehaviour
{
    public readonly List<string> asked = new List<string>();

    public void showTapJoyOffers() { print("TapjoyPlugin stand-in: showTapJoyOffers"); asked.Add("showTapJoyOffers"); }
}
