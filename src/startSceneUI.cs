using UnityEngine;
using UnityEngine.UI;

public class startSceneUI : MonoBehaviour
{
    private Text texto;

    // Start is called before the first frame update
    void Start()
    {
        // Expects the first child to hold the Text component that shows the mode.
        texto = transform.GetChild(0).GetComponent<Text>();
        // A missing key reads 0, Normal Mode; other values leave the text as it was.
        switch(PlayerPrefs.GetInt("CANDY")){
            case 0:
                texto.text = "You are playing Normal Mode";
                break;
            case 1:
                texto.text = "You are playing Quiet Mode";
                break;
            case 2:
                texto.text = "You are playing Candy Mode";
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
