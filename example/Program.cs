// The start: does the engine's part, as the scenes would. It runs the loading screen until a level
// is requested, builds the main menu with a button for each name given, clicks each in turn and
// prints what the game asked of the engine and the stand-ins.
using System;
using UnityEngine;

Host.Reset();
Host.sceneLoader = level => Console.WriteLine("level requested: " + level);

GameObject loading = new GameObject("LoadingScene");
loading.AddComponent<EstadoJuego>();
loading.AddComponent<LoadingScenes>();
while (Host.levelsRequested.Count == 0)
    Host.Frame();

Host.LoadScene("mainScene");
GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
MusicaStage musica = mainCamera.AddComponent<MusicaStage>();
musica.googleAnalytics = mainCamera.AddComponent<GoogleAnalyticsV3>();
musica.banner = new GameObject("Banner");
foreach (string name in args)
{
    GameObject button = new GameObject(name);
    button.AddComponent<SpriteRenderer>();
    button.AddComponent<ButtonUtility>();
}
Host.Run(1);

int urls = 0, shown = 0, screens = 0;
bool quit = false;
Report();
foreach (string name in args)
{
    Console.WriteLine("click " + name);
    Host.Click(GameObject.Find(name));
    Report();
}

void Report()
{
    for (; urls < Host.urlsOpened.Count; urls++)
        Console.WriteLine("URL opened: " + Host.urlsOpened[urls]);
    for (; screens < musica.googleAnalytics.screensLogged.Count; screens++)
        Console.WriteLine("screen logged: " + musica.googleAnalytics.screensLogged[screens]);
    for (; shown < EasyGoogleMobileAds.GetInterstitialManager().shown; shown++)
        Console.WriteLine("interstitial shown");
    if (Host.quit && !quit)
        Console.WriteLine("quit");
    quit = Host.quit;
}
