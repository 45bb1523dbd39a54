/*
 * Three xUnit tests drive the customize scenes through Play. Each opens a scene, clicks, types or
 * slides as text commands, then checks what PlayerPrefs holds and what the scene's images, colours
 * and fields show. Reloading a scene and checking again shows that the saved choices are read
 * back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CustomizeTests
{
    [Fact]
    public void Customize2_saves_a_picked_icon_keeps_locked_icons_out_and_wraps_the_sets()
    {
        Play.Open("Customize2");
        Play.Do("click Icon_3");
        Assert.NotNull(GameObject.Find("Row 1/cash"));
        // These icons belong to sets that are not unlocked, so Find must return null for them
        // until the unlock key is set further down.
        foreach (string locked in new[] { "Emoji-Smile-Teeth", "Sports-Baseball", "Hat-Purple" })
            Assert.Null(GameObject.Find(locked));
        Play.Do("click Row 1/cash");
        Assert.Equal("Icons/Standard/cash", PlayerPrefs.GetString("Custom Set 1 Icon_3"));
        Assert.Equal("cash", Play.Get<Image>("Icon_3").sprite.texture.name);
        Assert.Equal(0, GameObject.Find("Row 1").transform.childCount);

        Play.Do("type CustomSetName Fruit", "click Prev Set");
        Assert.Equal("Fruit", PlayerPrefs.GetString("Custom Set 1 Name"));
        // From set 1, Prev Set wraps round to 5 and Next Set from 5 returns to 1. The name typed
        // before leaving set 1 is saved under set 1.
        Assert.Equal(5, PlayerPrefs.GetInt("Custom Set"));
        Play.Do("click Next Set");
        Assert.Equal(1, PlayerPrefs.GetInt("Custom Set"));
        Assert.Equal("Fruit", Play.Get<InputField>("CustomSetName").text);
        Play.Do("click Change Background", "click Row 1/Background_3");
        Play.Reload("Customize2");
        Assert.Equal("Background_3", Play.Get<Image>("BG").sprite.name);

        PlayerPrefs.SetString("Emoji_Icons_Unlocked", "Yes");
        Play.Reload("Customize2");
        Play.Do("click Icon_1");
        Assert.NotNull(GameObject.Find("Row 1/Emoji-Smile-Teeth"));
    }

    [Fact]
    public void Customize_background_wraps_the_backgrounds_and_saves_the_colours()
    {
        // The action given to Open stores 9 as set 1's background, so Next Background wraps from 9
        // to 1 and Prev Background goes back to 9.
        Play.Open("Customize_Background", () => PlayerPrefs.SetInt("Custom Set 1 BG", 9));
        Play.Do("click Next Background");
        Assert.Equal(1, PlayerPrefs.GetInt("Custom Set 1 BG"));
        Assert.Equal("Background_1", Play.Get<Image>("BG").sprite.name);
        Play.Do("click Prev Background");
        Assert.Equal(9, PlayerPrefs.GetInt("Custom Set 1 BG"));
        Play.Do("slide Red_Slider 30", "slide Green_Slider2 40");
        Assert.Equal(30, PlayerPrefs.GetInt("Custom Set 1 BG-Red"));
        // Blue was never slid, yet the test expects it saved as 100.
        Assert.Equal(100, PlayerPrefs.GetInt("Custom Set 1 BG-Blue"));
        Assert.Equal(40, PlayerPrefs.GetInt("Custom Set 1 BG2-Green"));
        // The image colour takes each slider value over 255, so 30 on the red slider gives a red
        // of 30/255.
        Assert.Equal(30 / 255f, Play.Get<Image>("BG").color.r);
        Assert.Equal(40 / 255f, Play.Get<Image>("BG2").color.g);
    }

    [Fact]
    public void Customize_shows_the_picture_at_an_address_and_saves_it()
    {
        string file = Path.Combine(Path.GetTempPath(), "custom_icon.png");
        // The card back is copied to a temporary file so that the typed address names a real
        // picture.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", "Cards", "card_back.png"), file, true);
        Play.Open("Customize");
        Assert.Equal("credit_card", Play.Get<Image>("Icon 2 Pic").overrideSprite.texture.name);
        Play.Do("type Icon 2 Input " + file, "click Icon 2");
        Assert.Equal(file, PlayerPrefs.GetString("Custom Icon 2"));
        Assert.Equal("custom_icon", Play.Get<Image>("Icon 2 Pic").overrideSprite.texture.name);

        Play.Reload("Customize");
        Assert.Equal(file, Play.Get<InputField>("Icon 2 Input").text);
        Assert.Equal("custom_icon", Play.Get<Image>("Icon 2 Pic").overrideSprite.texture.name);
        Play.Do("click Play");
        Assert.Equal("Main_Slot", Play.Scene);
        // With ?., a missing sprite makes the comparison fail plainly instead of throwing
        // NullReferenceException.
        Assert.Equal("Background_1", Play.Get<Image>("BG").sprite?.name);
    }
}
