// Stand-in for the ad service: the menu's play button asks it for an ad by SendMessage("showAd").
// It counts the requests and prints a line; it shows no ad.
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
    public static int requests;

    public virtual void showAd()
    {
        requests++;
        System.Console.WriteLine("ad: request " + requests + " (the stand-in shows no ad)");
    }
}
