/*
 * Drives one bird run from start to reset. The test builds the state holder, the menu panel, two
 * buttons and a bird with four sounds. It then steps the clock with Host.Run and Host.Frame and
 * feeds in clicks, input flags and collision or trigger messages. Each block depends on the state
 * the block before it left, so the order matters: play comes before the flaps, pause comes before
 * the corn and the cube, and the cube ends the run before the reset checks.
 */
using UnityEngine;
using Xunit;

public class BirdRunTests : SceneTest
{
    [Fact]
    public void PlayStartsTheRunThatFlapsTurnsPausesDiesAndResets()
    {
        Make("Estado", typeof(EstadoJuego));
        MenuSeleccion menu = Panel("MenuPlay", new Vector3(0, 10, 0), new Vector3(0, 0, 0));
        GameObject play = Button("BotonPlay"), pause = Button("BotonPausa");
        Make("PantallaFondoDecoracion", typeof(SpriteRenderer));
        GameObject bird = Make("Personaje", typeof(Rigidbody2D), typeof(SpriteRenderer));
        Personaje personaje = bird.AddComponent<Personaje>();
        personaje.pluma = Prefab("Pluma", typeof(SpriteRenderer));
        personaje.pluma.tag = "pluma";
        // Each call makes its own object and clip, so the four sounds' isPlaying flags can be
        // checked separately.
        AudioSource Sound()
        {
            AudioSource sound = Make("Sound").AddComponent<AudioSource>();
            sound.clip = new AudioClip();
            return sound;
        }
        personaje.srcGameOver = Sound();
        personaje.soundComerMaiz = Sound();
        personaje.soundCambioNivel = Sound();
        personaje.soundSalto = Sound();
        Rigidbody2D body = bird.GetComponent<Rigidbody2D>();
        SpriteRenderer sprite = bird.GetComponent<SpriteRenderer>();
        menu.SendMessage("moveInScreen");
        // Even after a second of frames, the bird is held with zero gravity until play is clicked.
        Host.Run(1);
        Assert.Equal(0, body.gravityScale);

        Host.Click(play);
        Assert.Equal(1, body.gravityScale);
        Assert.True(body.velocity.y > 0);
        Assert.True(EstadoJuego.estadoJuego.isPlayingBird);
        Host.Run(1);
        Assert.Equal(new Vector3(0, 10, 0), menu.transform.position);

        body.velocity = new Vector2(0, -2);
        // From a fall at -2, the mouse press here and the held W key below must each set the
        // vertical velocity to velocidadSalto, so either input counts as a flap.
        Input.mouseButtonDown = true;
        Host.Frame();
        Assert.Equal(personaje.velocidadSalto, body.velocity.y);
        Assert.Equal("Stage/Bird1AlasArriba", sprite.sprite.name);
        Assert.True(personaje.soundSalto.isPlaying);
        Host.Run(0.7f);
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("pluma").Length);
        Input.keyHeld = KeyCode.W;
        body.velocity = new Vector2(0, -2);
        Host.Frame();
        Assert.Equal(personaje.velocidadSalto, body.velocity.y);
        Input.keyHeld = null;

        // Touching an object named WallLeft must give a horizontal speed of 3 on the next frame.
        bird.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Make("WallLeft") });
        Host.Frame();
        Assert.Equal(3, body.velocity.x);

        // Pause zeroes gravity and both velocity parts, and it puts the bird back in place each
        // frame even if it is moved. A second click brings gravity back to 1.
        Host.Click(pause);
        Assert.Equal((0f, 0f, 0f), (body.gravityScale, body.velocity.x, body.velocity.y));
        Vector3 held = bird.transform.position;
        bird.transform.position = held + new Vector3(1, 1, 0);
        Host.Frame();
        Assert.Equal(held, bird.transform.position);
        Host.Click(pause);
        Assert.Equal(1, body.gravityScale);

        GameObject corn = Make("Maiz", typeof(Collider2D));
        corn.tag = "corn";
        bird.SendMessage("OnTriggerEnter2D", corn.GetComponent<Collider2D>());
        Assert.True(corn == null);
        Assert.False(personaje.soundCambioNivel.isPlaying);
        // The level-change sound is not playing straight after the corn is eaten, but it is
        // playing within one second.
        Host.Run(1);
        Assert.True(personaje.soundCambioNivel.isPlaying);

        GameObject cubo = Make("Cubo", typeof(Collider2D));
        cubo.tag = "cubo";
        bird.SendMessage("OnTriggerEnter2D", cubo.GetComponent<Collider2D>());
        Assert.Equal("Stage/Bird1GameOver", sprite.sprite.name);
        Assert.False(EstadoJuego.estadoJuego.isPlayingBird);
        // After the cube, the bird is back at its start position between 2.9 and 3.1 seconds. A
        // second later the menu sits at z -1.
        Host.Run(2.9f);
        Assert.NotEqual(new Vector3(-0.101f, 1.81f, -3.32f), bird.transform.position);
        Host.Run(0.2f);
        Assert.Equal(new Vector3(-0.101f, 1.81f, -3.32f), bird.transform.position);
        Host.Run(1);
        Assert.Equal(new Vector3(0, 0, -1), menu.transform.position);

        // The selected bird is static, so after setting it to 3, actualizarSprite swaps the
        // sprite, the feather sprite and the jump sound to the bird 3 set.
        Personaje.birdSelecionado = 3;
        bird.SendMessage("actualizarSprite");
        Assert.Equal("Stage/Bird3AlasAbajo", sprite.sprite.name);
        Assert.Equal("Stage/PlumasAmarillasBird3", personaje.pluma.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("sound/SoundCanario", personaje.soundSalto.clip.name);
    }
}
