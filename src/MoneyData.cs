/*
 * Holds the player's money in one static NotificationObject<long>, loaded from PlayerPrefs on
 * Awake and saved as text after every change. GetMoney and UseMoney ignore negative amounts and
 * clamp the result to between 0 and GameManager.MaxMoneyValue. Spending more than is held
 * therefore leaves 0 rather than a negative balance. Listeners attach directly to the value's
 * action.
 */
using UnityEngine;
using UnityEngine.Events;

public class MoneyData : MonoBehaviour {

    private static NotificationObject<long> moneyValue = new NotificationObject<long>();

    [SerializeField]
    float saveInterval;
    
    void Awake()
    {
        moneyValue.Value = LoadMoneyData();
    }

    public static  void GetMoney(int _moneyValue)
    {
        if(_moneyValue < 0){return ;}

        long changeMoney = moneyValue.Value;
        changeMoney += _moneyValue;
        // For example, holding 90 with a maximum of 100, getting 30 stores 100.
        changeMoney = MathO.Clamp(changeMoney,0,GameManager.MaxMoneyValue);
        moneyValue.Value = changeMoney;
        SaveMoneyData();
    }
    public static void UseMoney(int _moneyValue)
    {
        if(_moneyValue < 0){return ;}

        long changeMoney = moneyValue.Value;
        changeMoney -= _moneyValue;
        changeMoney = MathO.Clamp(changeMoney,0,GameManager.MaxMoneyValue);
        moneyValue.Value = changeMoney;
        SaveMoneyData();
    }

    /// <summary>
    /// Spending is allowed when the balance minus the price is not negative; a price of 0 or below
    /// is always affordable.
    /// </summary>
    public static bool HasMoney(int _value)
    {
        long money = moneyValue.Value - _value;
        return money >= 0;
    }

    public static void ToZero()
    {
        moneyValue.Value = 0;
        SaveMoneyData();
    }

    public static void ToMax()
    {
        moneyValue.Value = GameManager.MaxMoneyValue;
        SaveMoneyData();
    }

    public static void AddOnChangeValueAction(UnityAction<long> _action)
    {
        moneyValue.action += _action;
    }

    public static void RemoveOnChangeValueAction(UnityAction<long> _action)
    {
        moneyValue.action -= _action;
    }

    public static void SaveMoneyData()
    {
        PlayerPrefs.SetString("MoneyData",moneyValue.Value.ToString());
    }

    public static long LoadMoneyData()
    {
        string savedValue = PlayerPrefs.GetString("MoneyData", string.Empty);
        if(string.IsNullOrEmpty(savedValue))
        {
            return 0;
        }
        // A stored value that isn't a whole number makes long.Parse throw.
        return long.Parse(savedValue);
    }

    public static void Reflesh()
    {
        moneyValue.Value = moneyValue.Value;
    }
}
