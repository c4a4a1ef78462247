/*
 * Abstract Item subclass that adds an inspector-set toy ID.
 */
using UnityEngine;

public abstract class ToyItem : Item
{
    [SerializeField] protected ToyID toyId;
}
