/*
 * Tests for saved player data and localized text, with no scene for the data checks. Keeper builds
 * a bare object carrying one component. Through Host, the tests save and then reload player data,
 * load a one-label scene, and switch languages on a localizer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataTests : GameTest
{
    /// <summary>
    /// AddComponent on a new active object sets the component up at once, outside any scene load,
    /// so the returned object is ready to read.
    /// </summary>
    static GameObject Keeper<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.AddComponent<T>();
        return go;
    }

    [Fact]
    public void PlayerDataSavesAndAFreshOneReadsItBack()
    {
        var data = Keeper<PlayerData>("PlayerData").GetComponent<PlayerData>();
        Assert.Equal(new List<int> { 0 }, data.availableAvatars);
        data.coins = 42;
        data.bestScore = 7;
        data.availableBoards.Add(3);
        data.saveAll();

        // After Host.Reset the second PlayerData is a new object, so 42, 7 and the boards list can
        // only come back through what saveAll stored.
        Host.Reset();
        var fresh = Keeper<PlayerData>("PlayerData").GetComponent<PlayerData>();
        Assert.Equal(42, fresh.coins);
        Assert.Equal(7, fresh.bestScore);
        // The default board 0 stays first and the added 3 follows it, so the saved order survives
        // the round trip.
        Assert.Equal(new List<int> { 0, 3 }, fresh.availableBoards);
        Assert.Equal("fish", fresh.getBoardName(2));
    }

    [Fact]
    public void LocalizerSwitchesLanguageAndADynamicTextFollows()
    {
        var localizer = Keeper<Localizer>("Localizer").GetComponent<Localizer>();
        // Kept across LoadLevel, so the loaded label's dynamicText still finds this localizer.
        Object.DontDestroyOnLoad(localizer.gameObject);
        Text text = null;
        Host.AddScene("labels", () =>
        {
            var label = new GameObject("Label");
            text = label.AddComponent<Text>();
            label.AddComponent<dynamicText>().textId = "back";
        });
        Host.LoadLevel(0);
        Assert.Equal("Back", text.text);

        localizer.setLanId("es");
        // No call is made after setLanId, so the language switch must reach the live dynamicText
        // itself.
        Assert.Equal("Atrás", text.text);
    }

    [Fact]
    public void SplitTextsHoldExactlyOneX()
    {
        var localizer = Keeper<Localizer>("Localizer").GetComponent<Localizer>();
        foreach (var lan in new[] { "en", "es" })
        {
            localizer.setLanId(lan);
            foreach (var id in new[] { "open_for_coins", "earn_coins", "end_result" })
                Assert.Equal(2, localizer.getText(id).Split('X').Length);
        }
    }
}
