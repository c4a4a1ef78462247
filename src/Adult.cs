/*
 * An adult creature that answers game events with a facial expression and a line of dialogue. Most
 * reactions pick a dialogue source by affection through ChooseSerifForLoveryValue, or take
 * sadSerif for disliked items. They then let ChangeExpressionForAttitude set the face from that
 * source and show a random line for the situation. Lines come from SerifData.AdultSerifList,
 * indexed by this creature's MyId, and go to SerifAreaUI.
 */
using UnityEngine;



public class Adult : Creature
{
    // Use this for initialization
    void Awake()
    {
        // Runs Creature's Initialize in Awake, before any reaction can be triggered.
        Initialize();
    }
    /// <summary>
    /// Each of the three face methods logs and then calls the matching Creature face helper.
    /// </summary>
    public override void Cry()
    {
        Debug.Log("Cry face ==================== Adult");
        ShowCryFace();
    }
    public override void Normally()
    {
        Debug.Log("Normally face ==================== Adult");
        ShowNormalFace();
    }
    public override void Smile()
    {
        Debug.Log("Smile face ==================== Adult");
        ShowSmileFace();
    }
    /// <summary>
    /// Unlike the reactions, Talk takes the dialogue source, situation and line number from the
    /// caller and shows that exact line rather than a random one.
    /// </summary>
    public override void Talk(IGetSerifable _getSerifable, SerifSituation _situation, int _serifNo)
    {
        // MyId cast to int is the list index, so every id value needs an entry in AdultSerifList;
        // an id whose value is 2 reads the third element.
        int listIndex = (int)MyId;
        AdultSerifData serifData = SerifData.AdultSerifList[listIndex];
        string serif = _getSerifable.GetSerif(serifData, _situation, _serifNo);
        SerifAreaUI.ShowSerifText(serif);
    }
    public override void OnEatFood()
    {
        IGetSerifable getSerifable = ChooseSerifForLoveryValue();

        ChangeExpressionForAttitude(getSerifable);

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnGetFood);
        SerifAreaUI.ShowSerifText(serif);

    }
    /// <summary>
    /// Always uses sadSerif, whatever the affection value, with the same OnGetFood situation as
    /// OnEatFood, so only the mood of the line and the face differ.
    /// </summary>
    public override void OnEatHateFood()
    {
        IGetSerifable getSerifable = sadSerif;

        ChangeExpressionForAttitude(getSerifable);

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnGetFood);
        SerifAreaUI.ShowSerifText(serif);
    }
    public override void OnPlayToy()
    {
        IGetSerifable getSerifable = ChooseSerifForLoveryValue();

        ChangeExpressionForAttitude(getSerifable);

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnGetPlay);
        SerifAreaUI.ShowSerifText(serif);
    }
    /// <summary>
    /// Mirrors OnEatHateFood for toys: a sad source and the OnGetPlay situation.
    /// </summary>
    public override void OnPlayHateToy()
    {
        IGetSerifable getSerifable = sadSerif;

        ChangeExpressionForAttitude(getSerifable);

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnGetPlay);
        SerifAreaUI.ShowSerifText(serif);
    }
    public override void OnCommunicate()
    {
        IGetSerifable getSerifable = ChooseSerifForLoveryValue();

        ChangeExpressionForAttitude(getSerifable);

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnGetCommunicate);
        SerifAreaUI.ShowSerifText(serif);
    }
    /// <summary>
    /// Hungry and full lines are fixed per creature: no random pick and no expression change.
    /// </summary>
    public override void ImHungry()
    {
        int listIndex = (int)MyId;
        string serif = SerifData.AdultSerifList[listIndex].HungrySerif;
        SerifAreaUI.ShowSerifText(serif);
    }
    public override void ImFully()
    {
        int listIndex = (int)MyId;
        string serif = SerifData.AdultSerifList[listIndex].FullySerif;
        SerifAreaUI.ShowSerifText(serif);
    }
    /// <summary>
    /// Chooses the source by affection like the other reactions, but leaves the face as it is and
    /// shows the line in Goodbye mode.
    /// </summary>
    public override void IWontGoodBye()
    {
        IGetSerifable getSerifable = ChooseSerifForLoveryValue();

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnGoodBye);
        SerifAreaUI.ShowSerifText(serif, SerifMode.Goodbye);
    }
    public override void OnTapReaction()
    {
        Reaction();
    }

    /// <summary>
    /// A tap takes the same affection-based path as feeding, with the OnTapReaction situation.
    /// </summary>
    void Reaction()
    {
        IGetSerifable getSerifable = ChooseSerifForLoveryValue();

        ChangeExpressionForAttitude(getSerifable);

        int listIndex = (int)MyId;
        string serif = getSerifable.GetRandomSerif(SerifData.AdultSerifList[listIndex], SerifSituation.OnTapReaction);
        SerifAreaUI.ShowSerifText(serif);
    }

    void AdReaction()
    {
        int listIndex = (int)MyId;
        string serif = SerifData.AdultSerifList[listIndex].AdSerif;

        string username = GameManager.PlayerName;

        serif = serif.Replace("○○", username);

        AdSerifAreaUI.ShowSerifText(serif);
    }

}
