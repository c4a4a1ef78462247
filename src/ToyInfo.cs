/// <summary>
/// Records whether each of six toys has been bought, each in a NotificationObject&lt;bool&gt;:
/// bristle grass, ball, stuffed toy, game, rat toy and brush. The constructor takes the six flags
/// in that order; all are bool, so swapped arguments still compile. The getters return the
/// wrappers, so callers read or set ownership through their Value.
/// </summary>
public class ToyInfo
{
    //おもちゃ購入状態を管理
    private NotificationObject<bool> isBuyBristleGrass = new NotificationObject<bool>();     //猫じゃらし
    private NotificationObject<bool> isBuyBall = new NotificationObject<bool>();             //ボール
    private NotificationObject<bool> isBuyStuffedToy = new NotificationObject<bool>();       //ぬいぐるみ
    private NotificationObject<bool> isBuyGame = new NotificationObject<bool>();              //ゲーム
    private NotificationObject<bool> isBuyToyOfRat = new NotificationObject<bool>();        //ねずみのおもちゃ
    private NotificationObject<bool> isBuyBrush = new NotificationObject<bool>();            //ブラシ


    /// <summary>
    /// それぞれのおもちゃを買っているか買っていないかをセットしておく。
    /// </summary>
    public ToyInfo (bool _bristleGrass, bool _ball, bool _stuffedToy, bool _game, bool _rat, bool _brush)
    {
        isBuyBristleGrass.Value = _bristleGrass;
        isBuyBall.Value = _ball;
        isBuyStuffedToy.Value = _stuffedToy;
        isBuyGame.Value = _game;
        isBuyToyOfRat.Value = _rat;
        isBuyBrush.Value = _brush;
    }


    public NotificationObject<bool> IsBuyBristleGrass{ get{ return isBuyBristleGrass;}}
    public NotificationObject<bool> IsBuyBall{ get{ return isBuyBall;}}
    public NotificationObject<bool> IsBuyStuffedToy{ get{ return isBuyStuffedToy;}}
    public NotificationObject<bool> IsBuyGame{ get{ return isBuyGame;}}
    public NotificationObject<bool> IsBuyToyOfRat{ get{ return isBuyToyOfRat;}}
    public NotificationObject<bool> IsBuyBrush{ get{ return isBuyBrush;}}
}
