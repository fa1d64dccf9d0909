using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class highScore : MonoBehaviour
{
    public GameObject estrella;
    public GameObject Lovely;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(lanzarEstrellas());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Corrutina de estrellas que caen de forma aleatoria
    // x está entre -5.68 y 4.99
    //  evitamos el centro porque hay texto ahí
    //  entre -1.84 y 1.68
    // y  entre 3.7 y -4.08
    private float time = 0.35f;
    IEnumerator lanzarEstrellas() {
        int r;
        float x;
        float y;
        // The integer overload excludes its upper bound, so r is 0 or 1 and each prefab is picked
        // about half the time.
        r = Random.Range(0,2);
        GameObject estre;
        if(r==0){
            estre = estrella;
        }else{
            estre = Lovely;
        }
        // Rerolls until x falls outside the central text band, so each star lands in either the
        // left strip (-5.68 to -1.84) or the right strip (1.68 to 4.99).
        do{x = Random.Range(-5.68f,4.99f);}while(x>-1.84f && x<1.68f);
        do{y = Random.Range(3.7f,-4.08f);}while(y>-0.84f && y<2.39f);
        Instantiate(estre,new Vector2(x,y),Quaternion.identity);
        yield return new WaitForSeconds(time);
        // Each run drops one star, waits 0.35 s, then starts a fresh run, so stars keep coming for
        // as long as this object is active.
        StartCoroutine(lanzarEstrellas());
    }
}
