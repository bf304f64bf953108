/*
 * Drives the settings window, a sprite toggle, a colour changer and pause saving through World and
 * Host, and checks what the scene shows and what survives a restart. The constructor calls
 * World.New, and xUnit builds a new instance for each test, so each test starts from a new game.
 * Part finds a path under the UISettingsInterface object, and Shown reads that child's own
 * activeSelf.
 */
using System.Reflection;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    public SceneTests()
    {
        World.New();
    }

    static Transform Part(string _path)
    {
        return Scene.Find("UISettingsInterface").transform.Find(_path);
    }

    static bool Shown(string _path)
    {
        return Part(_path).gameObject.activeSelf;
    }

    [Fact]
    public void SettingsToggleSoundAndLanguage()
    {
        // The sound tap turns sound effects off and the deButton tap makes German current; the
        // asserts below check both each state and the sprite it shows.
        World.Type("open UISettingsInterface", "tap UISettingsInterface.soundButton", "tap UISettingsInterface.deButton");

        SpriteToggle sound = Part("soundButton").GetComponent<SpriteToggle>();
        Assert.False(sound.Active);
        Assert.False(SoundManager.sfx);
        Assert.Equal("sound_off", Part("soundButton/image").GetComponent<Image>().sprite.name);
        Assert.Equal(LanguageCode.DE, Language.CurrentLanguage);
        // the chosen language shows its check mark and active text, the others their frame and passive text
        Assert.Equal(new[] { true, false, true, false }, new[] { Shown("deButton/okImage"), Part("deButton/frameImage").GetComponent<Image>().enabled, Shown("deButton/activeText"), Shown("deButton/passiveText") });
        Assert.Equal(new[] { false, true, false, true }, new[] { Shown("engButton/okImage"), Part("engButton/frameImage").GetComponent<Image>().enabled, Shown("engButton/activeText"), Shown("engButton/passiveText") });

        World.Type("tap UISettingsInterface.closeButton");
        // After the close and restart, German and the muted sound come back, while music, never
        // touched, still shows its on sprite.
        World.Restart();
        World.Type("open UISettingsInterface");
        Assert.True(Shown("deButton/okImage"));
        Assert.False(Shown("engButton/okImage"));
        Assert.Equal("sound_off", Part("soundButton/image").GetComponent<Image>().sprite.name);
        Assert.Equal("music_on", Part("musicButton/image").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SpriteToggleHidesAnUnsetSprite()
    {
        SpriteToggle music = Part("musicButton").GetComponent<SpriteToggle>();
        // If passiveSprite were renamed, GetField would return null and SetValue would throw, so
        // the test fails here rather than at an assert.
        typeof(SpriteToggle).GetField("passiveSprite", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(music, null);
        music.Active = false;
        Assert.False(Shown("musicButton/image"));
        music.Active = true;
        Assert.True(Shown("musicButton/image"));
    }

    [Fact]
    public void ColorChangerCyclesColorsAndPlaysItsAnimation()
    {
        Transform glow = Scene.Find("ColorChanger").transform;
        Image image = glow.Find("image").GetComponent<Image>();
        // colors white, green, black, every 2 s
        Host.Run(0.1f);
        Assert.Equal(Color.green, image.color);
        Assert.Equal("default", glow.Find("animation").GetComponent<Animation>().state);
        Host.Run(2f);
        Assert.Equal(Color.black, image.color);
        Host.Run(2f);
        Assert.Equal(Color.white, image.color);
    }

    [Fact]
    public void PauseSavesThePlayer()
    {
        Player.Current.Items.AddItem(new Item(10, 3), null, StatisticTag.QUEST);
        World.Type("pause");
        World.Restart(false);
        // The expected 8 is the 3 added plus the 5 a new game holds, so it holds only if the pause
        // wrote the player out before the restart.
        Assert.Equal(8, Player.Current.Items.ItemCount(10));
    }
}
