/*
 * Holds a dialog's main and sub button text, its message type and whether it is enabled; the
 * constructor fills all four fields.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public struct structDialogMessage
{

    public string strButton;
    public string strButtonSub;
    public UnityDialogMessageType iMessageIndex;
    public bool bEnabled;
    public structDialogMessage(string strMain, string strSub, bool bEnabled0, UnityDialogMessageType iMessageType)
    {
        strButton = strMain; strButtonSub = strSub; iMessageIndex = iMessageType;
        bEnabled = bEnabled0;
    }
}
