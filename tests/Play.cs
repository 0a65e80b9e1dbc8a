using UnityEngine;
using Xunit;

// The managers are static singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game through the host's scene, driven by the host's commands.
/// </summary>
public class Play
{
    public readonly Host Host;
    public string Screen;

    public Play(int seed = 1)
    {
        Random.InitState(seed);
        Debug.Errors.Clear();
        AudioSource.Played.Clear();
        Host = new Host();
        Screen = Host.Screen();
    }

    public static SceneBuilder Scene => SceneBuilder.Current;
    public static PlayerData Player => PlayerManager.Instance.presentPlayerData;

    /// <summary>Runs the commands as typed; the screen is read before a pending scene load.</summary>
    public string Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.True(Host.Command(command), command);
            Screen = Host.Screen();
            Assert.DoesNotContain("ERROR", Screen);
            Host.AfterPrint();
        }
        return Screen;
    }

    /// <summary>Makes the clarity roll succeed (true) or fail (false).</summary>
    public static void Roll(bool success) => Player.ClearDegree = success ? 100 : -PlayerManager.Instance.ClearAdd;

    public static string Hand(HorizontalCardHolder hand) => string.Join(" ", hand.cards.ConvertAll(c => c.cardData.cardId + (c.cardVisual.cardImage.color.a < 1 ? "~" : "")));
}
