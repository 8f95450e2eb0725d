using UnityEngine;

/// <summary>
/// Enemy health. One "bala" hit leaves it at 0, the next one kills. One "bala_shotgun" kills at
/// once.
/// </summary>
public class danoInimigo : MonoBehaviour
{
    public int vida;
    public GameObject inimigoMorto;
    public bool morreu;

    void Start()
    {
        vida = 1;
    }

    //ao colidir com bala ou balasshotgun, a vida é diminuida
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bala")
        {
            // Checked before the decrement, so a "bala" needs health already at 0 or below.
            if (vida <= 0 && morreu == false)
            {
                // Set before spawning so a second trigger in the same frame cannot spawn another
                // corpse.
                morreu = true;
                morreuInimigo();
            }
            vida--;
            
        }
        if (other.tag == "bala_shotgun")
        {
            // Subtracts before checking: 1 - 2 = -1, so one hit is enough.
            vida = vida - 2;
            if (vida <= 0 && morreu == false)
            {
                morreu = true;
                morreuInimigo();
            }
        }
    }       

    //ao morrer é chamado o receptor "inimigoMorto"
    //para substituir o gameobject morto
    public void morreuInimigo()
    {
        // The replacement takes this enemy's position and rotation, and then this object is
        // removed.
        Instantiate(inimigoMorto, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
