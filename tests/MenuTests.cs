/*
 * Plays the menu scene through typed commands and checks what it shows, where its panels sit and
 * what it saves in PlayerPrefs. Each test begins with Play.Open or Play.Race, which clear the save
 * and then apply the given values, so tests share no saved state. Buttons are pressed by name and
 * time passes with wait in seconds. A panel counts as shown when GameObject.Find reaches it, which
 * needs it active in the hierarchy. Sliding panels are judged by local y: 0 when open, 500 when
 * away.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuShowsCoinsOpensPanelsAndKeepsSettings()
    {
        Play.Open("Menu", () => PlayerPrefs.SetInt("TotalCoins", 250));
        Assert.Equal("250", Play.Text("Coins"));

        Play.Type("click Setting", "wait 0.5");
        Assert.Equal(0, Play.Y("SettingPanel"));
        // PedalControl saves pedlecontrol at once, and CancelSetting only slides the panel away,
        // so the choice survives the reload below.
        Play.Type("click PedalControl", "click CancelSetting", "wait 0.5");
        Assert.Equal(500, Play.Y("SettingPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("pedlecontrol"));
        Play.Reload("Menu");
        Assert.True(Play.Shown("PedalSelected"));
        Assert.False(Play.Shown("TapSelected"));

        // Rate and More are checked through the line each prints when it opens a store page.
        Assert.Contains("Opening https://store.example/apps/details?id=com.example.racegame", Play.Type("click Rate"));
        Assert.Contains("Opening https://store.example/apps/developer?id=Example+Studio", Play.Type("click More"));

        // Escape closes the settings first, else the rate popup, else toggles the exit question.
        Play.Type("click Setting", "wait 0.5", "key Escape", "wait 0.5");
        Assert.Equal(500, Play.Y("SettingPanel"));
        Assert.Equal(500, Play.Y("ExitPanel"));
        // rate() is called directly so the popup is open without the opening count; the next
        // Escape must close it and leave the exit panel at 500.
        Play.Get<RateUs_Script>("MainMenuPanel").rate();
        Play.Type("key Escape", "wait 0.5");
        Assert.False(Play.Shown("RatePanel"));
        Assert.Equal(500, Play.Y("ExitPanel"));
        Play.Type("key Escape", "wait 0.5");
        Assert.Equal(0, Play.Y("ExitPanel"));
        Play.Type("key Escape", "wait 0.5");
        Assert.Equal(500, Play.Y("ExitPanel"));

        // P wipes every saved value, and the coin label drops to 0 at once.
        Play.Type("key P");
        Assert.Empty(PlayerPrefs.All);
        Assert.Equal("0", Play.Text("Coins"));

        // Bike selection opens between 0.9 and 1.1 seconds after Play, which is why the other
        // tests wait 1.1 after each Play.
        Play.Type("click Play", "wait 0.9");
        Assert.False(Play.Shown("BikeSelectionPanel"));
        Play.Type("wait 0.2");
        Assert.True(Play.Shown("BikeSelectionPanel"));
        Assert.False(Play.Shown("MainMenuPanel"));
        Assert.True(Play.Shown("SelectionBikes"));

        Play.Reload("Menu");
        // Execute returns false after Exit, as it does for quit, and the engine records the quit
        // request.
        Assert.False(Program.Execute("click Exit"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void RatePopupShowsOnEveryThirdOpeningAfterTheFirst()
    {
        Play.Open("Menu");
        // Openings count appearances of the main menu: the load is the first and each Back from
        // bike selection adds one. The popup is therefore due at the fourth opening and again at
        // the seventh.
        for (int opening = 2; opening <= 4; opening++)
        {
            Assert.False(Play.Shown("RatePanel"));
            Play.Type("click Play", "wait 1.1", "click Back");
        }
        Assert.True(Play.Shown("RatePanel"));
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.racegame", Play.Type("click RateMe"));
        Assert.False(Play.Shown("RatePanel"));

        for (int opening = 5; opening <= 7; opening++) Play.Type("click Play", "wait 1.1", "click Back");
        Assert.True(Play.Shown("RatePanel"));
        Play.Type("click Later");
        Assert.False(Play.Shown("RatePanel"));
    }

    [Fact]
    public void BikeSelectionBrowsesTheFourBikes()
    {
        Play.Open("Menu");
        Play.Type("click Play", "wait 1.1");
        string[] names = { "Knight", "Hercules", "Sonic", "Fire Storm" };
        string[] prices = { null, "1000", "3000", "5000" };
        float[] maxSpeed = { 0.4f, 0.6f, 0.8f, 1f };
        // bike = i % 4 walks 1, 2, 3, 0, 1, so five Next presses check the wrap from Fire Storm
        // back to Knight. Knight alone has no price, so Price hides and Play shows only for it.
        for (int i = 1; i <= 5; i++)
        {
            int bike = i % 4;
            Play.Type("click Next", "wait 0.5");
            Assert.Equal(names[bike], Play.Text("Name"));
            Assert.Equal(new[] { "Bike" + bike }, Enumerable.Range(0, 4).Select(b => "Bike" + b).Where(Play.Shown));
            // The slider value is compared to one decimal place.
            Assert.Equal(maxSpeed[bike], Play.Get<Slider>("MaxSpeed").value, 1);
            Assert.Equal(prices[bike] != null, Play.Shown("Price"));
            Assert.Equal(prices[bike] == null, Play.Shown("Play"));
            if (prices[bike] != null) Assert.Equal(prices[bike], Play.Text("Price"));
        }
        // From Hercules, two Previous presses pass Knight and wrap to Fire Storm; the Next after
        // them returns to Knight, which can be played.
        Play.Type("click Previous", "click Previous");
        Assert.Equal("Fire Storm", Play.Text("Name"));
        Play.Type("click Next", "wait 0.2");

        // The ad line may print during the click or during the wait, so both outputs are searched.
        string log = Play.Type("click Play");
        Assert.Contains("Ad: an interstitial would show here", Play.Type("wait 1.1") + log);
        Assert.Equal(0, PlayerPrefs.GetInt("selectedcycle"));
        Assert.True(Play.Shown("ModeSelectionPanel"));

        // Back leaves mode selection for bike selection, and Escape then returns to the main menu,
        // as Back from bike selection also does.
        Play.Type("click Back", "key Escape");
        Assert.True(Play.Shown("MainMenuPanel"));
        Assert.False(Play.Shown("BikeSelectionPanel"));
        Play.Type("click Play", "wait 1.1", "click Back");
        Assert.True(Play.Shown("MainMenuPanel"));
    }

    [Fact]
    public void BuyingABikeTakesItsPriceOnlyWhenConfirmed()
    {
        Play.Open("Menu", () => PlayerPrefs.SetInt("TotalCoins", 1500));
        // Next reaches Hercules, priced 1000, which the 1500 coins cover.
        Play.Type("click Play", "wait 1.1", "click Next", "click Buy");
        Assert.Equal("Do You Want to Purchase Hercules Cycle?", Play.Text("Message"));
        Play.Type("click No");
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(Play.Shown("Buy"));

        // Yes takes 1000 of the 1500 coins, leaving 500, and marks bike index 1 bought.
        Play.Type("click Buy", "click Yes");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("isBIKE1Purchased"));
        Assert.True(Play.Shown("Play"));
        Assert.False(Play.Shown("Price"));
        Assert.False(Play.Shown("BuyPopup"));

        // Sonic costs 3000, more than the 500 left, so the failure popup replaces the selection
        // and nothing is charged.
        Play.Type("click Next", "click Buy");
        Assert.True(Play.Shown("BuyFailedPopup"));
        Assert.False(Play.Shown("BikeSelectionPanel"));
        Play.Type("click BuyBack");
        Assert.True(Play.Shown("BikeSelectionPanel"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("isBIKE2Purchased"));
    }

    [Fact]
    public void QuickRaceStaysLockedUntilTheBritoonTournametIsWon()
    {
        Play.Open("Menu");
        Play.Type("click Play", "wait 1.1", "click Play", "wait 1.1");
        Assert.True(Play.Shown("EliminationLock"));
        // On a fresh save, QuickRace shows the unlock hint instead of the loading panel.
        Play.Type("click QuickRace");
        Assert.True(Play.Shown("PlayTournamentToUnlockPanel"));
        Assert.False(Play.Shown("LoadingPanel"));
        Play.Type("key Escape");
        Assert.True(Play.Shown("BikeSelectionPanel"));
        Assert.False(Play.Shown("PlayTournamentToUnlockPanel"));

        // With elimination set, the unlocked notice shows on the next visit to mode selection, but
        // not again after Ok.
        PlayerPrefs.SetInt("elimination", 1);
        Play.Type("click Play", "wait 1.1");
        Assert.False(Play.Shown("EliminationLock"));
        Assert.True(Play.Shown("EliminationUnlockedPanel"));
        Play.Type("click Ok", "click Back", "click Play", "wait 1.1");
        Assert.False(Play.Shown("EliminationUnlockedPanel"));

        Play.Type("click Tournament");
        Assert.True(Play.Shown("TournamentPanel"));
        Assert.Equal("Tournament", PlayerPrefs.GetString("mode"));
        Play.Reload("Menu");
        Play.Type("click Play", "wait 1.1", "click Play", "wait 1.1", "click QuickRace");
        Assert.Equal("QuickRace", PlayerPrefs.GetString("mode"));
        Assert.True(Play.Shown("LoadingPanel"));
        // Loading takes two seconds, so a wait of 2.1 lands in the race scene.
        Play.Type("wait 2.1");
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void TournamentCarouselLockersAndRequirements()
    {
        Play.Open("Menu", () => PlayerPrefs.SetInt("isBIKE2Purchased", 1));
        Play.Type("click Play", "wait 1.1", "click Play", "wait 1.1", "click Tournament");
        // Locker n stands for bike n - 1, so Locker3 hides because Sonic, bike 2, is bought.
        Assert.True(Play.Shown("Locker2"));
        Assert.False(Play.Shown("Locker3"));
        Assert.True(Play.Shown("Locker4"));

        float[] slots = { 0, 150, 90, -90, -150 };
        // Next moves each item into the slot of the item before it: Tournament1 goes from 150 to
        // 0, and Tournament0 wraps to -150, the slot Tournament4 held. Previous undoes this.
        Play.Type("click NextTournament", "wait 0.4");
        float[] next = { -150, 0, 150, 90, -90 };
        for (int i = 0; i < 5; i++) Assert.Equal(next[i], GameObject.Find("Tournament" + i).transform.localPosition.x);
        Play.Type("click PrevTournament", "wait 0.4");
        for (int i = 0; i < 5; i++) Assert.Equal(slots[i], GameObject.Find("Tournament" + i).transform.localPosition.x);
        Assert.Equal(0.5f, GameObject.Find("Tournament0").transform.localScale.x);

        // Tournament3 is open because Sonic is bought, so the choice is saved and the rounds show.
        Play.Type("click Tournament3");
        Assert.Equal(3, PlayerPrefs.GetInt("tournament"));
        Assert.True(Play.Shown("RoundPanel"));
        Play.Type("key Escape", "click Tournament1");
        Assert.Equal(1, PlayerPrefs.GetInt("tournament"));
        // Tournament4 needs Fire Storm, so the saved choice stays 1, the requirement panel shows,
        // and selectedcycle becomes 3, the bike GoToStore then opens on.
        Play.Type("key Escape", "click Tournament4");
        Assert.Equal(1, PlayerPrefs.GetInt("tournament"));
        Assert.True(Play.Shown("RequirementPanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("selectedcycle"));
        Play.Type("click GoToStore");
        Assert.True(Play.Shown("BikeSelectionPanel"));
        Assert.Equal("Fire Storm", Play.Text("Name"));

        Play.Reload("Menu");
        // Locker2 stands for Hercules, which is not bought, and pressing it opens bike selection
        // on that bike.
        Play.Type("click Play", "wait 1.1", "click Previous", "click Previous", "click Previous", "click Play", "wait 1.1", "click Tournament", "click Locker2");
        Assert.Equal("Hercules", Play.Text("Name"));
        Play.Reload("Menu");
        Play.Type("click Play", "wait 1.1", "click Next", "click Play", "wait 1.1", "click Tournament", "key Escape");
        Assert.False(Play.Shown("TournamentPanel"));
    }

    [Fact]
    public void RoundChoiceTicksWonRoundsAndOpensTheNext()
    {
        // A won first round of tournament 1 is what makes QuarterFinal the next round open.
        Play.Race("Tournament", 1);
        Play.TapUntil("RoundWinPanel");
        Play.Type("click Menu", "wait 3", "click Play", "wait 1", "click Play", "wait 1", "click Tournament", "click Tournament1");
        string[] rounds = { "FirstRound", "QuarterFinal", "SemiFinal", "Final" };
        // Only QuarterFinal can be pressed. Child 1 marks rounds before it and child 0 rounds
        // after it, so FirstRound shows child 1 while SemiFinal and Final show child 0.
        for (int i = 0; i < 4; i++)
        {
            GameObject button = GameObject.Find(rounds[i]);
            Assert.Equal(i == 1, button.GetComponent<Button>().interactable);
            Assert.Equal(i < 1, button.transform.GetChild(1).gameObject.activeSelf);
            Assert.Equal(i > 1, button.transform.GetChild(0).gameObject.activeSelf);
        }
        // The host refuses to press a button that is not interactable.
        Assert.Contains("cannot be pressed", Play.Type("click SemiFinal"));
        Play.Type("key Escape");
        Assert.False(Play.Shown("RoundPanel"));
        Assert.True(Play.Shown("TournamentPanel"));

        // Pressed in the frame the mode selection shows: its Update must still mark the bike (GO1).
        Play.Type("click Tournament1", "click QuarterFinal", "wait 8");
        Assert.Equal("Quarter Final", GameObject.Find("Round").GetComponentInChildren<Text>().text);
        Assert.Same(Play.Player.transform, GameObject.Find("MainCamera").GetComponent<playerFollower>().target);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void LoadingScreenLoadsTheRaceAfterTwoSeconds()
    {
        Play.Open("Menu");
        Play.Type("click Play", "wait 1.1", "click Play", "wait 1.1", "click Tournament", "click Tournament0", "click FirstRound");
        // The scene changes between 1.9 and 2 seconds after FirstRound is pressed.
        Play.Type("wait 1.9");
        Assert.Equal("Menu", Engine.sceneName);
        Play.Type("wait 0.1");
        Assert.Equal("GamePlay", Engine.sceneName);
    }
}
