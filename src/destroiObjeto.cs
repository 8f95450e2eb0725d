using UnityEngine;
using System.Collections;

public class destroiObjeto : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(destruir());
    }

    //controla o tempo que a vomiteira fica dentro do cenario
    public IEnumerator destruir()
    {
        yield return new WaitForSeconds(8);
        Destroy(gameObject);
    }
}
