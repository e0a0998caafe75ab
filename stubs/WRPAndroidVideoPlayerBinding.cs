// Stand-in for the WRPAndroidVideoPlayer plug-in: there is no Android video player here, so each
// request to play is recorded.
using System.Collections.Generic;

public static class WRPAndroidVideoPlayerBinding
{
    public static readonly List<(string file, float x, float y)> videosPlayed = new List<(string, float, float)>();

    public static void PlayVideo(string file, float x, float y) => videosPlayed.Add((file, x, y));
}
