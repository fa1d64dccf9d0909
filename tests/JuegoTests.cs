/*
 * Each test builds one screen with the Pantalla helpers, runs it for simulated frames and checks
 * what the components left behind: the mode label, the mixer volume, which music sources play and
 * with what clip, where the high-score clones land, and the needle angles. xUnit builds a new
 * instance per test, so the constructor clears the scene before each one. PlayerPrefs and the
 * microphone's recording are static and are not reset between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Pantalla;

// Cada prueba monta su pantalla como el inicio y la corre.
public class JuegoTests
{
    public JuegoTests() => Engine.NewScene();

    [Theory]
    [InlineData(0, "Normal")]
    [InlineData(1, "Quiet")]
    [InlineData(2, "Candy")]
    public void EtiquetaMuestraElModo(int candy, string modo)
    {
        PlayerPrefs.SetInt("CANDY", candy);
        var texto = Inicio();
        Correr(0);
        Assert.Equal($"You are playing {modo} Mode", texto.text);
    }

    [Theory]
    [InlineData(0, 0f)]
    [InlineData(1, -80f)]
    public void MusicaAplicaElAjuste(int music, float volumen)
    {
        PlayerPrefs.SetInt("MUSIC", music);
        var m = Musica(1, new());
        Correr(0);
        Assert.Equal(volumen, m.mixer.audioMixer["volume"]);
    }

    [Fact]
    public void VictoriaPasaAlBucle()
    {
        var m = Musica(3, new());
        // Order is main, countdown, victory, matching the three sources Musica(3) creates.
        bool[] Sonando() => new[] { m.Fuente(0).isPlaying, m.Fuente(1).isPlaying, m.Fuente(2).isPlaying };
        Correr(0);
        m.repCuentaAtras();
        m.repMainMusic();
        Assert.Equal(new[] { true, true, false }, Sonando());
        m.repVictoria();
        // After 3.1 s the victory source has no clip yet, and after one more 0.1 s it holds the
        // loop clip with looping on, so the switch falls in that window.
        Correr(3.1f);
        Assert.Equal(new[] { false, true, true }, Sonando());
        Assert.Null(m.Fuente(2).clip);
        Correr(0.1f);
        Assert.Same(m.victoriaLoop, m.Fuente(2).clip);
        Assert.True(m.Fuente(2).loop);
    }

    [Fact]
    public void SetMusicEligePistaSinTocarla()
    {
        var m = Musica(1, new());
        Correr(0);
        m.setMusic(2);
        Assert.Same(m.musicCandy, m.Fuente(0).clip);
        m.setMusic(1);
        Assert.Same(m.musicNormal, m.Fuente(0).clip);
        Assert.False(m.Fuente(0).isPlaying);
    }

    [Fact]
    public void EstrellasCaenFueraDelTexto()
    {
        Records();
        Correr(0);
        // A 0.34 s step yields the first clone, and each later 0.36 s step adds one more, giving 1
        // + 41 = 42.
        Engine.Frame(0.34f);
        var clones = Engine.objects.Where(o => o.name.EndsWith("(Clone)"));
        Assert.Single(clones);
        for (int i = 0; i < 41; i++) Engine.Frame(0.36f);
        Assert.Equal(42, clones.Count());
        Assert.Equal(2, clones.Select(c => c.name).Distinct().Count());
        // Every clone lands in one of two x bands and one of two y bands.
        Assert.All(clones.Select(c => c.transform.position), p => Assert.True(
            (p.x >= -5.68f && p.x <= -1.84f || p.x >= 1.68f && p.x <= 4.99f) && (p.y >= -4.08f && p.y <= -0.84f || p.y >= 2.39f && p.y <= 3.7f)));
    }

    [Fact]
    public void AgujaSigueLaVozDelJugadorConTurno()
    {
        var (juego, _, aguja1, aguja2) = Juego();
        Correr(0);
        (float, float) Voz(float amplitud, int jugador, int estado)
        {
            Oir(amplitud);
            (juego.ActualPlayer, juego.gamestatus) = (jugador, estado);
            Correr(0);
            return (aguja1.rotation.eulerAngles.z, aguja2.rotation.eulerAngles.z);
        }
        // A wave of ±0.25 averages 0.25 in absolute value over AudioSC's last 128 samples, times
        // 100 sensitivity gives loudness 25 and 36° on player 1's needle. Player 2's needle turns
        // the opposite way, the needle without the turn stays at 0, and 0.9 (loudness 90) stops at
        // -90.
        Assert.Equal((36f, 0f), Voz(0.25f, 1, 0));
        Assert.Equal((0f, -36f), Voz(0.25f, 2, 0));
        Assert.Equal((0f, -90f), Voz(0.9f, 2, 0));
        // Status 2 puts both needles back to 0 whatever the loudness.
        Assert.Equal((0f, 0f), Voz(0.9f, 2, 2));
    }
}
