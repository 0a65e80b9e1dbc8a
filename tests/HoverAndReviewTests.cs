/*
 * Covers the display and review panels. Hovering a card or UI element shows its name and
 * description with a sound. Leaving restores what was shown before, which is either the slotted
 * event's preview or an empty display. The review button toggles its panel, and close also closes
 * it.
 */
using Xunit;

public class HoverAndReviewTests
{
    [Fact]
    public void HoveringACardShowsItAndLeavingRestoresThePreview()
    {
        var play = new Play();
        string screen = play.Do("hover 2101002");
        Assert.Contains("Display: [窗户] 窗外是看不清的街道。", screen);
        Assert.Contains("Sounds: CardHovering", screen);
        Assert.Contains("Display: [] \n", play.Do("leave"));

        play.Do("drop 1000010 action", "drop 2101001 object", "drop 31 emotion", "hover 1000020");
        Assert.Contains("Display: [深呼吸] 你深深吸了一口气。", play.Screen);
        // The hovered card's text replaces the event's effect lines.
        Assert.DoesNotContain("满意感", play.Screen);
        screen = play.Do("leave");
        Assert.Contains("Display: [坐上旧沙发] 你安静地坐下，沙发吱呀作响。", screen);
        Assert.Contains("1. 满意感  <degree2>", screen);
    }

    [Fact]
    public void HoveringAUIElementShowsItsNameAndDescription()
    {
        var play = new Play();
        Assert.Contains("Display: [入梦值] 入梦值降到0时梦就醒了。", play.Do("hover 入梦值"));
        Assert.Contains("Display: [] \n", play.Do("leave"));
    }

    [Fact]
    public void ReviewButtonOpensAndClosesThePanel()
    {
        var play = new Play();
        // Each press of review flips the panel between open and closed.
        Assert.Contains("Review panel: open at (0, 0) scale 1.00 alpha 1.00 close button enabled", play.Do("review"));
        string closed = "Review panel: closed at (-400, 300) scale 0.10 alpha 0.00 close button disabled";
        Assert.Contains(closed, play.Do("review"));
        play.Do("review");
        Assert.Contains(closed, play.Do("close"));
    }
}
