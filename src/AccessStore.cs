/*
 * Opens a store or review address read from CentralManager.SettingData, chosen by the serialized
 * accessType, either when the object is clicked or when OnAccess is called.
 */
using UnityEngine;

public class AccessStore : MonoBehaviour
{
    [SerializeField, Header("ストア")]
    AccessType accessType;

    enum AccessType {

        Store,
        Review
    }

    string storeURL;

    void Start () {
		
	}

    void OnMouseDown()
    {
        OnAccess();
    }

    /// <summary>
    /// ストア起動
    /// </summary>
    public void OnAccess()
    {
        // Each enum value has its own branch, and both branches read the Android address fields.
        if (accessType == AccessType.Store)
        {
            AccessToStore();
        }
        else if (accessType == AccessType.Review)
        {
            AccessToReview();
        }
    }

    void AccessToStore()
    {
            storeURL = CentralManager.SettingData.AddressData.StoreURL_Android;

        //URLをブラウザで起動
        Application.OpenURL(storeURL);
    }

    /// <summary>
    /// Besides opening the review address, stores the string "True" under the PlayerPrefs key
    /// "Review" as a record that the page was opened.
    /// </summary>
    void AccessToReview()
    {

            storeURL = CentralManager.SettingData.AddressData.ReviewUrl_Android;

        
        //URLをブラウザで起動
        Application.OpenURL(storeURL);

        //レビューに行ったことを記録しておく
        PlayerPrefs.SetString("Review", "True");
    }
}
