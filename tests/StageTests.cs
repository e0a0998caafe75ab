using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : SceneTest
{
    [Fact]
    public void StageMusicLoopsASongPlaysTheIntroOnlyInMainSceneAndSetsUpAdsAndAnalytics()
    {
        // The level name is set before MusicaStage starts, because the intro phrase is only
        // expected in mainScene. There the camera gets three sounds: the first loops and the third
        // is the intro.
        Application.loadedLevelName = "mainScene";
        MusicaStage musica = MainCamera();
        Host.Frame();

        AudioSource[] sounds = Sounds(musica.gameObject).ToArray();
        Assert.Equal(3, sounds.Length);
        Assert.True(sounds[0].loop && sounds[0].isPlaying);
        Assert.Equal("sound/frases/learningwithbabychickens", sounds[2].clip.name);
        Assert.True(sounds[2].isPlaying);
        Assert.Equal(MyString.codeInterstitial, EasyGoogleMobileAds.GetInterstitialManager().preparedAdUnitId);
        Assert.Equal(new[] { MyString.nameApp + " : babyChick: mainScene" }, musica.googleAnalytics.screensLogged);
        Assert.NotNull(GameObject.Find("Banner"));

        // The end-of-stage phrase starts between 1.4 and 1.6 seconds after playSongFinStage, with
        // a clip from the sound/frases folder.
        musica.SendMessage("playSongFinStage");
        Host.Run(1.4f);
        Assert.False(sounds[1].isPlaying);
        Host.Run(0.2f);
        Assert.True(sounds[1].isPlaying);
        Assert.StartsWith("sound/frases/", sounds[1].clip.name);

        // A camera started in another level gets only two sounds, with no intro.
        Application.loadedLevelName = "3Stage";
        GameObject other = MainCamera().gameObject;
        Host.Frame();
        Assert.Equal(2, Sounds(other).Count());
    }

    [Fact]
    public void SlidingPanelsMoveInAndBackAndAnEndScreenShowsTheInterstitialOnce()
    {
        GameObject camera = MainCamera().gameObject;
        MenuSeleccion menu = Panel("MenuPlay", new Vector3(0, 10, 0), new Vector3(0, 0, 0));
        MenuSeleccion fin = Panel("pantallaFin", new Vector3(10, 0, 0), new Vector3(0, 0, 5));
        Host.Frame();
        // The second sound on the camera is the end phrase. It is read after the first frame, once
        // MusicaStage has added its sounds.
        AudioSource finPhrase = Sounds(camera).ElementAt(1);

        // The MenuPlay panel rests at z -1 rather than its target z of 0, and bringing it in plays
        // no phrase and shows no interstitial.
        menu.SendMessage("moveInScreen");
        Host.Run(5);
        Assert.Equal(new Vector3(0, 0, -1), menu.transform.position);
        Assert.Equal(0, EasyGoogleMobileAds.GetInterstitialManager().shown);
        Assert.False(finPhrase.isPlaying);

        // The end panel rests at z 4, one less than its target. It plays the end phrase, and the
        // interstitial has been shown by four seconds.
        fin.SendMessage("moveInScreen");
        Host.Run(2);
        Assert.Equal(new Vector3(0, 0, 4), fin.transform.position);
        Assert.True(finPhrase.isPlaying);
        Host.Run(2);
        Assert.Equal(1, EasyGoogleMobileAds.GetInterstitialManager().shown);

        fin.SendMessage("moveOutScreen");
        Host.Run(1);
        Assert.Equal(new Vector3(10, 0, 0), fin.transform.position);

        // Preparing the interstitial again and bringing the end panel back in must not show a
        // second one.
        EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial(MyString.codeInterstitial);
        fin.SendMessage("moveInScreen");
        Host.Run(5);
        Assert.Equal(1, EasyGoogleMobileAds.GetInterstitialManager().shown);
    }

    [Fact]
    public void ShapesLessonWinsOnTheChickWithTheSignsShapeUntilTheEndScreen()
    {
        MainCamera();
        MenuSeleccion pollitos = Panel("pollitos", new Vector3(0, -10, 0), new Vector3(0, 0, 0));
        GameObject star = Prefab("Star", typeof(Rigidbody2D));
        PollitoFigura[] chicks = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject chick = Make("Pollito" + i, typeof(SpriteRenderer), typeof(Rigidbody2D));
            chick.tag = "pollito";
            chick.transform.parent = pollitos.transform;
            Make("Figura" + i, typeof(SpriteRenderer)).transform.parent = chick.transform;
            PollitoFigura pollito = chick.AddComponent<PollitoFigura>();
            pollito.posicionPollito = i;
            pollito.star = star;
            return pollito;
        }).ToArray();
        ControllerStage3 controller = Make("GameController").AddComponent<ControllerStage3>();
        controller.textWon = Text("TextWon");
        controller.letrero = Make("Letrero", typeof(SpriteRenderer)).AddComponent<LetreroFigura>();
        // Two wins finish this lesson.
        controller.cantAJugar = 2;
        GameObject barra = Make("BarraProgreso", typeof(BarraProgreso));
        barra.transform.localScale = new Vector3(0, 1, 1);
        MenuSeleccion fin = Panel("pantallaFin", new Vector3(10, 0, 0), new Vector3(0, 0, 5));
        // Moving at 100 units a second, the chick panel covers the 10 units from -10 within 0.1 s
        // and rests at z -1.
        Host.Run(0.1f);
        Assert.Equal(new Vector3(0, 0, -1), pollitos.transform.position);

        // Finds the chick whose shape matches the sign. It is called again for each round because
        // the shapes are dealt anew.
        PollitoFigura Matching() => chicks.First(c => c.figuraPollito == LetreroFigura.figuraJuego);
        Assert.Equal("Stage/3Stage/sprits/" + LetreroFigura.figuraJuego, controller.letrero.GetComponent<SpriteRenderer>().sprite.name);
        // A chick with the wrong shape leaves the score text at "00".
        chicks.First(c => c.figuraPollito != LetreroFigura.figuraJuego).SendMessage("OnMouseDown");
        Assert.Equal("00", controller.textWon.text);

        PollitoFigura winner = Matching();
        winner.SendMessage("OnMouseDown");
        Assert.Equal("1", controller.textWon.text);
        Assert.All(chicks, c => Assert.Equal(c == winner, c.GetComponent<Renderer>().enabled));
        // Giving a hidden chick the winning shape and tapping it must not score, so the score
        // stays 1. Its shape is then put back so the next Matching call is not misled.
        PollitoFigura hidden = chicks.First(c => c != winner);
        ControllerStage3.FiguraJuego rerolled = hidden.figuraPollito;
        hidden.figuraPollito = LetreroFigura.figuraJuego;
        hidden.SendMessage("OnMouseDown");
        Assert.Equal("1", controller.textWon.text);
        hidden.figuraPollito = rerolled;
        // By 3.5 s the panel is out. By 7.5 s it is back in, with every chick and its shape child
        // visible again.
        Host.Run(3.5f);
        Assert.Equal(new Vector3(0, -10, 0), pollitos.transform.position);
        Host.Run(4);
        Assert.Equal(new Vector3(0, 0, -1), pollitos.transform.position);
        Assert.All(chicks, c => Assert.True(c.GetComponent<Renderer>().enabled && c.transform.GetChild(0).GetComponent<Renderer>().enabled));

        winner = Matching();
        winner.SendMessage("OnMouseDown");
        Assert.Equal("2", controller.textWon.text);
        // After the second win the bar is at 0.148, that is 2 × 0.074.
        Assert.Equal(0.148f, barra.transform.localScale.x, 0.001f);
        Host.Run(8);
        Assert.Equal(new Vector3(0, 0, 4), fin.transform.position);
        Assert.All(chicks, c => Assert.Equal(c == winner, c.GetComponent<Renderer>().enabled));
    }

    [Fact]
    public void LettersLessonDealsFourChoicesARoundAndTheRightDropCompletesEachItem()
    {
        MainCamera();
        // The static keeps its value from earlier tests, so it is cleared here because the loop
        // below waits for it to change.
        ControllerStage4.nameLetraNumeroActual = null;
        GameObject star = Prefab("Star", typeof(Rigidbody2D));
        GeneradorStage4 generador = Make("Generador").AddComponent<GeneradorStage4>();
        generador.objFiguras = "ABCDEFG".Select(letter =>
        {
            GameObject figura = Make(letter.ToString(), typeof(SpriteRenderer), typeof(Collider2D), typeof(DragTransform4), typeof(MoveObjectLetraNumero), typeof(DestroyFigure));
            figura.GetComponent<DragTransform4>().star = star;
            Make("Relleno", typeof(SpriteRenderer)).transform.parent = figura.transform;
            return Host.Prefab(figura);
        }).ToArray();
        generador.objBoxes = Enumerable.Range(0, 4).Select(i => Make("Caja" + i)).ToArray();
        for (int i = 1; i <= 5; i++)
            Make("targetLetraNumero" + i).transform.position = new Vector3(2 * i, 0, 0);
        ControllerStage4 controller = Make("GameController").AddComponent<ControllerStage4>();
        controller.textWon = Text("TextWon");
        controller.textTotal = Text("TextTotal");
        controller.textTotalFin = Text("TextTotalFin");
        controller.parentLetrasNumeros = generador.gameObject;
        controller.pollitoLetrero = Prefab("PollitoLetrero");
        controller.trianguloTargetPollitoLetrero = Make("Triangulo");
        controller.handEx = Prefab("HandEx");
        GameObject barra = Make("BarraProgreso", typeof(BarraProgreso));
        barra.transform.localScale = new Vector3(0, 1, 1);
        MenuSeleccion fin = Panel("pantallaFin", new Vector3(10, 0, 0), new Vector3(0, 0, 5));

        // Imitates a drag: a press, a trigger with the silhouette's collider, then a release.
        void Drop(GameObject choice, GameObject silhouette)
        {
            choice.SendMessage("OnMouseDown");
            choice.SendMessage("OnTriggerEnter2D", silhouette.GetComponent<Collider2D>());
            choice.SendMessage("OnMouseUp");
        }

        Host.Frame();
        int played = GeneradorStage4.cantLetrasNumerosParaJugar;
        Assert.InRange(played, 2, 6);
        // For each item the loop waits until the current name changes, which marks a new round,
        // then gives the choices 0.6 s to appear. A wrong drop keeps the score, and the right drop
        // raises it by one and turns the silhouette opaque white.
        for (int done = 0; done < played; done++)
        {
            string current = ControllerStage4.nameLetraNumeroActual;
            while (ControllerStage4.nameLetraNumeroActual == current)
                Host.Frame();
            Host.Run(0.6f);

            GameObject[] choices = generador.objBoxes.SelectMany(Children).ToArray();
            Assert.Equal(4, choices.Length);
            GameObject right = Assert.Single(choices, c => c.name == ControllerStage4.nameLetraNumeroActual);
            GameObject silhouette = Assert.Single(Children(generador.gameObject), c => c.name == right.name);
            Drop(choices.First(c => c != right), silhouette);
            Assert.Equal(done + "", controller.textWon.text);
            Drop(right, silhouette);
            Assert.Equal(done + 1 + "", controller.textWon.text);
            Assert.Equal(new Color(1, 1, 1, 1), silhouette.GetComponent<SpriteRenderer>().color);
        }
        Host.Run(1);

        Assert.Equal(new Vector3(0, 0, 4), fin.transform.position);
        // The bar grows by 0.074 for each completed item.
        Assert.Equal(0.074f * played, barra.transform.localScale.x, 0.001f);
    }

    [Fact]
    public void CatchingGameScoresEachCaughtCloneUntilTheEndScreen()
    {
        MainCamera();
        GeneradorStage6 generador = Make("Generador").AddComponent<GeneradorStage6>();
        generador.objFiguras = new[] { "Pelota", "Osito" }.Select(name =>
        {
            GameObject item = Prefab(name, typeof(Collider2D));
            item.tag = "item";
            return item;
        }).ToArray();
        GameControllerState6 controller = Make("GameController").AddComponent<GameControllerState6>();
        controller.textWon = Text("TextWon");
        controller.textTotal = Text("TextTotal");
        controller.textTotalFin = Text("TextTotalFin");
        controller.star = Prefab("Star", typeof(Rigidbody2D));
        controller.cantAJugar = 2;
        GameObject zone = Make("Destructor", typeof(DestructorStage6));
        Make("Tap");
        MenuSeleccion fin = Panel("PantallaFinJuego", new Vector3(10, 0, 0), new Vector3(0, 0, 5));

        // No items exist at 1.9 s. By 7.5 s there are between 2 and 12.
        Host.Run(1.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("item"));
        Host.Run(5.6f);
        GameObject[] items = GameObject.FindGameObjectsWithTag("item");
        Assert.InRange(items.Length, 2, 12);

        // An object named like an item but not spawned by the generator leaves the score at "00".
        zone.SendMessage("OnTriggerEnter2D", Make("Pelota", typeof(Collider2D)).GetComponent<Collider2D>());
        Assert.Equal("00", controller.textWon.text);
        // A spawned item entering the zone is destroyed, scores 1 and produces a star clone.
        // Within a second the Tap object is removed while the end panel stays out.
        zone.SendMessage("OnTriggerEnter2D", items[0].GetComponent<Collider2D>());
        Assert.True(items[0] == null);
        Assert.Equal("1", controller.textWon.text);
        Assert.NotNull(GameObject.Find("Star(Clone)"));
        Assert.NotNull(GameObject.Find("Tap"));
        Host.Run(1);
        Assert.Equal(new Vector3(10, 0, 0), fin.transform.position);
        Assert.Null(GameObject.Find("Tap"));

        // The second catch reaches cantAJugar, which is 2, and the end panel comes in within a
        // second.
        zone.SendMessage("OnTriggerEnter2D", items[1].GetComponent<Collider2D>());
        Host.Run(1);
        Assert.Equal("2", controller.textWon.text);
        Assert.Equal(new Vector3(0, 0, 4), fin.transform.position);
    }
}
