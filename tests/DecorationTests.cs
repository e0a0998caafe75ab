/*
 * Checks four small scene behaviours by their timing: the jumping chick, the cloud generator, the
 * scale pulse together with the timed destroy, and the video scene's play request. Each test
 * builds its objects in an empty scene and advances the clock with Host.Run or Host.Frame.
 */
using UnityEngine;
using Xunit;

public class DecorationTests : SceneTest
{
    [Fact]
    public void JumpingChickAnimatesJumpsByItselfAndOnTapLandsAndGoes()
    {
        GameObject chick = Make("PollitoSaltarin", typeof(SpriteRenderer), typeof(Rigidbody2D));
        PollitoSaltarin pollito = chick.AddComponent<PollitoSaltarin>();
        Rigidbody2D body = chick.GetComponent<Rigidbody2D>();
        SpriteRenderer sprite = chick.GetComponent<SpriteRenderer>();

        // Within a tenth of a second the chick jumps by itself at vertical speed 10, showing the
        // jumping sprite named from its colorPollito.
        Host.Run(0.1f);
        Assert.Equal(10, body.velocity.y);
        Assert.Equal("Stage/1Stage/sprits/Pollito" + pollito.colorPollito + "Brincando", sprite.sprite.name);

        // Touching an object named piso lands it. Half a second later the sprite is one of the
        // three standing or crouching stages.
        chick.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Make("piso") });
        Host.Run(0.5f);
        Assert.Matches("^Stage/1Stage/sprits/Pollito" + pollito.colorPollito + "(Parado|SemiAgachado|Agachado)$", sprite.sprite.name);

        body.velocity = new Vector2(0, 0);
        // A tap launches the chick up at 10 and sideways at between 1 and 4. It still exists 9
        // seconds later and is gone after 15.
        chick.SendMessage("OnMouseDown");
        Assert.Equal(10, body.velocity.y);
        Assert.InRange(body.velocity.x, 1, 4);

        Host.Run(9);
        Assert.False(chick == null);
        Host.Run(6);
        Assert.True(chick == null);
    }

    [Fact]
    public void CloudsComeEverySixToNineSecondsDriftLeftAndGoAfter25()
    {
        NubesGenerador generador = Make("NubesGenerador").AddComponent<NubesGenerador>();
        generador.nubes = new[] { Prefab("Nube1", typeof(Rigidbody2D), typeof(Nube)), Prefab("Nube2", typeof(Rigidbody2D), typeof(Nube)), Prefab("Nube3", typeof(Rigidbody2D), typeof(Nube)) };
        foreach (GameObject nube in generador.nubes)
            nube.tag = "nube";

        // The first cloud appears by 5.9 seconds, drifting left at 1. A second cloud appears by
        // 9.1. The first is gone by 25.1.
        Host.Run(5.9f);
        GameObject first = Assert.Single(GameObject.FindGameObjectsWithTag("nube"));
        Assert.Equal(-1, first.GetComponent<Rigidbody2D>().velocity.x);
        Host.Run(3.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("nube").Length);
        Host.Run(16);
        Assert.True(first == null);
    }

    [Fact]
    public void PulseGrowsAndShrinksEachSecondAndDestroyAfterRemovesItsObjectAfterASecond()
    {
        AgrandarAchicar pulse = Make("Estrella").AddComponent<AgrandarAchicar>();
        GameObject temporal = Make("Temporal", typeof(DestroyAfter));

        // Both run on one-second periods. At 0.9 s the scale is 1.5 and the temporary object
        // remains. At 1.0 s the scale is back to 1 and the object is gone, and at 2.0 s the scale
        // is 1.5 again.
        Host.Run(0.9f);
        Assert.Equal(1.5f, pulse.transform.localScale.x);
        Assert.False(temporal == null);
        Host.Run(0.1f);
        Assert.Equal(1f, pulse.transform.localScale.x);
        Assert.True(temporal == null);
        Host.Run(1);
        Assert.Equal(1.5f, pulse.transform.localScale.x);
    }

    [Fact]
    public void VideoSceneAsksThePlayerToPlayItsVideoAtStart()
    {
        Make("Video", typeof(PlayVideo), typeof(PlayVideoAndroid));
        Assert.Empty(WRPAndroidVideoPlayerBinding.videosPlayed);
        // The play request is made on the first frame, not when the components are added. It
        // carries the file name and position 0,0.
        Host.Frame();
        Assert.Equal(("pollitovenganza", 0f, 0f), Assert.Single(WRPAndroidVideoPlayerBinding.videosPlayed));
    }
}
