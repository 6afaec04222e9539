using UnityEngine;

public class Musica : MonoBehaviour
{
    static Musica tocando;
    private void Start()
    {
        // Keeps the music object alive across scene loads, until a scene brings its own.
        if (tocando != null) Destroy(tocando.gameObject);
        tocando = this;
        DontDestroyOnLoad(this);
    }
}
