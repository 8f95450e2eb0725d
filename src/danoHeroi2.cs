using UnityEngine;
using System.Collections;

/// <summary>
/// Same health logic as danoHeroi, but the HUD step is written to PlayerPrefs "vida" for another
/// script to read.
/// </summary>
public class danoHeroi2 : MonoBehaviour
{
    public int vida;
    public bool morreu;
    //verifica se a vida alcançou determinado valor
    //se estiver true, o HUD de vida deve ser alterado
    public bool vida1;
    public bool vida2;
    public bool vida3;
    public bool vida4;
    public bool vida5;

    //armazena o objeto HUD do efeito de dano
    //quando pego pelo inimigo
    public GameObject telaDano;
    //armazena clip de som que acontece quando
    //heroi perde vida
    public AudioClip danoSom;

    void Start()
    {
        // Resets the shared keys at level start so values from a previous run do not carry over.
        // "vida" 5 means full health.
        PlayerPrefs.SetInt("vida", 5);
        PlayerPrefs.SetInt("inimigoM", 0);
        PlayerPrefs.SetInt("chave", 0);
        //vida padrao
        vida = 100;
        //desativando tela de dano
        telaDano.transform.renderer.enabled = false;
    }

    public void OnTriggerEnter(Collider other)
    {
        //se a tag do objeto que entrou em contato com heroi é "bala"
        if (other.tag == "bala")
        {
            //se a vida é menor igual a 0 e ainda nao morreu
            if (vida <= 0 && vida5 == false)
            {
                // Death writes 0 and goes straight to the "pontosFase2" score screen, with no
                // delay.
                PlayerPrefs.SetInt("vida", 0);
                //heroi morreu
                vida5 = true;
                //ativa som de dano
                StartCoroutine(Dano());
                Application.LoadLevel("pontosFase2");
            }
            //se estiver dentro de estes parâmetros, altera o HUD de vida
            if (vida < 90 && vida > 70 && vida1 == false)
            {
                PlayerPrefs.SetInt("vida", 4);
                vida1 = true;
                StartCoroutine(Dano());
            }
            if (vida < 70 && vida > 50 && vida2 == false)
            {
                PlayerPrefs.SetInt("vida", 3);
                vida2 = true;
                StartCoroutine(Dano());
            }
            if (vida < 50 && vida > 30 && vida3 == false)
            {
                PlayerPrefs.SetInt("vida", 2);
                vida3 = true;
                StartCoroutine(Dano());
            }
            if (vida < 30 && vida > 10 && vida4 == false)
            {
                PlayerPrefs.SetInt("vida", 1);
                vida4 = true;
                StartCoroutine(Dano());
            }
            //decrementa vida
            vida--;
            print(vida);
        }
        // Only logs. Counting "chave" is not done here.
        if (other.tag == "key")
            print("pegou a chave");
    }  
  

    //ao entrar em contato com a bala, o HUD de dano é ativado
    //além do HUD de vida ser alterado
    public IEnumerator Dano()
    {
        audio.PlayOneShot(danoSom);
        telaDano.transform.renderer.enabled = true;
        yield return new WaitForSeconds(0.3f);
        telaDano.transform.renderer.enabled = false;
        yield return new WaitForSeconds(3);
    }
}
