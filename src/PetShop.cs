/*
 * A stage that publishes itself as Current in Awake and, on a visit, has ShopOwner.Current talk.
 */
using UnityEngine;

public class PetShop : StageBase, IStage<PetShop>
{
    public static PetShop Current { get; private set; }

    //**********************************
    private void Awake()
    {
        Current = this;
    }

    //*************************
    public void OnVisit()
    {
        ShopOwner.Current.Talk();
    }
}
