// The start: builds the scenes, as the Unity editor would, and plays them.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static AudioSource music;
    public static TgSom som;
    public static MudarTela buttons;
    public static CardMatching stage;
    public static Text text;
    static Stopwatch clock = Stopwatch.StartNew();

    public static void Register()
    {
        SceneManager.scenes["0-Menu"] = () =>
        {
            music = new GameObject().AddComponent<AudioSource>();
            music.gameObject.AddComponent<Musica>();
            som = new GameObject().AddComponent<TgSom>();
            som.audio = music;
            Buttons(null);
        };
        SceneManager.scenes["1-Fase"] = () =>
        {
            var cards = Enumerable.Range(0, 8);
            stage = new GameObject().AddComponent<CardMatching>();
            stage.nomeFase = "1-Fase";
            stage.backCard = cards.Select(i => new GameObject()).ToArray();
            // Two consecutive cards share a letter: cards 0 and 1 get A, 2 and 3 get B, up to 6
            // and 7 with D, so the stage holds four pairs.
            stage.frontCard = cards.Select(i => new GameObject { tag = "ABCD"[i / 2] + "" }).ToArray();
            // Columns are i % 4 and rows are i / 4, a four-by-two grid: card 5 sits at column 1,
            // row 1.
            stage.cardLocksX = cards.Select(i => (float)(i % 4)).ToArray();
            stage.cardLocksY = cards.Select(i => (float)(i / 4)).ToArray();
            Buttons(stage.myTimer = new GameObject().AddComponent<Text>());
        };
        // The results scene puts ResultadoTempo on the same object as the text that Buttons
        // returns.
        SceneManager.scenes["8-Tempo"] = () => Buttons(new GameObject().AddComponent<Text>()).gameObject.AddComponent<ResultadoTempo>();
    }

    static Text Buttons(Text shown)
    {
        buttons = new GameObject().AddComponent<MudarTela>();
        return text = shown;
    }

    static bool OnStage => SceneManager.loadedScene == "1-Fase";
    static bool Shown(GameObject g) => SceneManager.objects.Contains(g);
    /// <summary>
    /// Counts face-up cards whose objects are still in the scene list; null before any stage has
    /// been built.
    /// </summary>
    static int? Up() => stage?.frontCard.Count(f => Shown(f) && f.activeSelf);

    static void Frame()
    {
        // Each frame lasts as long as the real time since the last one, so frame time includes the
        // wait for the next input line.
        PlayerLoop.RunFrame((float)clock.Elapsed.TotalSeconds);
        clock.Restart();
    }

    // A frame, so that a new scene starts, then the screen.
    static void Show()
    {
        Frame();
        var screen = $"{SceneManager.loadedScene}  {text?.text}  music {(music.mute ? "muted" : "on")}  ";
        if (OnStage)
            screen += string.Concat(Enumerable.Range(0, 8).OrderBy(i => stage.cardLocksY[i] * 4 + stage.cardLocksX[i])
                .Select(i => "[" + (!Shown(stage.backCard[i]) ? " " : stage.frontCard[i].activeSelf ? stage.frontCard[i].tag : i + "") + "]"));
        Console.WriteLine(screen);
    }

    static void Click(string line)
    {
        // An index out of range gives null, which is never in the scene list, so the input falls
        // through to the other buttons and ends as unknown.
        if (OnStage && int.TryParse(line, out int n) && Shown(stage.backCard.ElementAtOrDefault(n))) stage.CardCaptor(n);
        else if (line.StartsWith("tela ")) buttons.chamarTela(line.Substring(5));
        else if (line == "som" && Shown(som.gameObject)) som.ligaDesligaSom();
        else if (line == "sair") buttons.FecharJogo();
        else Console.WriteLine("No such button: " + line);
    }

    public static void Main()
    {
        Register();
        SceneManager.LoadScene("0-Menu");
        Show();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Frame();
            Click(line);
            Show();
            // While two cards are up, frames keep running every 10 ms until that count changes,
            // and then the new state is shown.
            if (Up() != 2) continue;
            while (Up() == 2) { Thread.Sleep(10); Frame(); }
            Show();
        }
    }
}
