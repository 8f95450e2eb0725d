/*
 * Game scripts are attached to scene objects through Host, and the tests then drive them with
 * Host.Run for elapsed seconds, Host.Enter for trigger contacts and Host.Click for clicks. Each
 * test checks renderer and camera flags, PlayerPrefs values, the level in Host.level and the lines
 * gathered in Host.log. All tests share Host's static scene, log and prefs, so the assembly
 * attribute runs them one at a time. Tests that loop over cases call Host.Reset again for each
 * pass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the scripts do, driven as the engine drives them: objects in a scene,
/// frames, triggers and clicks through the stand-in's host entry.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a fresh instance for every test, so this Host.Reset runs before each test
    /// method.
    /// </summary>
    public JobTests()
    {
        Host.Reset();
    }

    /// <summary>
    /// Objects made here go through Host.Add, so they can show up in Host.scene and answer triggers
    /// and clicks. An object made with a bare new GameObject is not passed through Host.Add.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged")
    {
        return Host.Add(new GameObject(name) { tag = tag });
    }

    /// <summary>Adds the script to a new object and fills its object and clip fields, as the inspector would.</summary>
    static T Script<T>(string name, string tag = "Untagged") where T : MonoBehaviour, new()
    {
        // Only public fields are found by GetFields, and only fields of the three types below are
        // filled. Other fields, such as the int tempoAniIntro, keep the script's own defaults.
        var script = Obj(name, tag).AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            // Each filled object is named after its field, which is why log lines read
            // "cameraIntro plays gameOver1" and why Field can find a page's objects from names
            // like "m2o".
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, Obj(field.Name));
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
            if (field.FieldType == typeof(AnimationClip)) field.SetValue(script, new AnimationClip { name = field.Name });
        }
        return script;
    }

    /// <summary>
    /// Reads a public field by name through reflection. A name the type lacks makes GetField return
    /// null, and the GetValue call then throws.
    /// </summary>
    static GameObject Field(object script, string name)
    {
        return (GameObject)script.GetType().GetField(name).GetValue(script);
    }

    /// <summary>
    /// Counts exact matches only. A line with different wording or spacing is not counted.
    /// </summary>
    static int Heard(string line)
    {
        return Host.log.Count(l => l == line);
    }

    [Fact]
    public void IntroCamerasSwapAfterTheirTime()
    {
        var intro = Script<cameraSwitch>("alvo");
        var intro3 = Script<cameraSwitch3>("cena3");
        // Only the cameraSwitch3 intro gets a 4-second delay, and cameraSwitch keeps whatever its
        // default is.
        intro3.tempoAniIntro = 4;
        Host.Run(0.1f);
        Assert.False(intro.gameOver.renderer.enabled);
        Assert.False(intro3.gameOver.renderer.enabled);
        Assert.True(intro.cameraIntro.camera.active);
        Assert.False(intro.cameraMain.camera.active);
        // After 4.3 seconds in all, the 4-second intro has switched cameras and the default one
        // has not. By 11.3 seconds the default one has switched too, so its delay falls between
        // those two times.
        Host.Run(4.2f);
        Assert.True(intro3.cameraMain.camera.active);
        Assert.False(intro3.cameraIntro.camera.active);
        Assert.False(intro.cameraMain.camera.active);
        Host.Run(7);
        Assert.True(intro.cameraMain.camera.active);
        Assert.False(intro.cameraIntro.camera.active);
    }

    [Fact]
    public void GuardedTargetShotShowsGameOverThenMenu()
    {
        var alvo = Script<cameraSwitch>("alvo");
        alvo.audio.clip = new AudioClip { name = "alarme" };
        // Twelve seconds of frames pass first, so the shot arrives after the intro cameras have
        // switched.
        Host.Run(12);
        Host.Enter(alvo.gameObject, Obj("bala", "bala"));
        Assert.Contains("alvo plays Going_asleep", Host.log);
        Assert.Contains("cameraIntro plays gameOver1", Host.log);
        Assert.Contains("alvo sounds alarme", Host.log);
        Assert.True(alvo.cameraIntro.camera.active);
        Assert.False(alvo.cameraMain.camera.active);
        Assert.False(alvo.save.renderer.enabled);
        Assert.True(alvo.gameOver.renderer.enabled);
        // The menu loads between 2.8 and 3.2 seconds after the hit. The load also leaves
        // Host.scene empty.
        Host.Run(2.8f);
        Assert.Null(Host.level);
        Host.Run(0.4f);
        Assert.Equal("menu", Host.level);
        Assert.Empty(Host.scene);
    }

    [Fact]
    public void HostageKilledShowsDeathAndKeepsTheBest()
    {
        // provisorio 4 is above refem 1, so after the death refem is expected to rise to 4.
        PlayerPrefs.SetInt("provisorio", 4);
        PlayerPrefs.SetInt("refem", 1);
        var refem = Script<morteRefem>("refem");
        refem.audio.clip = new AudioClip { name = "grito" };
        Host.Run(0.1f);
        Assert.False(refem.gameOver.renderer.enabled);
        Host.Enter(refem.gameObject, Obj("bala", "bala"));
        Assert.Contains("refem plays Going_asleep", Host.log);
        Assert.Contains("cameraIntro takes clip aniMorte as morte", Host.log);
        Assert.Contains("cameraIntro plays morte", Host.log);
        Assert.Contains("refem sounds grito", Host.log);
        Assert.True(refem.cameraIntro.camera.active);
        Assert.False(refem.cameraMain.camera.active);
        Assert.False(refem.save.renderer.enabled);
        Assert.True(refem.gameOver.renderer.enabled);
        Host.Run(3.2f);
        Assert.Equal(4, PlayerPrefs.GetInt("refem"));
        Assert.Equal("menu", Host.level);
    }

    [Fact]
    public void HeroHudStepsOncePerBandThenDeathKeepsTheBest()
    {
        PlayerPrefs.SetInt("provisorio", 2);
        PlayerPrefs.SetInt("refem", 1);
        var heroi = Script<danoHeroi>("heroi");
        var bala = Obj("bala", "bala");
        Host.Run(0.1f);
        Assert.Equal(100, heroi.vida);
        Assert.False(heroi.telaDano.renderer.enabled);
        // The same bullet object is reused for every hit. Twelve hits move the display from the
        // 100 band into the 80 band, and the damage screen hides again within 0.4 seconds.
        for (int hit = 0; hit < 12; hit++) Host.Enter(heroi.gameObject, bala);
        Assert.False(heroi.l100.renderer.enabled);
        Assert.True(heroi.l80.renderer.enabled);
        Assert.True(heroi.telaDano.renderer.enabled);
        Host.Run(0.4f);
        Assert.False(heroi.telaDano.renderer.enabled);
        for (int hit = 12; hit < 100; hit++) Host.Enter(heroi.gameObject, bala);
        Assert.False(heroi.l40.renderer.enabled);
        Assert.True(heroi.l20.renderer.enabled);
        // The damage sound is heard 4 times across hits 1 to 100, once for each band the display
        // moved into. The 101st hit kills and sounds a fifth time.
        Assert.Equal(4, Heard("heroi sounds danoSom"));
        Host.Enter(heroi.gameObject, bala);
        Assert.Equal(5, Heard("heroi sounds danoSom"));
        // refem already reads 2 at the moment of death, before the menu loads 2.8 to 3.2 seconds
        // later.
        Assert.Equal(2, PlayerPrefs.GetInt("refem"));
        Host.Run(2.8f);
        Assert.Null(Host.level);
        Host.Run(0.4f);
        Assert.Equal("menu", Host.level);
    }

    [Fact]
    public void HeroHealthNumberBandsAndDeathScoreScenes()
    {
        // chave starts at 2 so the test can show that start-up code resets it to 0 alongside vida
        // 5 and inimigoM 0.
        PlayerPrefs.SetInt("chave", 2);
        var heroi2 = Script<danoHeroi2>("heroi2");
        var heroi3 = Script<danoHeroi3>("heroi3");
        var bala = Obj("bala", "bala");
        Host.Run(0.1f);
        Assert.Equal(5, PlayerPrefs.GetInt("vida"));
        Assert.Equal(0, PlayerPrefs.GetInt("inimigoM"));
        Assert.Equal(0, PlayerPrefs.GetInt("chave"));
        Host.Enter(heroi2.gameObject, Obj("chave", "key"));
        Assert.Contains("pegou a chave", Host.log);
        // The hits run inside Select, so they happen only when ToList enumerates it. Distinct
        // keeps first-seen order, so the assertion also shows that vida only ever falls from 5 to
        // 0.
        var vidas = Enumerable.Range(0, 101).Select(hit =>
        {
            Host.Enter(heroi2.gameObject, bala);
            return PlayerPrefs.GetInt("vida");
        }).ToList();
        Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, vidas.Distinct());
        // After all 101 hits on danoHeroi2, its score scene has loaded. danoHeroi3 is then
        // expected to load pontosFase3 the same way.
        Assert.Equal("pontosFase2", Host.level);
        for (int hit = 0; hit <= 100; hit++) Host.Enter(heroi3.gameObject, bala);
        Assert.Equal(0, PlayerPrefs.GetInt("vida"));
        Assert.Equal("pontosFase3", Host.level);
    }

    [Fact]
    public void EnemyDiesOnceIntoCorpseAtItsPlace()
    {
        var inimigo = Script<danoInimigo>("inimigo");
        inimigo.transform.position = new Vector3(1, 2, 3);
        inimigo.transform.rotation = new Quaternion(0, 1, 0, 0);
        var bala = Obj("bala", "bala");
        Host.Run(0.1f);
        // One bullet plus a frame leaves the enemy in the scene. The second bullet kills it, and
        // the third must not spawn a second corpse or log a second removal.
        Host.Enter(inimigo.gameObject, bala);
        Host.Run(0.1f);
        Assert.Contains(inimigo.gameObject, Host.scene);
        Host.Enter(inimigo.gameObject, bala);
        Host.Enter(inimigo.gameObject, bala);
        Host.Run(0.1f);
        // The corpse copies the enemy's position and rotation, and the Single call fails if two
        // corpses exist.
        var corpo = Host.scene.Single(o => o.name == "inimigoMorto(Clone)");
        Assert.Equal(new Vector3(1, 2, 3), corpo.transform.position);
        Assert.Equal(new Quaternion(0, 1, 0, 0), corpo.transform.rotation);
        Assert.DoesNotContain(inimigo.gameObject, Host.scene);
        Assert.Equal(1, Heard("inimigo is removed"));
    }

    [Fact]
    public void TimedCleanUpRemovesObjects()
    {
        var vomito = Obj("vomito");
        vomito.AddComponent<destroiObjeto>();
        var efeito = Script<morteefeito>("efeito");
        // efeito plays its sound and is removed between 1.7 and 2.0 seconds. vomito is removed
        // between 7.6 and 7.9 seconds in all.
        Host.Run(1.7f);
        Assert.Contains("efeito sounds somMorte", Host.log);
        Assert.Contains(efeito.gameObject, Host.scene);
        Host.Run(0.3f);
        Assert.DoesNotContain(efeito.gameObject, Host.scene);
        Host.Run(5.9f);
        Assert.Contains(vomito, Host.scene);
        Host.Run(0.3f);
        Assert.DoesNotContain(vomito, Host.scene);
    }

    [Fact]
    public void LevelIsRevealedAfterTwentySeconds()
    {
        var nivel = Obj("nivel");
        nivel.AddComponent<liberarlevel>();
        // The renderer stays hidden at 19.9 seconds and is shown by 20.2 seconds.
        Host.Run(19.9f);
        Assert.False(nivel.renderer.enabled);
        Host.Run(0.3f);
        Assert.True(nivel.renderer.enabled);
    }

    [Fact]
    public void MusicPlaysOnceAtStart()
    {
        Script<musicaIntro>("intro");
        Script<musicafase>("fase");
        // Five seconds of frames still yield exactly one play of each music clip.
        Host.Run(5);
        Assert.Equal(1, Heard("intro sounds musica"));
        Assert.Equal(1, Heard("fase sounds musica"));
    }

    [Fact]
    public void MissionPagesSwapAndPlayStartsTheMission()
    {
        Obj("camera", "MainCamera");
        var next = Obj("next", "nextM");
        var voltar = Obj("voltar", "voltar");
        var play1 = Obj("play1", "jogarM");
        // The page and load templates are made without Host.Add. They act as templates that the
        // clicks clone, and only the Instantiate call below puts the first page into play.
        var carregar = new GameObject("carregar");
        var pagina1 = new GameObject("pagina1");
        var missao1 = pagina1.AddComponent<missao1>();
        var pagina2 = new GameObject("pagina2");
        var misso2 = pagina2.AddComponent<misso2>();
        missao1.m2 = pagina2;
        missao1.carregar = carregar;
        misso2.m1 = pagina1;
        misso2.play = Obj("play2");
        misso2.m2o = Obj("m2o");
        misso2.m2b = Obj("m2b");
        Object.Instantiate(pagina1, new Vector3(), new Quaternion());
        Host.Run(0.1f);
        // Clicking next clones pagina2 and removes the pagina1 clone. voltar then brings page one
        // back, so play1 can be clicked on it.
        Host.Click(next);
        Assert.Contains("pagina2(Clone) appears", Host.log);
        Assert.Contains("pagina1(Clone) is removed", Host.log);
        Host.Click(voltar);
        Host.Click(play1);
        // The mission number is saved as 1 before the carregar clone appears. After that, no
        // pagina1 clone remains.
        Assert.Equal(1, PlayerPrefs.GetInt("missao"));
        Assert.Contains("carregar(Clone) appears", Host.log);
        Assert.DoesNotContain(Host.scene, o => o.name == "pagina1(Clone)");
    }

    [Fact]
    public void LockedPagesIgnorePlayUntilTheBestOpensThem()
    {
        // Each call gives the lowest saved refem that unlocks the page, then the mission number
        // its play button saves. For example, missao4 stays locked at refem 4 and opens at 5.
        CheckLock<misso2>(1, 2);
        CheckLock<missao3>(3, 3);
        CheckLock<missao4>(5, 4);
    }

    static void CheckLock<T>(int opensAt, int missao) where T : MonoBehaviour, new()
    {
        // Each case tries one below the threshold and then the threshold itself, each on a freshly
        // reset scene.
        foreach (var best in new[] { opensAt - 1, opensAt })
        {
            Host.Reset();
            Obj("camera", "MainCamera");
            PlayerPrefs.SetInt("refem", best);
            var page = Script<T>("pagina");
            Host.Run(0.1f);
            Host.Click(Field(page, "play"));
            // When open, the button's tag becomes jogarM, so the click saves the mission and
            // starts loading. When locked, the tag stays Untagged and the click does nothing.
            bool open = best >= opensAt;
            Assert.Equal(open, Field(page, "m" + missao + "o").renderer.enabled);
            Assert.Equal(!open, Field(page, "m" + missao + "b").renderer.enabled);
            Assert.Equal(open ? "jogarM" : "Untagged", Field(page, "play").tag);
            Assert.Equal(open ? missao : 0, PlayerPrefs.GetInt("missao"));
            Assert.Equal(open, Host.log.Contains("carregar(Clone) appears"));
        }
    }

    [Fact]
    public void MissionOneExitCountsOneAndKeepsTheBest()
    {
        PlayerPrefs.SetInt("refem", 2);
        var saida = Script<passarFase>("saida");
        Host.Run(0.1f);
        // Start copies the best count into provisorio and sets refem to 0, so refem can count this
        // run's rescues.
        Assert.Equal(2, PlayerPrefs.GetInt("provisorio"));
        Assert.Equal(0, PlayerPrefs.GetInt("refem"));
        Host.Enter(saida.gameObject, Obj("heroi", "Player"));
        // Crossing the exit counts one rescue, but the higher provisorio of 2 is what gets saved.
        Assert.Equal(2, PlayerPrefs.GetInt("refem"));
        Assert.Equal("fimgame", Host.level);
    }

    [Fact]
    public void HostagesRescuedUntilTheTargetEndTheMission()
    {
        Rescue<passarFase2>(3);
        Rescue<passarFase3>(5);
        Rescue<passarFase4>(7);
    }

    static void Rescue<T>(int target) where T : MonoBehaviour, new()
    {
        Host.Reset();
        PlayerPrefs.SetInt("refem", 1);
        // Every hostage carries its own copy of the script and a distinct name. Entering each one
        // therefore updates a separate object.
        var refens = Enumerable.Range(1, target).Select(n => Script<T>("refem" + n)).ToList();
        var heroi = Obj("heroi", "Player");
        Host.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("provisorio"));
        Host.Run(2.1f);
        // provisorio is set by 0.1 seconds, and refem reads 0 by 2.2 seconds.
        Assert.Equal(0, PlayerPrefs.GetInt("refem"));
        for (int n = 1; n <= target; n++)
        {
            Assert.Null(Host.level);
            Host.Enter(refens[n - 1].gameObject, heroi);
            Assert.Equal(n, PlayerPrefs.GetInt("refem"));
            Assert.Contains("mulher plays came_up", Host.log);
            // Each rescue adds exactly one thanks line, so after n rescues the count is n. Each
            // rescued hostage leaves the scene within 0.1 seconds.
            Assert.Equal(n, Host.log.Count(line => line == "One shot audio sounds thanks"));
            Host.Run(0.1f);
            Assert.DoesNotContain(refens[n - 1].gameObject, Host.scene);
        }
        // fimgame loads only on the rescue that reaches the target of 3, 5 or 7. Before that,
        // Host.level stays null.
        Assert.Equal("fimgame", Host.level);
    }

    [Fact]
    public void KeepTheHigherWhenProvisorioIsNotAbove()
    {
        foreach (var heroi in new[] { false, true })
        {
            Host.Reset();
            PlayerPrefs.SetInt("provisorio", 1);
            PlayerPrefs.SetInt("refem", 3);
            var alvo = heroi ? Script<danoHeroi>("heroi").gameObject : Script<morteRefem>("refem").gameObject;
            var bala = Obj("bala", "bala");
            Host.Run(0.1f);
            // The hero needs 101 hits to die, because the loop runs up to and including 100. The
            // hostage dies on a single hit, because the loop runs up to and including 0.
            for (int hit = 0; hit <= (heroi ? 100 : 0); hit++) Host.Enter(alvo, bala);
            Host.Run(2.8f);
            Assert.Null(Host.level);
            Host.Run(0.4f);
            Assert.Equal("menu", Host.level);
            Assert.Equal(3, PlayerPrefs.GetInt("refem"));
        }

        // After a reset, nothing is saved for provisorio or refem, so the one rescue counted at
        // the exit makes refem 1.
        Host.Reset();
        var saida = Script<passarFase>("saida");
        Host.Run(0.1f);
        Host.Enter(saida.gameObject, Obj("heroi", "Player"));
        Assert.Equal(1, PlayerPrefs.GetInt("refem"));
        Assert.Equal("fimgame", Host.level);
    }

    [Fact]
    public void KeepTheHigherWhenTheBestIsAboveTheRescues()
    {
        PlayerPrefs.SetInt("refem", 4);
        var refens = Enumerable.Range(1, 3).Select(n => Script<passarFase2>("refem" + n)).ToList();
        var heroi = Obj("heroi", "Player");
        Host.Run(2.2f);
        // Three rescues fall short of the saved 4, so 4 is kept while the mission still ends.
        foreach (var refem in refens) Host.Enter(refem.gameObject, heroi);
        Assert.Equal(4, PlayerPrefs.GetInt("refem"));
        Assert.Equal("fimgame", Host.level);
    }

    [Fact]
    public void ShotgunKillsAtOnceWhereABulletNeedsTwo()
    {
        var inimigo = Script<danoInimigo>("inimigo");
        var refem = Script<morteRefem>("refem");
        Host.Run(0.1f);
        Host.Enter(inimigo.gameObject, Obj("bala", "bala"));
        Assert.DoesNotContain("inimigoMorto(Clone) appears", Host.log);
        Host.Enter(inimigo.gameObject, Obj("chumbo", "bala_shotgun"));
        Assert.Contains("inimigoMorto(Clone) appears", Host.log);
        Host.Enter(refem.gameObject, Obj("chumbo", "bala_shotgun"));
        Assert.True(refem.gameOver.renderer.enabled);
        Host.Run(3.2f);
        Assert.Equal("menu", Host.level);
    }

    [Fact]
    public void EndScreenShowsTheSavedLanguageAndItsButtonsLoad()
    {
        foreach (var lingua in new[] { "portugues", "espanhol", "ingles", "klingon" })
        {
            Host.Reset();
            Obj("camera", "MainCamera");
            PlayerPrefs.SetString("lingua", lingua);
            var fim = Script<fimGame>("fim");
            // The language texts are hidden first, so any that end up shown were turned on by the
            // script. An unknown language such as klingon shows none of them.
            foreach (var texto in new[] { fim.por, fim.esp, fim.eng }) texto.renderer.enabled = false;
            Host.Run(0.1f);
            Assert.Equal(lingua == "portugues", fim.por.renderer.enabled);
            Assert.Equal(lingua == "espanhol", fim.esp.renderer.enabled);
            Assert.Equal(lingua == "ingles", fim.eng.renderer.enabled);
        }
        // This click runs on the scene left by the last pass, which is the klingon one. The select
        // sound plays exactly once before the exit loads.
        Host.Click(Obj("sair", "sair"));
        Assert.Equal("exit", Host.level);
        Assert.Equal(1, Heard("fim sounds select"));
        // No reset happens here, so a second camera and end screen join the objects already in the
        // scene before the menu button is clicked.
        Obj("camera", "MainCamera");
        Script<fimGame>("fim");
        Host.Run(0.1f);
        Host.Click(Obj("menu", "menu"));
        Assert.Equal("menu", Host.level);
    }
}
