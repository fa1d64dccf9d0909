using UnityEngine;

public class Game : MonoBehaviour
{
    // 2 --> las agujas descansan en 0
    public int gamestatus = 0;
    // Jugador que tiene el turno: 1 o 2
    public int ActualPlayer = 1;
}
