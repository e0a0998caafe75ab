/*
 * Checks persistence and messaging. EstadoJuego saves with Guardar(true) into the per-test
 * persistentDataPath, and a fresh instance made after Host.Reset reads that data back.
 * LoadingScenes requests level 1 after one second, and NotificationCenter delivers only to
 * observers that still exist.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StateTests : SceneTest
{
    [Fact]
    public void LoadingScreenReadsTheSavedStateAndRequestsLevel1AfterASecond()
    {
        Make("Saved", typeof(EstadoJuego));
        EstadoJuego.estadoJuego.monedasGanadas = 42;
        EstadoJuego.estadoJuego.bird4 = true;
        EstadoJuego.estadoJuego.Guardar(true);
        // Reset clears the scene but keeps the data path set in the SceneTest constructor, so the
        // new EstadoJuego finds the saved file.
        Host.Reset();

        Make("LoadingScene", typeof(EstadoJuego), typeof(LoadingScenes));
        Host.Run(0.9f);
        Assert.Empty(Host.levelsRequested);
        Host.Run(0.1f);

        Assert.Equal(new[] { "1" }, Host.levelsRequested);
        Assert.Equal(42, EstadoJuego.estadoJuego.monedasGanadas);
        Assert.True(EstadoJuego.estadoJuego.bird4);
    }

    [Fact]
    public void SavedStateIsReadBackByAFreshStartAndSoundIsOnWithoutAFile()
    {
        Make("Estado", typeof(EstadoJuego));
        EstadoJuego first = EstadoJuego.estadoJuego;
        // Without a saved file, coins start at 0 and sound is on.
        Assert.Equal((0, true), (first.monedasGanadas, first.sound));

        first.monedasGanadas = 30;
        first.puntuacionMaxima = 12;
        first.bird5 = true;
        first.sound = false;
        first.Guardar(true);
        Host.Reset();
        Make("Estado", typeof(EstadoJuego));

        EstadoJuego read = EstadoJuego.estadoJuego;
        Assert.NotSame(first, read);
        // Unsaved birds such as bird2 read back false.
        Assert.Equal((30, 12, false, true, true), (read.monedasGanadas, read.puntuacionMaxima, read.bird2, read.bird5, read.sound));
    }

    class Observer : MonoBehaviour
    {
        public readonly List<object> received = new List<object>();

        /// <summary>
        /// Reached by its name, ping, when a notification is posted; it records the notification's
        /// data.
        /// </summary>
        void ping(Notification notification) => received.Add(notification.data);
    }

    [Fact]
    public void NotificationSkipsADestroyedObserverAndHandsOnItsData()
    {
        Observer kept = Make("Kept").AddComponent<Observer>(), destroyed = Make("Destroyed").AddComponent<Observer>();
        NotificationCenter.DefaultCenter().AddObserver(kept, "ping");
        NotificationCenter.DefaultCenter().AddObserver(destroyed, "ping");
        Object.Destroy(destroyed.gameObject);

        // The destroyed observer is skipped, and a post with no observers writes nothing to the
        // log.
        NotificationCenter.DefaultCenter().PostNotification(kept, "ping", true);
        NotificationCenter.DefaultCenter().PostNotification(kept, "nobody observes this");

        Assert.Equal(new object[] { true }, kept.received);
        Assert.Empty(destroyed.received);
        Assert.Empty(Host.log);
    }
}
