/*
 * Turns a reward into a localized instant message, for example "You are rewarded with 10 coins",
 * through MainCameraController.instance.
 */
using UnityEngine;

public class MyMitano : MonoBehaviour
{
    public static MyMitano instance;

    void Awake() => instance = this;

    public void ShowRewardedMessage(string strType, double fAmount)
    {
        MainCameraController.instance.ShowInstantMessage(MyAnqi.NSLocalizedString("You are rewarded with") + " " + fAmount + " " + strType);
    }
}
