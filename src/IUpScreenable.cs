/*
 * Adds an Up call to anything that can be selected and used.
 */
using UnityEngine;

public interface IUpScreenable: ISelectable{
    void Up();
}
