using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
    public Tests() => Program.Register();

    [Fact]
    public void WholeStageEndsOnResultsWithSavedTime()
    {
        SceneManager.LoadScene("1-Fase");
        PlayerLoop.RunFrame(5);
        for (int i = 0; i < 8; i++)
        {
            Program.stage.CardCaptor(i);
            PlayerLoop.RunFrame(i % 2);
        }
        PlayerLoop.RunFrame(1);
        Assert.Equal("8-Tempo", SceneManager.loadedScene);
        Assert.Equal("0:13", Program.text.text);
    }
}
