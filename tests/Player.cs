using Example;
using Xunit;

/// <summary>The player's taps, typed as in the console; each must land.</summary>
public static class Player
{
    public static void Play(params string[] taps)
    {
        foreach (string tap in taps)
        {
            GameHost.Do(tap);
            Assert.True(GameHost.LastNote == "", tap + ": " + GameHost.LastNote);
        }
    }
}
