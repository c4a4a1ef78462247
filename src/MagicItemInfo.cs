/// <summary>
/// Holds two magic bottle states in NotificationObjects: whether the stop-growth bottle is bought
/// and how many grow bottles are held. The constructor sets both starting values, and the getters
/// return the wrappers rather than raw values.
/// </summary>
public class MagicItemInfo
{
    //通知を飛ばしたい
    private NotificationObject<bool> isBuyMagicStopButtle = new NotificationObject<bool>();      //魔法の瓶-主人公の成長停止を買ったかどうか
    private NotificationObject<int> magicGrowButtleCount = new NotificationObject<int>();        //持ってる魔法の瓶-主人公の成長促進の個数

    
    /// <summary>
    /// すでに魔法のビン-主人公の成長停止を買っているか、魔法のビン-主人公の成長促進を何個持っているかをセットしておく。
    /// </summary>
    public MagicItemInfo (bool _magicStop, int _magicGrow)
    {
        isBuyMagicStopButtle.Value = _magicStop;
        magicGrowButtleCount.Value = _magicGrow;
    }


    public NotificationObject<bool> IsBuyMagicStopButtle{ get{ return isBuyMagicStopButtle;}}
    public NotificationObject<int> MagicGrowButtleCount{ get{ return magicGrowButtleCount;}}
}
