using UnityEngine;
using UnityEngine.UI;

public class ResultadoTempo : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {   
        string ultimaFase = PlayerPrefs.GetString("ultimaFase");
        // Reads the time saved under the name of the last finished stage.
        float ultimoTempo = PlayerPrefs.GetFloat(ultimaFase);
        // Formats as minutes:seconds, so for example 125.7 s shows as "2:05".
        int minutes = (int)ultimoTempo / 60;
        int seconds = (int)ultimoTempo % 60;
        GetComponent<Text>().text = "" + minutes + ":" + seconds.ToString("00");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
