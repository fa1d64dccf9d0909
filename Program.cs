// Hace la parte del editor: monta cada pantalla y corre sus fotogramas. Argumentos: CANDY MUSIC LEVEL...
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Pantalla;

// Both values go through int.Parse, so fewer than two arguments or a non-numeric one throws before
// any screen is built. They are stored before the first Correr because the tests show the mode
// label and mixer volume following these settings once a frame has run.
PlayerPrefs.SetInt("CANDY", int.Parse(args[0]));
PlayerPrefs.SetInt("MUSIC", int.Parse(args[1]));
// One mixer group is shared by the start and game screens, so the volume read after the start
// screen is the value its single frame left in it.
var mezcla = new AudioMixerGroup();

// Pantalla de inicio
var texto = Inicio();
Musica(1, mezcla);
// Correr(0) still runs one 1/60 s frame, which gives each new component its Start and one Update.
Correr(0);
Console.WriteLine($"{texto.text}, volume {mezcla.audioMixer["volume"]} dB");

// Pantalla de juego
Engine.NewScene();
var (juego, micro, aguja1, aguja2) = Juego();
// The three sources are, in order, the main track, the countdown and the victory, which is how
// Fuente(0), Fuente(1) and Fuente(2) index them.
var musica = Musica(3, mezcla);
Correr(0);
musica.setMusic(PlayerPrefs.GetInt("CANDY"));
musica.repCuentaAtras();
musica.repMainMusic();
Console.WriteLine($"music {musica.Fuente(0).clip.name}, playing {musica.Fuente(0).isPlaying}, countdown {musica.Fuente(1).isPlaying}");
foreach (string nivel in args.Skip(2))
{
    // For each level the turn passes to player 1 and then player 2, and each turn hears one fresh
    // frame of sound.
    for (juego.ActualPlayer = 1; juego.ActualPlayer <= 2; juego.ActualPlayer++)
    {
        // 735 samples is one 1/60 s frame at the 44100 Hz rate AudioSC records at.
        Oir(float.Parse(nivel));
        Correr(0);
        Console.WriteLine($"level {nivel}, player {juego.ActualPlayer}'s turn: loudness {micro.loudness}, needles {Agujas()}");
    }
}
// With status 2 both needles rest at 0.
juego.gamestatus = 2;
Correr(0);
Console.WriteLine($"status 2: needles {Agujas()}");
musica.repVictoria();
// The tests show the victory source gets its looping clip between 3.1 and 3.2 s after repVictoria.
Correr(3.2f);
Console.WriteLine($"3.2 s after victory: {musica.Fuente(2).clip.name}, loop {musica.Fuente(2).loop}");

// Pantalla de récords
Engine.NewScene();
Records();
// 120 frames of 1/60 s give the high-score screen time to spawn clones named after their prefab
// plus "(Clone)".
Correr(2);
foreach (var o in Engine.objects.Where(o => o.name.EndsWith("(Clone)")))
    Console.WriteLine($"{o.name} at {o.transform.position}");

string Agujas() => $"{aguja1.rotation.eulerAngles.z} / {aguja2.rotation.eulerAngles.z}";

// Los objetos de cada pantalla, como los dejaría el editor
public static class Pantalla
{
    public static Text Inicio() => new GameObject("Text", new GameObject("UI").AddComponent<startSceneUI>().transform).AddComponent<Text>();

    // Fuentes: principal, cuenta atrás y victoria
    public static musicControl Musica(int fuentes, AudioMixerGroup mezcla)
    {
        var m = new GameObject("Music").AddComponent<musicControl>();
        m.mixer = mezcla;
        (m.musicNormal, m.musicCandy, m.victoriaLoop) = (new() { name = "normal" }, new() { name = "candy" }, new() { name = "victory loop" });
        // Sources are added as children in order, so child i holds source i.
        for (int i = 0; i < fuentes; i++) new GameObject("Source", m.transform).AddComponent<AudioSource>();
        return m;
    }

    /// <summary>
    /// Throws if i is not below the number of sources Musica created.
    /// </summary>
    public static AudioSource Fuente(this musicControl m, int i) => m.transform.GetChild(i).GetComponent<AudioSource>();

    static Transform Aguja(int jugador)
    {
        var v = new GameObject("Gauge").AddComponent<velScript>();
        v.jugador = jugador;
        new GameObject("Dial", v.transform);
        return new GameObject("Needle", v.transform).transform;
    }

    public static (Game, AudioSC, Transform, Transform) Juego() =>
        (new GameObject("Game").AddComponent<Game>(), new GameObject("Micro").AddComponent<AudioSC>(), Aguja(1), Aguja(2));

    // Un fotograma de micrófono: una onda de amplitud a
    public static void Oir(float a) => Microphone.Feed(Enumerable.Range(0, 735).Select(i => i % 2 == 0 ? a : -a).ToArray());

    public static void Records()
    {
        var h = new GameObject("HighScore").AddComponent<highScore>();
        (h.estrella, h.Lovely) = (new("star"), new("heart"));
    }

    // Al menos un fotograma de 1/60 s
    public static void Correr(float segundos)
    {
        // The i == 0 test makes Correr(0) run one frame, and Correr(2) runs 120.
        for (int i = 0; i == 0 || i < segundos * 60; i++) Engine.Frame(1 / 60f);
    }
}
