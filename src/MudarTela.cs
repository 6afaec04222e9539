/*
 * Button handlers that load a scene by name or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MudarTela : MonoBehaviour
{
    public void chamarTela(string nome)
    {
        SceneManager.LoadScene(nome);       
    }
    public void FecharJogo()
    {

        Application.Quit();
    }
}
