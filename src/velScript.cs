using UnityEngine;

public class velScript : MonoBehaviour
{
    private Game _game;
    private AudioSC _audio;
    private GameObject aguja;
    private GameObject puntuacion;
    public int jugador = 0;
    // Start is called before the first frame update
    void Start()
    {
        _game = GameObject.Find("Game").GetComponent<Game>();
        _audio = GameObject.Find("Micro").GetComponent<AudioSC>();
        aguja = transform.GetChild(1).gameObject;
        aguja.transform.rotation = Quaternion.identity;
    }

    // Update is called once per frame
    void Update()
    {
        // Status 2 rests both needles at zero whatever the current player.
        if (_game.gamestatus == 2)
        {
            aguja.transform.rotation = Quaternion.identity;
        }else{
            if (jugador == 1 )
            {
                if(_game.ActualPlayer==1){
                    // Loudness times 15, then divided by 60. For example, a loudness of 20 gives
                    // 300 and then 5, which maps to 30°. Integer truncation makes the needle move
                    // in steps of 6°.
                    int audio =(int) (_audio.loudness * 15)/60;
                    float rot = calcularPosicion(audio);
                    aguja.transform.rotation = Quaternion.Euler(0, 0, rot);
                }else{
                    aguja.transform.rotation = Quaternion.identity;
                }
            }

            if (jugador ==2)
            {
                if(_game.ActualPlayer==2){
                    int audio =(int) (_audio.loudness * 15)/60;
                    float rot = calcularPosicion(audio);
                    // Player 2's needle turns the opposite way, so the two gauges mirror each
                    // other.
                    aguja.transform.rotation = Quaternion.Euler(0,0, rot*-1);
                }else{
                    aguja.transform.rotation = Quaternion.identity;
                }
            }
        }
    }

    /// <summary>
    /// Clamps to 0..15 and maps linearly onto 0..90 degrees. Because p*90 is computed in integers
    /// first, 15 gives exactly 90.
    /// </summary>
    private float calcularPosicion(int p){
        //Para que no se salga de [0, 15]
        if (p < 0){
            p = 0;
        }
        if (p > 15){
            p = 15;
        }

        //Calcula cuánto se rota la aguja, necesita que p esté entre [0, 15] siendo 0 el valor mínimo y 15 el máximo
        return p * 90/15;
    }
}
