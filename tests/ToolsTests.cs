/*
 * Checks localized text lookup, with argument formatting and the English fallback, and checks the
 * game clock against callbacks driven by frames; the constructor gives each test a fresh World.
 */
using Mimenia.SDK;
using Mimenia.SDK.Tools;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    public ToolsTests()
    {
        World.New();
    }

    [Fact]
    public void TextsFollowTheChosenLanguage()
    {
        Assert.Equal(LanguageCode.EN, Language.CurrentLanguage);
        Assert.Equal("Level 5 needed", Language.Get("Level_needed", "5"));
        Assert.Equal("Capacity: {0}", Language.Get("current_boat_capacity"));
        Assert.Equal("no_such_key", "no_such_key".Localize());

        Language.SwitchLanguage(LanguageCode.RU);
        Assert.Equal("Нужен уровень 5", Language.Get("Level_needed", "5"));
        // a language without the text shows the English one
        Language.SwitchLanguage(LanguageCode.TH);
        Assert.Equal("Train", Language.Get("train"));
    }

    [Fact]
    public void ClockRunsWithFramesAndCallsBack()
    {
        MonoBehaviour owner = Player.Current;
        long start = Clocks.time;
        int byClock = 0, byDelay = 0;
        owner.CallTimeoutByClock(() => byClock++, 3);
        owner.CallTimeout(() => byDelay++, 1.5f);

        // Clocks.time counts whole seconds, so running 1.4 gives start+1, and the later 1.5 and 2
        // bring the total to 4.9 s, which is start+4. The 1.5 s delay fires at 2.9 s, but the
        // three-tick clock timeout fires only by 4.9 s.
        Host.Run(1.4f);
        Assert.Equal(start + 1, Clocks.time);
        Assert.Equal(0, byDelay);
        Host.Run(1.5f);
        Assert.Equal(1, byDelay);
        Assert.Equal(0, byClock);
        Host.Run(2f);
        Assert.Equal(start + 4, Clocks.time);
        Assert.Equal(1, byClock);
        Assert.Equal(1, byDelay);
    }
}
