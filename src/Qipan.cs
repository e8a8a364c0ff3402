/*
 * Plays one-shot sounds, loading each clip from Resources by the file name stripped of its folder
 * and extension.
 */
using System.IO;
using UnityEngine;

public class Qipan
{
    public static Qipan instance;

    readonly AudioSource audioSource = new GameObject().AddComponent<AudioSource>();

    public void PlaySound(string strFile) => audioSource.PlayOneShot(Resources.Load<AudioClip>(Path.GetFileNameWithoutExtension(strFile)));
}
