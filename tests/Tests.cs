/*
 * Tests drive Program's scenes without the console loop, loading scenes directly and calling
 * PlayerLoop.RunFrame with chosen frame lengths so every timed step is fixed. Each test starts by
 * loading a scene, which clears objects left by earlier tests except those marked kept, while
 * Program's statics keep pointing at whatever was built last.
 */
using System.Linq;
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
        // Cards 0 and 1, 2 and 3, and so on share a letter, so each two captures make a pair; the
        // frame of 5 seconds plus 0 or 1 after each capture adds up to 9 seconds.
        for (int i = 0; i < 8; i++)
        {
            Program.stage.CardCaptor(i);
            PlayerLoop.RunFrame(i % 2);
        }
        PlayerLoop.RunFrame(1);
        Assert.Equal("8-Tempo", SceneManager.loadedScene);
        Assert.Equal("0:09", Program.text.text);
    }

    [Fact]
    public void StageShufflesShowsTurnsBackAndIgnoresClicksInPause()
    {
        SceneManager.LoadScene("1-Fase");
        var stage = Program.stage;
        var front = stage.frontCard;
        float[] slots = { 0, 1, 2, 3, 4, 5, 6, 7 };
        // With x equal to y in every slot, the checks below show the shuffle moves whole slots and
        // uses each one once.
        stage.cardLocksX = [.. slots];
        stage.cardLocksY = [.. slots];
        PlayerLoop.RunFrame(65.4f);
        Assert.Equal("1:05", stage.myTimer.text);
        var at = stage.backCard.Select(b => b.transform.localPosition);
        Assert.All(at, p => Assert.Equal(p.x, p.y));
        Assert.Equal(slots, at.Select(p => p.x).OrderBy(x => x));
        // Cards 0 and 2 carry different letters, so this pair is expected to turn back after two
        // half-second frames.
        stage.CardCaptor(0);
        stage.CardCaptor(2);
        PlayerLoop.RunFrame(0.5f);
        stage.CardCaptor(0);
        Assert.True(front[0].activeSelf && front[2].activeSelf);
        PlayerLoop.RunFrame(0.5f);
        Assert.False(front[0].activeSelf || front[2].activeSelf);
        stage.CardCaptor(3);
        Assert.True(front[3].activeSelf);
        stage.CardCaptor(3);
        Assert.False(front[3].activeSelf);
    }

    [Fact]
    public void ScreensChangeAndQuit()
    {
        SceneManager.LoadScene("0-Menu");
        var menu = Program.buttons;
        menu.chamarTela("8-Tempo");
        Assert.DoesNotContain(menu.gameObject, SceneManager.objects);
        // No scene has that name, so loading fails and 8-Tempo stays loaded.
        Program.buttons.chamarTela("9-Nada");
        Assert.Equal("8-Tempo", SceneManager.loadedScene);
        Program.buttons.FecharJogo();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void MusicSurvivesSceneChange()
    {
        SceneManager.LoadScene("0-Menu");
        PlayerLoop.RunFrame(0);
        var first = Program.music.gameObject;
        Program.buttons.chamarTela("1-Fase");
        Assert.Contains(first, SceneManager.objects);
        Assert.False(Program.music.mute);
        Program.buttons.chamarTela("0-Menu");
        PlayerLoop.RunFrame(0);
        Assert.DoesNotContain(first, SceneManager.objects);
    }

    [Fact]
    public void SoundButtonFlipsMute()
    {
        SceneManager.LoadScene("0-Menu");
        Program.som.ligaDesligaSom();
        Assert.True(Program.music.mute);
        Program.som.ligaDesligaSom();
        Assert.False(Program.music.mute);
    }
}
