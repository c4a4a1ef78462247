using System;
/// <summary>
/// nend の広告枠のキー
/// </summary>
[Serializable]
public struct AdApiKey
{
    public string apiKey;
    public string spotID;
}
