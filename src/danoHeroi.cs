using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks hero health from 100 down, one point per "bala", and steps the HUD down in 20% images.
/// </summary>
public class danoHeroi : MonoBehaviour
{
    public int vida;
    public bool morreu;
    //verifica se a vida alcançou determinado valor
    //se estiver true, o HUD de vida deve ser alterado
    public bool vida1;
    /// <summary>
    /// Each flag makes its band fire only once, even though many hits land inside the band.
    /// </summary>
    public bool vida2;
    public bool vida3;
    public bool vida4;
    public bool vida5;

    //armazena o objeto HUD de vida cheia  
    public GameObject l100;
    //armazena o objeto HUD de vida com 80% 
    public GameObject l80;
    //armazena o objeto HUD de vida com 60% 
    public GameObject l60;
    //armazena o objeto HUD de vida com 40%
    public GameObject l40;
    //armazena o objeto HUD de vida com 20%
    public GameObject l20;
    //armazena o objeto HUD do efeito de dano
    //quando pego pelo inimigo
    public GameObject telaDano;
    //armazena clip de som que acontece quando
    //heroi perde vida
    public AudioClip danoSom;
    
	void Start () 
    {
        //vida padrao
        vida = 100;
        //desativando tela de dano
        telaDano.transform.renderer.enabled = false;
	}
	
	/// <summary>
	/// Declared as IEnumerator so Unity runs it as a coroutine, which lets the death branch wait
	/// before changing scene.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other)
    {
        //se a tag do objeto que entrou em contato com heroi é "bala"
        if(other.tag == "bala")
        {
            //se a vida é menor igual a 0 e ainda nao morreu
            if(vida <= 0 && vida5 == false)
            {
                //heroi morreu
                vida5 = true;
                //ativa som de dano
                StartCoroutine(Dano());
                // Keeps the higher of "provisorio" and "refem" in "refem". Both branches wait 3
                // seconds and then load the menu.
                if(PlayerPrefs.GetInt("provisorio") <= PlayerPrefs.GetInt("refem"))
                {
                    yield return new WaitForSeconds(3);
                Application.LoadLevel("menu");
                }
                // A separate check, not else, but the two conditions exclude each other, so only
                // one branch runs.
                if(PlayerPrefs.GetInt("provisorio") > PlayerPrefs.GetInt("refem"))
                {
                    PlayerPrefs.SetInt("refem", PlayerPrefs.GetInt("provisorio"));
                    yield return new WaitForSeconds(3);
                Application.LoadLevel("menu");
                }
            }
            //se estiver dentro de estes parâmetros, altera o HUD de vida
            if(vida < 90 && vida > 70 && vida1 == false)
            {
                l100.transform.renderer.enabled = false;
                l80.transform.renderer.enabled = true;
                vida1 = true;
                StartCoroutine(Dano());
            }
            if(vida < 70 && vida > 50 && vida2 == false)
            {
                l80.transform.renderer.enabled = false;
                l60.transform.renderer.enabled = true;
                vida2 = true;  
                StartCoroutine(Dano());
            }
            if(vida < 50 && vida > 30 && vida3 == false)
            {
                l60.transform.renderer.enabled = false;
                l40.transform.renderer.enabled = true;
                vida3 = true;
                StartCoroutine(Dano());
            }
            if(vida < 30 && vida > 10 && vida4 == false)
            {
                l40.transform.renderer.enabled = false;
                l20.transform.renderer.enabled = true;
                vida4 = true;
                StartCoroutine(Dano());
            }
            //decrementa vida
            vida--;
        }
    }

    //ao entrar em contato com a bala, o HUD de dano é ativado
    //além do HUD de vida ser alterado
    public IEnumerator Dano()
    {
        // Flashes the damage overlay for 0.3 seconds with the hit sound.
        audio.PlayOneShot(danoSom);
        telaDano.transform.renderer.enabled = true;
        yield return new WaitForSeconds(0.3f);
        telaDano.transform.renderer.enabled = false;
        yield return new WaitForSeconds(3);       
    }
}
