/*
 * Flips the mute flag of the assigned AudioSource each time ligaDesligaSom is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TgSom : MonoBehaviour
{

    public bool mute;
    public AudioSource audio;

    public void ligaDesligaSom()
    {
        if (audio.mute)
        {
            audio.mute = false;
        }
        else
        {
            audio.mute = true;
        }
    }
}
