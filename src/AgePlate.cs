/*
 * Shows the number of days since the saved raise start date of the current main room, recomputed
 * whenever MainRoom reports a new room number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AgePlate : MonoBehaviour,INotify<int>
{
    [SerializeField]
    private Text ageText;

    //*********************************
    private void Reset()
    {
        ageText = GetComponent<Text>();
    }

    //**********************************
    private void Start()
    {
        MainRoom.AddChangeMainRoomNoEvent(this);
    }

    //**************************
    public void OnChange(int _roomNo)
    {
        DateTime startDate = SaveData.LoadStartRaiseDay(_roomNo);
        int days = DateTime.Now.Subtract(startDate).Days;
        // Only whole days count, and the clamp makes a future start date show 0 and caps long runs
        // at 999; a start 3 days and 5 hours ago gives "(3日目)".
        days = Mathf.Clamp(days, 0, 999);
        ageText.text = PublicMethod.StringBuild("(", days, "日目)");
    }
}
