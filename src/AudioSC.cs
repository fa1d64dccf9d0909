using System.Linq;
using UnityEngine;

public class AudioSC : MonoBehaviour
{
    // Con 100, una amplitud media de 0.6 ya lleva la aguja a 90°
    public float sensibilidad = 100;
    public float loudness;
    private AudioClip grabacion;
    private float[] datos = new float[128];
    // Start is called before the first frame update
    void Start()
    {
        grabacion = Microphone.Start(null, true, 1, 44100);
    }

    // Update is called once per frame
    void Update()
    {
        loudness = volumenMedio() * sensibilidad;
    }

    //Media del valor absoluto de las últimas muestras grabadas
    private float volumenMedio(){
        grabacion.GetData(datos, (Microphone.GetPosition(null) - datos.Length + grabacion.samples) % grabacion.samples);
        return datos.Average(d => System.Math.Abs(d));
    }
}
