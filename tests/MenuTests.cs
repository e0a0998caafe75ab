/*
 * Exercises ButtonUtility as a button whose object name decides what a click does. Each button is
 * a bare object, and the tests read the results back from several places: Host's recorded level
 * requests, quit flag and opened URLs; the interstitial manager's shown count; the recorded
 * Android Java calls; and the shop fields of EstadoJuego. The last test checks ScrollRectSnap
 * separately, with five buttons placed 200 units apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    const string storeUrl = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

    [Fact]
    public void AShortPressActsByNameAndAHeldOneDoesNothing()
    {
        GameObject lessons = Button("BotonGoIniciarLecciones"), abc = Button("Leccion4AprenderABC");
        GameObject exit = Button("BotonExit"), rate = Button("BotonRateMe");
        // One frame runs first so the buttons' start-up code has run before any press.
        Host.Frame();

        // A press grows the button to 1.5 and a release shrinks it back to 1. A release after 1.1
        // seconds requests no level and plays no sound, so a held press does not count as a click.
        lessons.SendMessage("OnMouseDown");
        Assert.Equal(1.5f, lessons.transform.localScale.x);
        Host.Run(1.1f);
        lessons.SendMessage("OnMouseUp");
        Assert.Equal(1f, lessons.transform.localScale.x);
        Assert.Empty(Host.levelsRequested);
        Assert.DoesNotContain(Sounds(lessons), s => s.isPlaying);

        Host.Click(lessons);
        Assert.Contains(Sounds(lessons), s => s.isPlaying);
        // While the static dragging flag is set, a lesson click is ignored, so only the second
        // click on abc requests 4Stage.
        ScrollRectSnap.dragging = true;
        Host.Click(abc);
        ScrollRectSnap.dragging = false;
        Host.Click(abc);
        Host.Click(exit);
        Host.Click(rate);

        Assert.Equal(new[] { "seleccionStageScene", "4Stage" }, Host.levelsRequested);
        Assert.True(Host.quit);
        Assert.Equal(new[] { storeUrl }, Host.urlsOpened);
    }

    [Fact]
    public void ARestartShowsTheInterstitialOnceWhileTheFlagStaysSet()
    {
        MainCamera();
        GameObject restart = Button("BotonReiniciarStage2");
        Host.Frame();

        Host.Click(restart);
        // The interstitial is prepared again before the second restart. Both restarts still
        // request 2Stage, but only one interstitial is shown.
        EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial(MyString.codeInterstitial);
        Host.Click(restart);

        Assert.Equal(new[] { "2Stage", "2Stage" }, Host.levelsRequested);
        Assert.Equal(1, EasyGoogleMobileAds.GetInterstitialManager().shown);
    }

    [Fact]
    public void ShareStartsATextSendIntentFromTheCurrentActivity()
    {
        GameObject share = Button("BotonCompartir");
        Host.Frame();
        Host.Click(share);

        // Sharing must make exactly one startActivity call, on the current activity, with a single
        // Intent argument. That intent must receive exactly four calls: action, type, subject and
        // a text ending in the store address.
        var start = Assert.Single(AndroidJavaObject.calls, c => c.method == "startActivity");
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", start.target.className);
        AndroidJavaObject intent = (AndroidJavaObject)Assert.Single(start.args);
        string[] intentCalls = AndroidJavaObject.calls.Where(c => c.target == intent).Select(c => c.method + " " + string.Join(" | ", c.args)).ToArray();
        Assert.Equal("android.content.Intent", intent.className);
        Assert.Equal(4, intentCalls.Length);
        Assert.Contains("setAction ACTION_SEND", intentCalls);
        Assert.Contains("setType text/plain", intentCalls);
        Assert.Contains("putExtra EXTRA_SUBJECT | Learning with Baby Chickens!", intentCalls);
        Assert.Contains(intentCalls, c => c.StartsWith("putExtra EXTRA_TEXT | ") && c.EndsWith(storeUrl));
    }

    [Fact]
    public void LeaderboardShowsTheSignedInSpriteOnlyWhileSignedIn()
    {
        ButtonUtility board = Button("BotonLeaderBoard").GetComponent<ButtonUtility>();
        board.botonRankingNoLogin = new Sprite();
        board.botonRankingYesLogin = new Sprite();
        SpriteRenderer sprite = board.GetComponent<SpriteRenderer>();

        Host.Frame();
        Assert.Same(board.botonRankingNoLogin, sprite.sprite);
        Social.localUser.authenticated = true;
        Host.Frame();
        Assert.Same(board.botonRankingYesLogin, sprite.sprite);
        Social.localUser.authenticated = false;
        Host.Frame();
        Assert.Same(board.botonRankingNoLogin, sprite.sprite);
    }

    /// <summary>
    /// Builds a shop button for the given bird at a cost of 20, with a check-mark object named
    /// Palometa plus the bird number.
    /// </summary>
    GameObject ShopButton(int bird)
    {
        ButtonUtility button = Button("BotonBird" + bird).GetComponent<ButtonUtility>();
        button.indexBird = bird;
        button.costoBird = 20;
        button.palometa = Make("Palometa" + bird);
        return button.gameObject;
    }

    [Fact]
    public void ShopBuysABirdWithEnoughCoinsAndNeverChargesForItAgain()
    {
        Make("Estado", typeof(EstadoJuego));
        EstadoJuego.estadoJuego.monedasGanadas = 30;
        PantallaBuy screen = Make("PantallaBuy").AddComponent<PantallaBuy>();
        screen.textMonedas = Text("Monedas");
        screen.labelNoMoney = Make("NoMoney");
        screen.labelNoMoney.SetActive(false);
        GameObject bird3 = ShopButton(3), bird4 = ShopButton(4);
        // With 30 coins and no bird bought, the first frame hides the bird 3 check mark.
        Host.Frame();
        Assert.Null(GameObject.Find("Palometa3"));

        // Buying bird 3 takes 20 of the 30 coins, leaving 10; it marks the bird owned and shows
        // its mark. Bird 4 then costs more than the 10 left, so the no-money label appears and
        // nothing is charged.
        Host.Click(bird3);
        Assert.Equal((10, true, "10"), (EstadoJuego.estadoJuego.monedasGanadas, EstadoJuego.estadoJuego.bird3, screen.textMonedas.text));
        Assert.NotNull(GameObject.Find("Palometa3"));
        Assert.Null(GameObject.Find("NoMoney"));

        Host.Click(bird4);
        Assert.NotNull(GameObject.Find("NoMoney"));
        Assert.Equal((10, false), (EstadoJuego.estadoJuego.monedasGanadas, EstadoJuego.estadoJuego.bird4));
        Assert.Null(GameObject.Find("Palometa4"));

        // Clicking an owned bird charges nothing. After a reset, a new EstadoJuego reads back 10
        // coins and bird 3, so the purchase was saved.
        Host.Click(bird3);
        Assert.Equal(10, EstadoJuego.estadoJuego.monedasGanadas);

        Host.Reset();
        Make("Estado", typeof(EstadoJuego));
        Assert.Equal((10, true), (EstadoJuego.estadoJuego.monedasGanadas, EstadoJuego.estadoJuego.bird3));
    }

    [Fact]
    public void CarouselEasesToTheButtonNearestTheCenterWrapsAroundAndHoldsWhileDragged()
    {
        RectTransform panel = Make("Panel").AddComponent<RectTransform>();
        ScrollRectSnap snap = Make("Snap").AddComponent<ScrollRectSnap>();
        snap.panel = panel;
        snap.center = Make("Center").AddComponent<RectTransform>();
        snap.bttn = Enumerable.Range(0, 5).Select(i =>
        {
            RectTransform button = Make("Leccion" + i).AddComponent<RectTransform>();
            button.parent = panel;
            button.anchoredPosition = new Vector2(200 * i, 0);
            return button.gameObject;
        }).ToArray();
        // Starting from an offset of -230, the panel should settle on the 200-unit step at -200
        // within a second.
        panel.anchoredPosition = new Vector2(-230, 0);

        Host.Run(1);
        Assert.Equal(-200, panel.anchoredPosition.x, 0.01f);

        // During a drag the panel stays wherever it is put. At -1130, button 0 is moved from 0 to
        // 1000, past the last button at 800, which is the wrap-around.
        snap.StartDrag();
        panel.anchoredPosition = new Vector2(-1130, 0);
        Host.Frame();
        Assert.Equal(1000, snap.bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
        Assert.Equal(-1130, panel.anchoredPosition.x);

        // Once the drag ends, easing resumes and the panel settles at -1200 within a second.
        snap.EndtDrag();
        Host.Run(1);
        Assert.Equal(-1200, panel.anchoredPosition.x, 0.01f);
    }
}
