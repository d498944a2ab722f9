/*
 * Plays scripted input lines through a fresh Room and checks the printed screen for walking, the E
 * prompt, the lion's tips, the typed dialog panel, the item order, the scene button and the exit's
 * word.
 */
using System.Linq;
using TMPro;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests, which share the engine's static input, time and scene, run one at a time.
public class RoomTests
{
    /// <summary>
    /// A screen holding this followed by "Lion" shows that the panel text ends with this line.
    /// </summary>
    const string ItemLine = "TRY TO FIND THE SECRET MESSAGE\n";

    /// <summary>
    /// Only the screen after the last line is returned.
    /// </summary>
    static string Play(Room room, params string[] lines)
    {
        foreach (string line in lines) { room.Read(line); }
        return room.Screen();
    }

    [Fact]
    public void WalkingMovesOneWayAtATime()
    {
        Room room = new Room();
        // The first frame moves 0.03; both vertical keys held in one frame are expected to move
        // only down.
        Assert.StartsWith("Player at (0.03, 0.00)", Play(room, "RightArrow"));
        Assert.StartsWith("Player at (0.03, -0.03)", Play(room, "DownArrow UpArrow"));
    }

    [Fact]
    public void EPromptFollowsThePlayerWhileInACollider()
    {
        Room room = new Room();
        // Fifty frames at 0.03 reach x 1.50, inside Libro's reach.
        Assert.Contains("E prompt: shown at (1.50, -0.25)", Play(room, "RightArrow 50"));
        Assert.Contains("E prompt: hidden", Play(room, "LeftArrow 50"));
    }

    [Fact]
    public void LionGivesSevenTipsInTurnWithinReach()
    {
        Room room = new Room();
        // At the start the lion is 1.5 away, outside the 0.5 reach, so E leaves the tip empty; the
        // empty line releases E so the next E is a new press.
        Assert.Contains("Lion's tip: \n", Play(room, "E", ""));
        Play(room, "UpArrow 50");
        // The eighth press is expected to wrap back to the first tip.
        string[] tips = { "Primer", "segundo", "tercer", "cuarto", "quinto", "sexto", "septimo", "Primer" };
        foreach (string tip in tips)
        {
            Assert.Contains("Lion's tip: " + tip + " comentario\n", Play(room, "E", ""));
        }
    }

    [Fact]
    public void PanelTypesALetterPerDelayUntilClosedAndFShowsTheLine()
    {
        Room room = new Room();
        Assert.Contains("Panel: M\n", Play(room, "RightArrow 50", "E"));
        // Twenty frames are a third of a second, about six delays of 0.05, and the text is
        // expected to reach six letters.
        Assert.Contains("Panel: My dre\n", Play(room, "20"));
        Assert.DoesNotContain("Panel:", Play(room, "close", "60"));
        // Closing is expected to freeze the text where typing stopped.
        Assert.Equal("My dre", room.panel.components.OfType<TextMeshProUGUI>().First().text);
        Assert.Contains(ItemLine + "Lion", Play(room, "E", "F"));
    }

    [Fact]
    public void ItemsPlayInTheOrderOfItemDaialog()
    {
        Room room = new Room();
        string screen = Play(room, "RightArrow 50", "E", "");
        Assert.Contains("Hidden: \n", screen);
        Assert.Contains("Scene asked for: none", screen);
        Assert.Contains("Scene asked for: Puzzle", Play(room, "E", ""));
        foreach (string walk in new[] { "RightArrow 50", "RightArrow 50" })
        {
            // The requested scene is static and keeps the last request, so it is cleared to tell
            // whether a new one follows.
            SceneManager.lastScene = null;
            Assert.Contains("Scene asked for: none", Play(room, walk, "E", ""));
            Assert.Contains("Scene asked for: Puzzle", Play(room, "E", ""));
        }
        SceneManager.lastScene = null;
        // From botella at 4.5, a hundred frames back end at Libro's 1.5.
        screen = Play(room, "LeftArrow 100", "E", "");
        Assert.Contains("Hidden: Door\n", screen);
        Assert.Contains("Scene asked for: none", screen);
    }

    [Fact]
    public void BottleFirstOnlyShowsItsLine()
    {
        Room room = new Room();
        // A hundred and fifty frames reach botella before the other items.
        Assert.Contains(ItemLine + "Lion", Play(room, "RightArrow 150", "E", "F", "E", "F"));
        string screen = Play(room, "LeftArrow 100", "E", "");
        Assert.Contains("Hidden: \n", screen);
        Assert.Contains("Scene asked for: none", screen);
    }

    [Fact]
    public void SceneButtonAsksForItsScene()
    {
        Assert.Contains("Scene asked for: Puzzle", Play(new Room(), "scene Puzzle"));
    }

    [Fact]
    public void ExitOpensOnceTheSecretWordIsTyped()
    {
        Room room = new Room();
        Assert.Contains("Panel: Tienes la primera palabra\n", Play(room, "RightArrow 250", "door society", "F"));
        string screen = Play(room, "E", "");
        Assert.Contains("Scene asked for: none", screen);
        // A door line with no word is expected to leave the screen unchanged.
        Assert.Equal(screen, Play(room, "door"));
        Assert.Contains("Scene asked for: SegundoCuarto", Play(room, "door interested", "E"));
    }
}
