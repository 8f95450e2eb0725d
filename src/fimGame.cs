using UnityEngine;

/// <summary>
/// End screen: shows the text for the saved language and handles the menu and exit buttons.
/// </summary>
public class fimGame : MonoBehaviour
{
    public AudioClip select;

    public GameObject por;
    public GameObject esp;
    public GameObject eng;

    void Start()
    {
        // If "lingua" matches none of the three values, no text is shown.
        if (PlayerPrefs.GetString("lingua") == "portugues")//ativa o texto português
            por.transform.renderer.enabled = true;
        if (PlayerPrefs.GetString("lingua") == "espanhol")//ativa o texto espanhol
            esp.transform.renderer.enabled = true;
        if (PlayerPrefs.GetString("lingua") == "ingles")//ativa o texto em inglês
            eng.transform.renderer.enabled = true;
    }

    void Update()
    {
        //se tiver clicado em no hud, o click confirma a opcao selecionada
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag == "menu")//carrega a cena do menu
                {
                    audio.PlayOneShot(select);
                    Application.LoadLevel("menu");
                }
                if (hit.transform.tag == "sair")//sai do jogo
                {
                    audio.PlayOneShot(select);
                    // Leaving is done by loading a scene named "exit".
                    Application.LoadLevel("exit");
                }
            }
        }
    }
   

}
