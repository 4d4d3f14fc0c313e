/*
 * Initializes Unity Ads on Awake with the inspector-set game ID and test mode off, so
 * Advertisement calls elsewhere can work; unsupported platforms only log a message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAdsInit : MonoBehaviour
{
    public string UnityAdsId;

    void Start()
    {
        

    }
    void Awake()
    {
        
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(UnityAdsId, false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

    }

    


   
}
