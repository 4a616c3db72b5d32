/*
 * Tests the menu screens of a freshly launched game: the prize draw, the character and board
 * carousels, settings with language choice, and the sound and music toggles. Each test sets
 * PlayerData fields directly, drives the game with "tap Object method" and "wait" commands, then
 * checks scene objects by path, values saved through ES2 or reloaded into a new PlayerData, and
 * entries in Debug.history.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Reaches the slot's first grandchild MeshRenderer; the tests expect black for a locked slot
    /// and white for an owned one.
    /// </summary>
    static Color SlotColor(string carousel, int slot) =>
        Find<Transform>(carousel + "/Carousel/Slot" + slot).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.color;

    [Fact]
    public void ThePrizeDrawSpendsTheCostUnlocksOnePrizeAndUseNowEquipsIt()
    {
        Launch();
        // Sixty coins covers the 50-coin cost and leaves 10, the figure checked after opening.
        Data.coins = 60;
        Do("tap UiManager onTapGacha");
        Assert.Equal("Open for 50 coins", Find<Text>("Gacha/CostTx").text);
        Do("tap Gacha openGacha");
        Assert.Equal(10, Data.coins);
        Assert.Null(GameObject.Find("Gacha/OpenBtn"));
        // The wait lets the draw finish before the prize type and id are read.
        Do("wait 1.1");
        var gacha = Find<GachaManager>("Gacha");
        // A new PlayerData filled by loadAll shows that the prize reached the save and not only
        // the live object.
        var saved = new PlayerData();
        saved.loadAll();
        // A coin prize adds 120 to the 10 left after paying, giving 130.
        if (gacha.prizeType == "coins") Assert.Equal(130, saved.coins);
        else if (gacha.prizeType == "board") Assert.Contains(gacha.prizeId, saved.availableBoards);
        else Assert.Contains(gacha.prizeId, saved.availableAvatars);
        // Builds the expected label: the long name plus " board" for a board, the long name alone
        // for an avatar, otherwise the fixed coin text.
        string name = gacha.prizeType == "board" ? Data.getBoardLongName(gacha.prizeId) + " board" : gacha.prizeType == "avatar" ? Data.getAvatarLongName(gacha.prizeId) : "120 COINS";
        Assert.Equal(name, Find<Text>("Gacha/PrizeNameTx").text);
        Assert.NotNull(GameObject.Find("Gacha/ContinueBtn"));
        // Coins have nothing to equip, so that case leaves through the continue button instead.
        Do(gacha.prizeType == "coins" ? "tap Gacha onContinueBtn" : "tap Gacha usePrizeNow");
        Assert.Null(GameObject.Find("Gacha"));
        Assert.Equal(1, Count("GameOver"));
        Do("tap GameOver onSelectPlayAgainBtn");
        // Playing again after usePrizeNow must show the won board or avatar on the rider.
        if (gacha.prizeType == "board") Assert.Equal(gacha.prizeId, Find<Board>("PlayerBoard").boardId);
        if (gacha.prizeType == "avatar") Assert.Equal(gacha.prizeId, Find<PlayerAvatar>("PlayerAvatar").avatarId);
    }

    [Fact]
    public void ThePrizeDrawWithTooFewCoinsWarnsAndSpendsNothing()
    {
        Launch();
        // One coin short of the 50 cost, the boundary for refusal.
        Data.coins = 49;
        Do("tap UiManager onTapGacha", "tap Gacha openGacha");
        Assert.Equal(49, Data.coins);
        Assert.Equal("Not enough coins", Find<Text>("Gacha/Warning").text);
        Assert.Contains("play fail", Debug.history);
        Do("tap Gacha onTapSkip");
        Assert.Null(GameObject.Find("Gacha"));
        Assert.Equal(1, Count("GameOver"));
    }

    [Fact]
    public void CharacterSelectOpensAtTheSavedOneDrawsLockedOnesBlackAndChoosingAnOwnedOnePutsItOnTheRider()
    {
        Launch();
        // Owning and selecting avatar 3 makes the carousel open on slot 3.
        Data.availableAvatars.Add(3);
        Data.avatarId = 3;
        Do("tap UiManager onTapCharacterSelectBtn", "wait 0.6");
        // The rider's avatar is taken away while the selector is open.
        Assert.Null(GameObject.Find("Player/PlayerAvatar"));
        Assert.Equal(3, Find<Sidema.CarouselPro.Carousel>("Carousel").selectedSlotIndex);
        Assert.Equal(Color.black, SlotColor("CharacterCarousel", 1));
        Assert.Equal(Color.white, SlotColor("CharacterCarousel", 3));
        // Swiping -3 from slot 3 lands on slot 0, which is chosen and saved.
        Do("tap Carousel Swipe -3", "tap CharacterCarousel onTapSelectCharacter");
        Assert.Null(GameObject.Find("CharacterCarousel"));
        Assert.Equal(0, ES2.Load<int>("avatarId"));
        Assert.Equal(0, Find<PlayerAvatar>("PlayerAvatar").avatarId);
        // One child shows the old model was replaced, not added to.
        Assert.Equal(1, Find<Transform>("PlayerAvatar").childCount);
        // Slot 1 is locked, so choosing it leaves the saved avatar at 0.
        Do("tap UiManager onTapCharacterSelectBtn", "tap Carousel Swipe 1", "tap CharacterCarousel onTapSelectCharacter");
        Assert.Equal(0, ES2.Load<int>("avatarId"));
        Assert.Equal(0, Find<PlayerAvatar>("PlayerAvatar").avatarId);
        // Going back discards the swipe to slot 2 and brings the main menu button back.
        Do("tap UiManager onTapCharacterSelectBtn", "tap Carousel Swipe 2", "tap CharacterCarousel onTapSelectBack");
        Assert.Equal(0, Data.avatarId);
        Assert.NotNull(GameObject.Find("charactersBtn"));
    }

    [Fact]
    public void BoardSelectChoosesAndSavesAnOwnedBoardAndPutsItUnderTheRiderButNotALockedOne()
    {
        Launch();
        Data.availableBoards.Add(2);
        Do("tap UiManager onTapBoardSelectBtn");
        // The board carousel opens at the current board, 0 by default.
        Assert.Equal(0, Find<Sidema.CarouselPro.Carousel>("Carousel").selectedSlotIndex);
        Do("tap Carousel Swipe 2", "tap BoardCarousel onTapSelectBoard");
        Assert.Equal(2, ES2.Load<int>("boardId"));
        Assert.Equal(2, Find<Board>("PlayerBoard").boardId);
        Assert.Equal(1, Find<Transform>("PlayerBoard").childCount);
        // Board 1 was never unlocked, so the saved board stays 2.
        Do("tap UiManager onTapBoardSelectBtn", "tap Carousel Swipe 1", "tap BoardCarousel onTapSelectBoard");
        Assert.Equal(2, ES2.Load<int>("boardId"));
        Assert.Equal(2, Find<Board>("PlayerBoard").boardId);
        Do("tap UiManager onTapBoardSelectBtn", "tap Carousel Swipe 1", "tap BoardCarousel onTapBack");
        Assert.Equal(2, Data.boardId);
    }

    [Fact]
    public void SettingsChangesEveryShownLabelOpensTheUrlAndGoesBack()
    {
        Launch();
        // onSelectLan opens the language list; choosing "es" closes it and relabels the shown
        // buttons.
        Do("tap UiManager addSettings", "tap Settings onSelectLan", "tap Settings onSelectLanguage es");
        Assert.Equal("Idioma", Find<Text>("languageBtn").text);
        Assert.Equal("Atrás", Find<Text>("Settings/backBtn").text);
        Assert.Null(GameObject.Find("LanSelect"));
        Do("tap Settings gotoUrl");
        Assert.Contains("OpenURL https://example.com/more-games", Debug.history);
        Do("tap Settings onBack");
        Assert.Null(GameObject.Find("Settings"));
        // Leaving settings puts the main menu back in its ready state.
        Assert.True(Find<UiManager>("UiManager").ready);
    }

    [Fact]
    public void LabelsHiddenDuringALanguageChangeShowTheNewLanguageWhenShownAgain()
    {
        Launch();
        Assert.Equal("Riders", Find<Text>("charactersBtn").text);
        // The characters button is hidden while settings are open, yet reads the new language once
        // back.
        Do("tap UiManager addSettings", "tap Settings onSelectLanguage es", "tap Settings onBack");
        Assert.Equal("Surfistas", Find<Text>("charactersBtn").text);
        Assert.Equal("Mantén para empezar", Find<Text>("DragBtn/Text").text);
    }

    [Fact]
    public void SoundAndMusicButtonsSwapTheImageSetVolumesAndAreRestoredAtTheNextStart()
    {
        Launch();
        Do("tap UiManager onTapSoundBtn", "tap UiManager onTapMusicBtn");
        Assert.Equal("SoundBtn_off", Find<Image>("SoundBtn").sprite.name);
        Assert.Equal(0, Find<AudioSource>("SeaSound").volume);
        Assert.Equal(0, Find<AudioSource>("BgMusic").volume);
        // A second launch must restore both switched-off settings from the save.
        Launch();
        Assert.False(Find<SoundManager>("SoundManager").sfxOn);
        Assert.Equal("MusicBtn_off", Find<Image>("MusicBtn").sprite.name);
        Assert.Equal(0, Find<AudioSource>("SeaSound").volume);
        Do("tap UiManager onTapSoundBtn", "tap UiManager onTapMusicBtn");
        Assert.Equal(1, Find<AudioSource>("SeaSound").volume);
        // Switching back on sets the sea to 1 and the music to 0.8.
        Assert.Equal(0.8f, Find<AudioSource>("BgMusic").volume);
        Assert.Equal("SoundBtn_on", Find<Image>("SoundBtn").sprite.name);
    }
}
