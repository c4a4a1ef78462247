/*
 * Start reads the version and recipient address from CentralManager settings, then builds the
 * escaped subject and body once. OpenMailer only joins stored strings, so it relies on Start
 * having run and does not pick up settings changed later.
 */
using UnityEngine;
using System;

/// <summary>
/// Builds a mailto link with the product name and version in the subject and a note and the device in the
/// body.
/// </summary>
public class MailForm : MonoBehaviour
{
    #region フィールド

    private DeviceInfo deviceInfo;

    private string mailAdress;
    private string subjectText;
    private string applyVersion;
    private string bodyText;

    private const string new_line_string = "\n";

    private const string caution_statement = "※不具合が生じた際は、ご使用の機種・OSのバージョンを\nお伝え頂けますと幸いです。";

    #endregion

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {
        // Created before CreateText runs, because the body reads its deviceName and OS_Names.
        deviceInfo = new DeviceInfo();


        applyVersion = CentralManager.SettingData.PlayerSettingData.PackageSetting.Version;
        
        mailAdress = CentralManager.SettingData.AddressData.BRIDALIA_Mail_Address;

        CreateText();
    
    }//Start()
    #endregion

   void CreateText()
    {
        string gameName = CentralManager.SettingData.PlayerSettingData.PackageSetting.ProductName;
        subjectText = PublicMethod.StringBuild("問い合わせ ",  " ", gameName," ver", applyVersion);
        bodyText = PublicMethod.StringBuild(new_line_string,
                                    new_line_string,
                                    new_line_string,
                                    caution_statement, new_line_string, deviceInfo.deviceName, " ", deviceInfo.OS_Names, new_line_string);
        // EscapeDataString percent-encodes the text so that newlines, spaces and Japanese
        // characters survive inside the mailto query. A newline becomes %0A and a space %20.
        bodyText = Uri.EscapeDataString(bodyText);
        subjectText = Uri.EscapeDataString(subjectText);

        Debug.Log(" bodytext =======  " + bodyText);
    }
    

    public void OpenMailer()
    {
        // Subject and body are already escaped and are joined as they are. Escaping them again
        // would turn each % into %25.
        string mailtoUrl = PublicMethod.StringBuild("mailto:", mailAdress, "?subject=", subjectText, "&body=", bodyText);
        Application.OpenURL(mailtoUrl);
    }
    
}//MailForm
