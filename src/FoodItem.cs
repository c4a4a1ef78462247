/*
 * Abstract Item subclass that adds a stock field and an inspector-set food ID.
 */
using UnityEngine;

public abstract class FoodItem : Item
{
    protected int stock;
    [SerializeField] protected FoodID foodId;
}
