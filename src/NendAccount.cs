/*
 * Holds one ad API key for Android and one for iOS.
 */
using UnityEngine;

[System.Serializable]
public struct NendAccount {
    public AdApiKey android;
    public AdApiKey iOS;
}
