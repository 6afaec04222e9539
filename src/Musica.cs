using UnityEngine;

public class Musica : MonoBehaviour
{
    private void Start()
    {
        // Keeps the music object alive across scene loads so playback does not restart.
        DontDestroyOnLoad(this);
    }
}
