// The start: does the host's part for the scripts in src/ on the stand-in engine. It builds each
// scene's objects in code, wires the scripts' fields as Unity's inspector would (plain objects stand
// for art, texts, cameras and prefabs), plays on the engine's clock and prints what a player sees
// and hears. Lines the engine writes (sounds, animations, prints, spawns, removals, loads) are indented.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each helper builds one scene through Host, steps its clock and prints the result, so the calls
/// in Main run the scenes strictly in order.
/// </summary>
static class Program
{
    /// <summary>
    /// Nothing here calls Host.Reset, so PlayerPrefs values such as "missao", "refem", "provisorio"
    /// and "vida" carry from each scene into the later ones, and the order of these calls decides
    /// what each scene reads.
    /// </summary>
    static void Main()
    {
        // Saved by the game's options screen, which is not among the scripts.
        PlayerPrefs.SetString("lingua", "portugues");
        Menu("seguinte", "jogar 2", "seguinte", "seguinte", "voltar", "voltar", "voltar", "jogar 1");
        Missao1(false);
        Menu("jogar 1");
        Missao1(true);
        FimGame("menu");
        Menu("seguinte", "jogar 2");
        // Three hostages; "rescue" matches neither special ending in Missao, so every hostage is
        // rescued in turn.
        Missao<danoHeroi2, passarFase2>(3, "rescue");
        FimGame("sair");
        // Only a printed line: the saved values stay, because nothing clears PlayerPrefs.values.
        Say("The game is started again; PlayerPrefs keep the best.");
        Menu("seguinte", "seguinte", "jogar 3");
        Missao<danoHeroi3, passarFase3>(5, "hostage shot");
        Menu("seguinte", "seguinte", "jogar 3");
        Missao<danoHeroi3, passarFase3>(5, "hero killed");
    }

    static void Say(string line)
    {
        // Stamps the clock with one decimal, e.g. time 11.2 gives "[11.2s] "; Host.Say lines carry
        // no stamp and are indented two spaces instead.
        Console.WriteLine("[" + Host.time.ToString("0.0") + "s] " + line);
    }

    static void Scene(string name)
    {
        Console.WriteLine();
        // Only prints a header and does not clear the scene; a key not yet saved reads 0, so the
        // first header shows refem 0, provisorio 0.
        Say("== scene " + name + " == refem " + PlayerPrefs.GetInt("refem") + ", provisorio " + PlayerPrefs.GetInt("provisorio"));
    }

    static void Run(string what, float seconds)
    {
        Say(what);
        // Host.Run steps 0.1 s frames while passed < seconds - 0.05, so 0.1 gives one frame, 3.1
        // gives 31 and 11 gives 110; the half-step margin keeps float drift from adding an extra
        // frame.
        Host.Run(seconds);
    }

    static GameObject Obj(string name, string tag = "Untagged", bool shown = true)
    {
        // Host.Add puts the object in the scene, so its scripts get Start on the next frame; shown
        // false disables the renderer for parts that begin hidden.
        var obj = Host.Add(new GameObject(name) { tag = tag });
        obj.renderer.enabled = shown;
        return obj;
    }

    static AudioClip Clip(string name)
    {
        // A clip carries only its name, which AudioSource writes to the log as "sounds" plus that
        // name.
        return new AudioClip { name = name };
    }

    static string Shown(GameObject obj)
    {
        // Reports renderer.enabled, the flag that showing and hiding sets.
        return obj.name + (obj.renderer.enabled ? " shown" : " hidden");
    }

    static void Enter(string what, GameObject trigger, GameObject other, int times = 1)
    {
        Say(what);
        // All hits land in the same instant before a single 0.1 s frame, so 35 hits run 35
        // OnTriggerEnter calls and only then one round of Update, due coroutines and removals.
        for (int n = 0; n < times; n++) Host.Enter(trigger, other);
        Host.Run(0.1f);
    }

    static void Click(string name)
    {
        Say("click " + name);
        // Host.Click marks the object for one frame only, so Input.GetMouseButtonDown and
        // Physics.Raycast report it just then, and Raycast misses if the object has left the
        // scene.
        Host.Click(Find(name));
    }

    static GameObject Find(string name)
    {
        // First throws InvalidOperationException when no object has the name; the earliest added
        // match wins, and clones named with "(Clone)" never match a plain name.
        return Host.scene.First(o => o.name == name);
    }

    /// <summary>The menu with its four mission pages; the loader then loads the mission stored in "missao".</summary>
    static void Menu(params string[] clicks)
    {
        Scene("menu");
        // Tagged "MainCamera" so Camera.main finds it for ScreenPointToRay.
        Obj("camera", "MainCamera");
        Obj("musica").AddComponent<musicaIntro>().musica = Clip("tema do menu");
        Obj("seguinte", "nextM");
        Obj("voltar", "voltar");
        Obj("jogar 1", "jogarM");
        // Built without Host.Add, so these stay out of the scene as templates whose scripts never
        // run; Instantiate copies their components with a shallow MemberwiseClone, so clones still
        // point at these same pages and at carregar.
        var carregar = new GameObject("carregando");
        var paginas = Enumerable.Range(1, 4).Select(n => new GameObject("pagina " + n)).ToArray();
        var m1 = paginas[0].AddComponent<missao1>();
        m1.m2 = paginas[1];
        m1.carregar = carregar;
        var m2 = paginas[1].AddComponent<misso2>();
        m2.m1 = paginas[0];
        m2.m3 = paginas[2];
        m2.carregar = carregar;
        // The play buttons and the open and closed panels are in the scene, while the panels start
        // hidden.
        m2.play = Obj("jogar 2");
        m2.m2o = Obj("pagina 2 aberta", shown: false);
        m2.m2b = Obj("pagina 2 fechada", shown: false);
        var m3 = paginas[2].AddComponent<missao3>();
        m3.m2 = paginas[1];
        m3.m4 = paginas[3];
        m3.carregar = carregar;
        m3.play = Obj("jogar 3");
        m3.m3o = Obj("pagina 3 aberta", shown: false);
        m3.m3b = Obj("pagina 3 fechada", shown: false);
        var m4 = paginas[3].AddComponent<missao4>();
        m4.m3 = paginas[2];
        m4.carregar = carregar;
        m4.play = Obj("jogar 4");
        m4.m4o = Obj("pagina 4 aberta", shown: false);
        m4.m4b = Obj("pagina 4 fechada", shown: false);
        // Only a clone of page 1 enters the scene; its started flag is reset, so its Start runs on
        // the next frame.
        UnityEngine.Object.Instantiate(paginas[0], new Vector3(), new Quaternion());
        Run("menu opens on page 1", 0.1f);
        foreach (var click in clicks)
        {
            Click(click);
            Host.Run(0.1f);
            // "pagina " is seven characters, so index 7 is the page digit, e.g. "pagina 3(Clone)"
            // gives '3'.
            var pagina = Host.scene.LastOrDefault(o => o.name.StartsWith("pagina") && o.name.EndsWith("(Clone)"));
            var n = pagina?.name[7];
            // With no clone, n is null and the lifted comparison is false; page 1 has no panels,
            // so only pages 2 to 4 are reported.
            if (n > '1')
                Say("page " + n + ": " + Shown(Find("pagina " + n + " aberta")) + ", " + Shown(Find("pagina " + n + " fechada")) + ", play tagged " + Find("jogar " + n).tag);
        }
        Say("missao " + PlayerPrefs.GetInt("missao") + " stored; the loader loads it");
        // LoadLevel sets Host.loading, so the frame after it removes every object without a log
        // line and clears the flag, and the next scene starts empty.
        Application.LoadLevel("missao" + PlayerPrefs.GetInt("missao"));
        Host.Run(0.1f);
    }

    /// <summary>Mission 1: lost by shooting the guarded target, or won through enemies and hits to the exit.</summary>
    static void Missao1(bool win)
    {
        Scene("missao1");
        var principal = Obj("camera principal", "MainCamera");
        var intro = Obj("camera intro");
        var alvo = Obj("alvo protegido");
        alvo.audio.clip = Clip("alarme");
        // The guard script sits on the target, whose own AudioSource holds the alarm clip.
        var guarda = alvo.AddComponent<cameraSwitch>();
        guarda.save = Obj("texto salvar");
        guarda.gameOver = Obj("texto game over");
        guarda.cameraMain = principal;
        guarda.cameraIntro = intro;
        Obj("musica").AddComponent<musicafase>().musica = Clip("tema da fase");
        var porta = Obj("porta");
        porta.AddComponent<liberarlevel>();
        Run("the level starts", 0.1f);
        Say("intro camera " + intro.camera.active + ", main camera " + principal.camera.active + ", " + Shown(guarda.gameOver) + ", " + Shown(porta));
        Run("the intro plays", 11);
        Say("intro camera " + intro.camera.active + ", main camera " + principal.camera.active);
        if (!win)
        {
            // Obj adds the bala to the scene; its tag "bala" is the only thing that sets it apart
            // from other objects.
            Enter("the player shoots the guarded target", alvo, Obj("bala", "bala"));
            Say("intro camera " + intro.camera.active + ", main camera " + principal.camera.active + ", " + Shown(guarda.save) + ", " + Shown(guarda.gameOver));
            Run("game over shows", 3.1f);
            Say("best kept: refem " + PlayerPrefs.GetInt("refem"));
            return;
        }
        // Both corpses are kept out of the scene as templates for danoInimigo's inimigoMorto, one
        // with a death sound and one without.
        var corpoComSom = new GameObject("corpo com som");
        corpoComSom.AddComponent<morteefeito>().somMorte = Clip("grito");
        var corpo = new GameObject("corpo");
        corpo.AddComponent<destroiObjeto>();
        var inimigo1 = Obj("inimigo 1");
        inimigo1.AddComponent<danoInimigo>().inimigoMorto = corpoComSom;
        var inimigo2 = Obj("inimigo 2");
        inimigo2.AddComponent<danoInimigo>().inimigoMorto = corpo;
        var heroi = Obj("heroi", "Player");
        var dano = heroi.AddComponent<danoHeroi>();
        dano.l100 = Obj("hud 100");
        dano.l80 = Obj("hud 80", shown: false);
        dano.l60 = Obj("hud 60", shown: false);
        dano.l40 = Obj("hud 40", shown: false);
        dano.l20 = Obj("hud 20", shown: false);
        dano.telaDano = Obj("tela de dano");
        dano.danoSom = Clip("dor");
        var saida = Obj("saida");
        saida.AddComponent<passarFase>();
        var bala = Obj("bala", "bala");
        Run("enemies, hero and exit are placed", 0.1f);
        Enter("enemy 1 takes a bala", inimigo1, bala);
        Enter("enemy 1 takes another bala", inimigo1, bala);
        Enter("enemy 2 takes a bala_shotgun", inimigo2, Obj("chumbo", "bala_shotgun"));
        // HUD levels are printed from 100 down, followed by the damage screen.
        Enter("the hero is hit 35 times", heroi, bala, 35);
        Say("hero health " + dano.vida + ": " + string.Join(", ", new[] { dano.l100, dano.l80, dano.l60, dano.l40, dano.l20, dano.telaDano }.Select(Shown)));
        Run("the corpses lie", 8.3f);
        Say(Shown(porta) + "; " + Shown(dano.telaDano));
        Run("the gate opens at 20 s", 0.5f);
        Say(Shown(porta));
        // The hero tagged "Player" is the object that enters the exit's trigger.
        Enter("the Player reaches the exit", saida, heroi);
        Say("refem " + PlayerPrefs.GetInt("refem") + ", provisorio " + PlayerPrefs.GetInt("provisorio"));
    }

    /// <summary>Missions 2 and 3: a hero of the number HUD and hostages rescued, or a hostage shot, or the hero killed.</summary>
    static void Missao<THeroi, TRefem>(int refens, string ending) where THeroi : MonoBehaviour, new() where TRefem : MonoBehaviour, new()
    {
        // The scene name comes from the "missao" value the menu stored.
        Scene("missao" + PlayerPrefs.GetInt("missao"));
        var principal = Obj("camera principal", "MainCamera");
        var intro = Obj("camera intro");
        var cena = Obj("cena").AddComponent<cameraSwitch3>();
        cena.gameOver = Obj("texto game over");
        cena.save = Obj("texto salvar");
        cena.cameraMain = principal;
        cena.cameraIntro = intro;
        // Five seconds of intro, covered by the 5.1 s run below (51 frames).
        cena.tempoAniIntro = 5;
        var heroi = Obj("heroi", "Player");
        var dano = heroi.AddComponent<THeroi>();
        typeof(THeroi).GetField("telaDano").SetValue(dano, Obj("tela de dano"));
        typeof(THeroi).GetField("danoSom").SetValue(dano, Clip("dor"));
        var mulher = Obj("mulher");
        // For example, refens 3 gives hostages "refem 1" to "refem 3"; all of them share one
        // "mulher" object.
        var pessoas = Enumerable.Range(1, refens).Select(n => Obj("refem " + n)).ToList();
        foreach (var refem in pessoas)
        {
            var resgate = refem.AddComponent<TRefem>();
            typeof(TRefem).GetField("mulher").SetValue(resgate, mulher);
            typeof(TRefem).GetField("thanks").SetValue(resgate, Clip("obrigada"));
            refem.audio.clip = Clip("grito");
            // Every hostage shares the scene's save and game over texts and both cameras.
            var morte = refem.AddComponent<morteRefem>();
            morte.save = cena.save;
            morte.gameOver = cena.gameOver;
            morte.cameraMain = principal;
            morte.cameraIntro = intro;
            morte.aniMorte = new AnimationClip { name = "morte do refem" };
        }
        Run("the level starts", 0.1f);
        Say("intro camera " + intro.camera.active + ", main camera " + principal.camera.active + ", vida " + PlayerPrefs.GetInt("vida"));
        Run("the intro plays for " + cena.tempoAniIntro + " s", 5.1f);
        Say("intro camera " + intro.camera.active + ", main camera " + principal.camera.active + ", refem " + PlayerPrefs.GetInt("refem"));
        var bala = Obj("bala", "bala");
        Enter("the hero picks up a key", heroi, Obj("chave", "key"));
        Enter("the hero is hit 15 times", heroi, bala, 15);
        Say("vida " + PlayerPrefs.GetInt("vida"));
        // Any other ending falls through to rescuing every hostage; "hostage shot" uses the first
        // two, so refens must be at least 2.
        if (ending == "hostage shot")
        {
            Enter("the Player rescues " + pessoas[0].name, pessoas[0], heroi);
            Enter("the player shoots " + pessoas[1].name, pessoas[1], bala);
            Say(Shown(cena.save) + ", " + Shown(cena.gameOver) + ", intro camera " + intro.camera.active);
            Run("game over shows", 3.1f);
            Say("best kept: refem " + PlayerPrefs.GetInt("refem"));
            return;
        }
        if (ending == "hero killed")
        {
            // 86 more hits on top of the 15 above, all in one instant.
            Enter("the hero is hit until dead", heroi, bala, 86);
            Say("vida " + PlayerPrefs.GetInt("vida") + "; the score scene " + Host.level + " is not among the scripts: the play-through ends");
            return;
        }
        // Each rescue gets its own frame, and "refem" is printed after each one.
        foreach (var refem in pessoas)
        {
            Enter("the Player rescues " + refem.name, refem, heroi);
            Say("refem " + PlayerPrefs.GetInt("refem"));
        }
    }

    /// <summary>The end screen in the saved language, left by one of its buttons.</summary>
    static void FimGame(string click)
    {
        Scene("fimgame");
        Obj("camera", "MainCamera");
        // The three language texts start hidden.
        var fim = Obj("fim").AddComponent<fimGame>();
        fim.select = Clip("selecionar");
        fim.por = Obj("texto portugues", shown: false);
        fim.esp = Obj("texto espanhol", shown: false);
        fim.eng = Obj("texto ingles", shown: false);
        // The buttons' names match the click argument, so Find can locate them.
        Obj("menu", "menu");
        Obj("sair", "sair");
        // One frame passes before the texts are read; "lingua" was set to "portugues" at the start
        // of Main.
        Run("lingua " + PlayerPrefs.GetString("lingua"), 0.1f);
        Say(Shown(fim.por) + ", " + Shown(fim.esp) + ", " + Shown(fim.eng));
        Click(click);
    }
}
