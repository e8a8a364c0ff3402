/*
 * Writes instant messages into one Text; Awake sets the static instance that other scripts call
 * through.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCameraController : MonoBehaviour
{
    public static MainCameraController instance;
    public Text textInstantMessage;

    void Awake() => instance = this;

    public void ShowInstantMessage(string str) => textInstantMessage.text = str;
}
