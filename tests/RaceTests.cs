using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Order matters: several assertions compare Rivals.Where(Play.Shown) as an ordered sequence,
    /// and the quick race expects Tag1 to Tag4 to carry these names in this order.
    /// </summary>
    static readonly string[] Rivals = { "David", "John", "Allen", "Mark" };

    /// <summary>
    /// Reads the Animator on the rider's first child, where the bend, trick and ride-loop flags are
    /// checked.
    /// </summary>
    static Animator Figure(string rider) { return GameObject.Find(rider).transform.GetChild(0).GetComponent<Animator>(); }

    static AIAnimator Rival(string name) { return GameObject.Find(name).GetComponent<AIAnimator>(); }

    static string RoundLabel() { return GameObject.Find("Round").GetComponentInChildren<Text>().text; }

    [Fact]
    public void SetUpFollowsModeTournamentRoundAndBike()
    {
        // Indices into Rivals for the riders expected per round: round 1 drops John (index 1),
        // round 2 leaves Allen and Mark, and the final leaves only Mark.
        int[][] lineUps = { new[] { 0, 1, 2, 3 }, new[] { 0, 2, 3 }, new[] { 2, 3 }, new[] { 3 } };
        // Also the base of the round-win title, which must read the same label followed by " Win".
        string[] rounds = { "First Round", "Quarter Final", "Semi Final", "Final" };
        for (int round = 0; round < 4; round++)
        {
            Play.Race("Tournament", 4, round);
            // Builds all sixteen names Track1_0 to Track4_3 from i/4+1 and i%4 (i=9 gives
            // Track3_1) and requires the shown set to be exactly the one for the round, e.g. round
            // 2 gives "Track3_2".
            Assert.Equal(new[] { "Track" + (round + 1) + "_" + round }, Enumerable.Range(0, 16).Select(i => "Track" + (i / 4 + 1) + "_" + i % 4).Where(Play.Shown));
            Assert.Equal(lineUps[round].Select(i => Rivals[i]), Rivals.Where(Play.Shown));
            Assert.Equal("WORLD LEAGUE", Play.Text("Mode"));
            Assert.Equal(rounds[round], RoundLabel());
            Assert.Equal(rounds[round] + " Win", GuiController.guicontroller.roundWinTitle.text);
        }

        // The callback sets the bike index and the GO3 pref before the race is built; the mode
        // title then changes and only the third bike in the list, PlayerSonic, matching index 2,
        // may be shown.
        Play.Race("Tournament", 1, 1, () =>
        {
            PlayerSelection_Script.BIKEIndex = 2;
            PlayerPrefs.SetInt("GO3", 1);
        });
        Assert.True(Play.Shown("Track2_1"));
        Assert.Equal("Britoon Tournamet", Play.Text("Mode"));
        Assert.Equal(new[] { "PlayerSonic" }, new[] { "PlayerKnight", "PlayerHercules", "PlayerSonic", "PlayerFireStorm" }.Where(Play.Shown));
        // Exact float comparison, so the boost speed for this bike must be the literal 0.34.
        Assert.Equal(0.34f, Play.Player.boostSpeed);
        string[] cameras = { "IntroCamera0", "IntroCamera1", "IntroCamera2", "MainCamera" };
        // The intro cameras hand over one at a time at about 1, 2.5, 4 and 5.5 seconds of
        // cumulative waiting, and exactly one of the four may be active after each step.
        foreach (float wait in new[] { 1f, 1.5f, 1.5f, 1.5f })
        {
            // Invariant culture keeps "1.5" from becoming "1,5" in the command text.
            Play.Type("wait " + wait.ToString(CultureInfo.InvariantCulture));
            Assert.Single(cameras, Play.Shown);
        }
        Assert.True(Play.Shown("MainCamera"));
        Play.Type("wait 0.1");
        Assert.Same(Play.Player.transform, GameObject.Find("MainCamera").GetComponent<playerFollower>().target);
        // After the intro, the main camera follows the player and sits 25 to 35 units from it.
        Assert.InRange(Vector3.Distance(GameObject.Find("MainCamera").transform.position, Play.Player.transform.position), 25, 35);

        // A quick race without round arguments uses some track numbered _3, shows all four rivals
        // and hides the round label.
        Play.Race("QuickRace");
        Assert.Single(Enumerable.Range(1, 4), s => Play.Shown("Track" + s + "_3"));
        Assert.Equal(Rivals, Rivals.Where(Play.Shown));
        Assert.Equal("Elimination", Play.Text("Mode"));
        Assert.False(Play.Shown("Round"));
    }

    [Fact]
    public void CountdownHoldsTheRidersUntilGo()
    {
        Play.Race("Tournament");
        // Play.Type returns what was printed, so the countdown sound must start between 0.9 and
        // 1.2 seconds.
        Assert.DoesNotContain("countdownClip", Play.Type("wait 0.9"));
        Assert.Contains("Sound: countdownClip", Play.Type("wait 0.3"));
        Animation pedals = GameObject.Find("PlayerKnight").transform.GetChild(2).GetComponent<Animation>();
        // Each digit is read halfway through its second (at 1.7, 2.7 and 3.7 s); meanwhile the
        // pedal animation speed and Mark's progress must stay at zero.
        foreach (string digit in new[] { "3", "2", "1" })
        {
            Play.Type("wait 0.5");
            Assert.Equal(digit, Play.Text("Timer"));
            Assert.Equal(0, pedals["Bicycle_Racing_Animation-003"].speed);
            Assert.Equal(0, Rival("Mark").passedTime);
            Play.Type("wait 0.5");
        }
        // At 4.3 s the timer reads GO and the pedals run; 0.6 s later the timer is hidden, and by
        // 6.9 s every rival has moved.
        Play.Type("wait 0.1");
        Assert.Equal(" GO!! ", Play.Text("Timer"));
        Assert.Equal(1, pedals["Bicycle_Racing_Animation-003"].speed);
        Play.Type("wait 0.6");
        Assert.False(Play.Shown("Timer"));
        Play.Type("wait 2");
        Assert.All(Rivals, name => Assert.True(Rival(name).passedTime > 0));
        Assert.True(Play.Player.enabled);
    }

    [Fact]
    public void TappingBuildsTheCounterThatDrivesTheRider()
    {
        Play.Race("Tournament");
        // A tap at 3 s falls inside the countdown and is refused; the next wait brings the clock
        // to 4.1 s, past GO.
        Assert.Contains("cannot be pressed", Play.Type("wait 3", "click Tap"));
        Play.Type("wait 1.1");
        PlayerAnimator player = Play.Player;
        Play.Type("click Tap", "click Tap", "click Tap", "click Tap", "click Tap");
        // Five quick taps leave the counter between 1.4 and 1.5, and one idle second lets it decay
        // to 0.9 to 1.
        Assert.InRange(player.counter, 1.4f, 1.5f);
        Play.Type("wait 1");
        Assert.InRange(player.counter, 0.9f, 1f);
        // Speed follows counter/11 of initial_speed, so a counter of 0.9 to 1 gives 0.9/11 to 1/11
        // of full speed and lights only Segment0 of the eleven.
        Assert.InRange(player.speed, player.initial_speed * 0.9f / 11, player.initial_speed / 11);
        Assert.Equal(new[] { "Segment0" }, Enumerable.Range(0, 11).Select(i => "Segment" + i).Where(Play.Shown));
        Play.Type(Enumerable.Repeat("click Tap", 5).ToArray());
        Assert.Equal(new[] { "Segment0", "Segment1", "Segment2" }, Enumerable.Range(0, 11).Select(i => "Segment" + i).Where(Play.Shown));
        // Fifty more taps push the counter to about 13, past 11; speed then equals initial_speed
        // exactly, and all eleven segments are shown.
        Play.Type(Enumerable.Repeat("click Tap", 50).ToArray());
        Assert.InRange(player.counter, 13f, 13.3f);
        Play.Type("wait 0.1");
        Assert.Equal(player.initial_speed, player.speed);
        Assert.All(Enumerable.Range(0, 11), i => Assert.True(Play.Shown("Segment" + i)));
        float progress = player.passedTime;
        Play.Type("wait 1");
        // At full speed, one second adds initial_speed * 0.8 to passedTime, checked to four
        // decimals.
        Assert.Equal(player.initial_speed * 0.8f, player.passedTime - progress, 4);

        Animator rider = Figure("PlayerKnight"), rival = Figure("Mark");
        bool left = false, right = false, trick = false, rivalLeft = false;
        string printed = "";
        // Taps every 0.3 s until the rider has covered 0.8 of the track. It records whether each
        // bend and trick flag was ever set on the player and on Mark, and checks that the "You"
        // slider mirrors passedTime at every step.
        while (player.passedTime < 0.8f)
        {
            printed += Play.Tap(0.3f);
            left |= rider.GetBool("LeftBend_02");
            right |= rider.GetBool("RightBend_02");
            trick |= rider.GetBool("Acrobat_02");
            rivalLeft |= rival.GetBool("LeftBend_02");
            Assert.Equal(player.passedTime, Play.Get<Slider>("You").value);
        }
        Assert.True(left && right && trick && rivalLeft);
        // Once the loop ends, the bend and trick flags must all be cleared again, with the medium
        // ride loop active.
        Assert.False(rider.GetBool("LeftBend_02") || rider.GetBool("RightBend_02") || rider.GetBool("Acrobat_02"));
        Assert.True(rider.GetBool("RideLoop_Medium_01"));
        // Splitting on the clip text gives one more piece than there are matches, so the audience
        // sound must play exactly three times.
        Assert.Equal(3, printed.Split("Sound: audienceClip").Length - 1);
    }

    static string Finger(float degrees)
    {
        // Places a point 100 units from the wheel centre at the given angle, counterclockwise from
        // +x; 90 degrees lands straight above the centre.
        Vector3 at = Scenes.WheelCentre + new Vector3((float)Math.Cos(degrees * Math.PI / 180), (float)Math.Sin(degrees * Math.PI / 180), 0) * 100;
        return string.Format(CultureInfo.InvariantCulture, "touch {0} {1}", at.x, at.y);
    }

    [Fact]
    public void PedalWheelControlSwitchAndHeldSpeedButton()
    {
        // A pedlecontrol pref of 1 selects the wheel instead of the tap button; the wait of 4.2 s
        // passes GO.
        Play.Race("Tournament", saved: () => PlayerPrefs.SetInt("pedlecontrol", 1));
        Play.Type("wait 4.2");
        Assert.False(Play.Shown("Tap"));
        Assert.True(Play.Shown("Wheel"));
        PlayerAnimator player = Play.Player;
        // Forty touches stepping +10 degrees circle the wheel counterclockwise, which must leave
        // the counter under 0.5.
        Play.Type(Enumerable.Range(0, 40).Select(i => Finger(90 + 10 * i)).ToArray());
        Assert.True(player.counter < 0.5f, "turning the wheel backwards must not pedal");
        // Seventy-two touches stepping -10 degrees make two clockwise turns (720 degrees), which
        // must pedal the counter above 5.
        Play.Type(Enumerable.Range(0, 72).Select(i => Finger(90 - 10 * i)).ToArray());
        Assert.True(player.counter > 5);
        float counter = player.counter;
        Play.Type("wait 1");
        Assert.True(player.counter < counter, "a finger held still must not pedal");
        // Once released, the wheel must settle back at 90 degrees. It must still do so with
        // RotatePedal's speed raised to 200 after a touch at 0 degrees.
        Play.Type("release", "wait 9");
        Assert.Equal(90, (int)GameObject.Find("Wheel").transform.eulerAngles.z);
        Play.Get<RotatePedal>("PedalController").speed = 200;
        Play.Type(Finger(0), "release", "wait 4");
        Assert.Equal(90, (int)GameObject.Find("Wheel").transform.eulerAngles.z);

        // Switching to tap control writes 0 to pedlecontrol. Choosing the wheel again shows its
        // instruction, but once Ok is clicked a later toggle must not show it again.
        Play.Type("click TapControl");
        Assert.True(Play.Shown("Tap") && Play.Shown("TapSelected"));
        Assert.False(Play.Shown("Wheel"));
        Assert.Equal(0, PlayerPrefs.GetInt("pedlecontrol"));
        Play.Type("click PedalControl");
        Assert.True(Play.Shown("PedalInstruction") && Play.Shown("Wheel"));
        Play.Type("click Ok", "click TapControl", "click PedalControl");
        Assert.False(Play.Shown("PedalInstruction"));

        // While the speed button is held, TouchButtonlogic.speed reads 8 after 0.8 s and 12 after
        // 1.8 s, then falls to 0 within 2 s of release.
        Play.Type("call SpeedButton SpeedButtonDown", "wait 0.8");
        Assert.Equal(8, TouchButtonlogic.speed);
        Play.Type("wait 1");
        Assert.Equal(12, TouchButtonlogic.speed);
        Play.Type("call SpeedButton SpeedButtonUp", "wait 2");
        Assert.Equal(0, TouchButtonlogic.speed);
    }

    [Fact]
    public void BoostAndFirstRaceInstructions()
    {
        // Zeroed tutorial prefs make the first-race instructions appear at 4.6 s; Time.time must
        // not advance while the instruction is open.
        Play.Race("Tournament", saved: () =>
        {
            PlayerPrefs.SetInt("tournamenttutorail", 0);
            PlayerPrefs.SetInt("uitutorial", 0);
        });
        Play.Type("wait 4.6");
        Assert.True(Play.Shown("TournamentInstruction"));
        float frozen = Time.time;
        Play.Type("wait 2", "click Ok");
        Assert.Equal(frozen, Time.time);
        Assert.True(Play.Shown("BoostTutorial"));
        Play.Type("click Ok", "wait 10");
        // Ten seconds of racing half-fill the booster, and a click is refused until the further
        // 10.5 s have passed.
        Assert.InRange(Play.Get<Image>("Booster").fillAmount, 0.45f, 0.55f);
        Assert.Contains("cannot be pressed", Play.Type("click Boost"));
        Play.Type("wait 10.5");

        PlayerAnimator player = Play.Player;
        // Firing the boost empties the meter, disables the button, multiplies speed by 1.3, and
        // starts the particle and the trick animation.
        string printed = Play.Type("click Boost");
        Assert.Contains("Sound: boostClip", printed);
        Assert.Equal(0, Play.Get<Image>("Booster").fillAmount, 2);
        Assert.False(Play.Get<Button>("Boost").interactable);
        Assert.Equal(player.initial_speed * 1.3f, player.speed, 5);
        Assert.True(player.boostParticle.isPlaying);
        Assert.True(Figure("PlayerKnight").GetBool("Acrobat_02"));
        // The boost must still be on after 2.8 s and off, particle included, by 3.1 s.
        Play.Type("wait 2.8");
        Assert.True(player.speedBoost);
        Play.Type("wait 0.3");
        Assert.False(player.speedBoost || player.boostParticle.isPlaying);

        // The elimination instruction stops time with timeScale 0 until Ok. After the scene
        // reloads it must not reappear.
        Play.Race("QuickRace", saved: () => PlayerPrefs.SetInt("eliminationtutorail", 0));
        Play.Type("wait 4.6");
        Assert.True(Play.Shown("EliminationInstruction"));
        Assert.Equal(0, Time.timeScale);
        Play.Type("click Ok");
        Assert.Equal(1, Time.timeScale);
        Play.Reload("GamePlay");
        Play.Type("wait 4.6");
        Assert.False(Play.Shown("EliminationInstruction"));
    }

    [Fact]
    public void RivalsKeepUpWithThePlayerAndBoost()
    {
        Play.Race("QuickRace");
        // Tag0 labels the player as "You", and Tag1 to Tag4 carry the rivals in Rivals order.
        Assert.Equal(Rivals, Enumerable.Range(1, 4).Select(i => GameObject.Find("Tag" + i).GetComponentInChildren<Text>().text));
        Assert.Equal("You", GameObject.Find("Tag0").GetComponentInChildren<Text>().text);
        Play.Type("wait 10");
        // David's speed at 10 s while the player idles, the baseline for the second race below.
        float behind = Rival("David").speed;
        // Play.Until reports whether the condition came true within 30 s. Mark's boost must fire,
        // and the clock must then read 24 to 32 s.
        Assert.True(Play.Until(() => Rival("Mark").boostparticle.isPlaying, 30));
        Assert.InRange(Time.time, 24, 32);

        Play.Race("QuickRace");
        Play.Type("wait 3.6");
        // Forty-five taps right after GO put the player ahead, and by the same 10 s mark David
        // must be faster than in the idle run.
        Play.Type(Enumerable.Repeat("click Tap", 45).ToArray());
        Play.Type("wait 6.4");
        Assert.True(Rival("David").speed > behind);

        Play.Race("Tournament");
        // Tournament races show no name tags.
        Assert.False(Play.Shown("Tag1") || Play.Shown("Tag0"));
    }

    [Fact]
    public void TournamentRoundCupAndLoss()
    {
        Play.Race("Tournament", 0, 0);
        Play.Type("wait 3.6");
        // TapUntil keeps tapping until the panel appears and returns the printed output. The win
        // must play winClip, list the player first with a time like "0 : 37", and set round0 and
        // completedround0 to 1.
        Assert.Contains("Sound: winClip", Play.TapUntil("RoundWinPanel"));
        Assert.Equal("You", Play.Text("Name0"));
        Assert.Matches(@"^0 : \d\d$", Play.Text("Time0"));
        Assert.Equal(1, PlayerPrefs.GetInt("round0"));
        Assert.Equal(1, PlayerPrefs.GetInt("completedround0"));
        Play.Type("click Next", "wait 2.1");
        Assert.Equal("Quarter Final", RoundLabel());

        // The final round with 100 coins saved must pay a 2000 prize plus a 2000 mission bonus
        // (4100 in total), set elimination to 1 and clear round1.
        Play.Race("Tournament", 1, 3, () =>
        {
            PlayerPrefs.SetInt("completedround1", 5);
            PlayerPrefs.SetInt("TotalCoins", 100);
        });
        Play.Type("wait 3.6");
        Play.TapUntil("TournamentWinPanel");
        Assert.Equal("2000", Play.Text("Prize"));
        Assert.Equal("2000", Play.Text("MissionBonus"));
        Assert.Equal(100 + 2000 + 2000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("elimination"));
        Assert.Equal(0, PlayerPrefs.GetInt("round1"));

        // Idling for 60 s in round 2 prints the round marker. The loss plays booClip, resets
        // round0 and never shows the round-win panel.
        Play.Race("Tournament", 0, 2);
        Assert.Contains("round is ======2", Play.Type("wait 60"));
        Assert.Contains("Sound: booClip", Play.TapUntil("TournamentLosePanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("round0"));
        Assert.False(Play.Shown("RoundWinPanel"));
    }

    [Fact]
    public void QuickRaceEliminations()
    {
        Play.Race("QuickRace");
        Play.Type("wait 3.6");
        string popups = "";
        Image firstOut = null;
        // Taps until the elimination win panel shows or 90 s pass, collecting each distinct popup
        // text once and remembering the first tag to turn black.
        while (!Play.Shown("EliminationWinPanel") && Time.time < 90)
        {
            Play.Tap(0.3f);
            if (Play.Shown("EliminationPopup") && !popups.Contains(Play.Text("Text"))) popups += Play.Text("Text") + ";";
            firstOut = firstOut ?? Enumerable.Range(1, 4).Select(i => GameObject.Find("Tag" + i).GetComponent<Image>()).FirstOrDefault(tag => tag.color == Color.black);
        }
        Assert.True(Play.Shown("EliminationWinPanel"));
        // Three distinct " is Eliminated" popups, one per rival beaten before the win; the first
        // eliminated tag must sit at local y -100.
        Assert.Equal(3, popups.Split(" is Eliminated;").Length - 1);
        Assert.Equal(-100, firstOut.transform.localPosition.y, 1);
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.DoesNotContain(Rivals, Play.Shown);

        Play.Race("QuickRace");
        Play.Type("wait 40");
        Play.TapUntil("EliminationLosePanel");
        // Idling for 40 s loses the quick race, and the loss message is taken from LapSystem on
        // the finish gate.
        Assert.Equal("You'are eliminated try your luck next time!", Play.Get<LapSystem>("FinishGate").elimminate_text.text);

        Play.Race("QuickRace");
        Play.Type("wait 10", "call FinishGate raceLose");
        // After raceLose, the visible Rank rows must list the rivals by passedTime descending,
        // with the idle player last, since it never moved.
        string[] ranking = Enumerable.Range(0, 5).Where(i => Play.Shown("Rank" + i)).Select(i => Play.Text("Rank" + i)).ToArray();
        Assert.Equal(Rivals.OrderByDescending(name => Rival(name).passedTime).Append("PlayerKnight"), ranking);
        Play.Type("call FinishGate eliminatePlayers");
        Assert.True(Play.Shown("EliminationLosePanel"));

        Play.Race("QuickRace");
        Play.Type("wait 3.6");
        Play.Type(Enumerable.Repeat("click Tap", 45).ToArray());
        // With the player ahead, eliminatePlayers removes one rival, leaving three shown and no
        // lose panel.
        Play.Type("wait 2", "call FinishGate eliminatePlayers");
        Assert.Equal(3, Rivals.Count(Play.Shown));
        Assert.EndsWith(" is Eliminated", Play.Text("Text"));
        Assert.False(Play.Shown("EliminationLosePanel"));
    }

    [Fact]
    public void PauseResumeRestartNextAndMenu()
    {
        Play.Race("Tournament");
        // Pausing drops music and effects volume to 0.15, mirrors it on the slider, swaps the
        // panels and stops time; Resume restores volume 1 and timeScale 1.
        Play.Type("wait 5", "click Pause");
        Assert.Equal(0.15f, SoundManager.GetVolumeMusic());
        Assert.Equal(0.15f, SoundManager.GetVolumeSFX());
        Assert.Equal(0.15f, Play.Get<Slider>("Music").value);
        Assert.True(Play.Shown("PausePanel"));
        Assert.False(Play.Shown("GamePlayPanel"));
        Assert.Equal(0, Time.timeScale);
        Play.Type("click Resume");
        Assert.Equal(1, SoundManager.GetVolumeMusic());
        Assert.Equal(1, SoundManager.GetVolumeSFX());
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("GamePlayPanel"));

        // Restart from the pause menu and the Next button must both print the ad notice, show the
        // loading panel and, after 2.1 s, rebuild GamePlay with a new GuiController.
        foreach (string[] presses in new[] { new[] { "click Pause", "click Restart" }, new[] { "call GuiController BtnController Next" } })
        {
            GameObject before = GameObject.Find("GuiController");
            Assert.Contains("Ad: an interstitial would show here", Play.Type(presses));
            Assert.True(Play.Shown("LoadingPanel"));
            Play.Type("wait 2.1");
            Assert.NotSame(before, GameObject.Find("GuiController"));
            Assert.Equal("GamePlay", Engine.sceneName);
        }
        Play.Type("click Pause", "click Menu", "wait 2.1");
        Assert.Equal("Menu", Engine.sceneName);
        Assert.Equal(1, SoundManager.GetVolumeMusic());
    }

    [Fact]
    public void GesturesBecomeTapsDragsSwipesAndZooms()
    {
        Play.Race("Tournament");
        int taps = 0, tapEvents = 0;
        // SWIPE_UP is a starting value that the expected results below never take, so a stale
        // value cannot pass.
        EasyGesture.Gesture swipe = EasyGesture.Gesture.SWIPE_UP, zoom = EasyGesture.Gesture.SWIPE_UP;
        float pinch = 0;
        EasyGesture.Tap onTap = count => { taps = count; tapEvents++; };
        EasyGesture.Swipe onSwipe = (gesture, distance) => swipe = gesture;
        EasyGesture.Zoom onZoom = (gesture, change, speed) => { zoom = gesture; pinch = change; };
        EasyGesture.onTap += onTap;
        EasyGesture.onSwipe += onSwipe;
        EasyGesture.onZoom += onZoom;
        // The handlers are removed in finally, so these static events do not keep firing into
        // later code if an assertion throws.
        try
        {
            // Two quick taps raise one event with count 2. A touch held for 1.3 s raises a second
            // event with count 1, so two events are seen in total.
            Play.Type("touch 100 100", "release", "touch 100 100", "release", "wait 0.5");
            Assert.Equal(2, taps);
            Play.Type("touch 100 100", "wait 1.3", "release", "wait 0.5");
            Assert.Equal(1, taps);
            Assert.Equal(2, tapEvents);

            Transform target = GameObject.Find("DragTarget").transform;
            Vector3 start = target.position;
            // A 60-pixel drag right reports SWIPE_RIGHT and moves DragTarget one unit right; a
            // 60-pixel drag down then adds one unit down.
            Play.Type("touch 100 100", "touch 160 100", "release");
            Assert.Equal(EasyGesture.Gesture.SWIPE_RIGHT, swipe);
            Assert.Equal(start + Vector3.right, target.position);
            Play.Type("touch 100 100", "touch 100 40", "release");
            Assert.Equal(EasyGesture.Gesture.SWIPE_DOWN, swipe);
            Assert.Equal(start + Vector3.right + Vector3.down, target.position);

            // Two touches 100 apart move to 160 apart, giving ZOOM_IN with a change of 60; closing
            // to 130 gives ZOOM_OUT with a change of 30, measured from the previous frame.
            Input.SetTouch(0, new Vector2(100, 100));
            Input.SetTouch(1, new Vector2(200, 100));
            Engine.Frame();
            Input.SetTouch(1, new Vector2(260, 100));
            Engine.Frame();
            Assert.Equal(EasyGesture.Gesture.ZOOM_IN, zoom);
            Assert.Equal(60, pinch, 3);
            Input.SetTouch(1, new Vector2(230, 100));
            Engine.Frame();
            Assert.Equal(EasyGesture.Gesture.ZOOM_OUT, zoom);
            Assert.Equal(30, pinch, 3);
        }
        finally
        {
            EasyGesture.onTap -= onTap;
            EasyGesture.onSwipe -= onSwipe;
            EasyGesture.onZoom -= onZoom;
        }
    }

    [Fact]
    public void SkeletonTrainingRiderKnockoutAndFade()
    {
        // Counter is set to 3 before setup, and building the race must reset it to 0.
        Play.Race("Tournament", saved: () => Knockout_Cycle.Counter = 3);
        Assert.Equal(0, Knockout_Cycle.Counter);
        skeletonFollower skeleton = UnityEngine.Object.FindObjectOfType<skeletonFollower>();
        // Within 0.1 s, skeletonFollower must copy these local positions from the O bones onto the
        // matching N bones.
        skeleton.RootO.localPosition = new Vector3(1, 2, 3);
        skeleton.lKneeO.localPosition = new Vector3(4, 5, 6);
        Play.Type("wait 0.1");
        Assert.Equal(new Vector3(1, 2, 3), skeleton.RootN.localPosition);
        Assert.Equal(new Vector3(4, 5, 6), skeleton.lKneeN.localPosition);

        PlayerAnimator1 trainer = UnityEngine.Object.FindObjectOfType<PlayerAnimator1>();
        Play.Type("wait 4.2");
        Assert.True(trainer.passedTime > 0);
        // Once past GO, the training rider must be moving with only Indicator0 lit; a counter of
        // 2.5 lights only Indicator2 after one frame.
        Assert.Equal(new[] { "Indicator0" }, Enumerable.Range(0, 5).Select(i => "Indicator" + i).Where(Play.Shown));
        trainer.counter = 2.5f;
        Engine.Frame();
        Assert.Equal(new[] { "Indicator2" }, Enumerable.Range(0, 5).Select(i => "Indicator" + i).Where(Play.Shown));
        float counter = trainer.counter, timeGame = trainer.timeGame;
        // A single rotation, awaited for at most 0.1 s, must raise both counter and timeGame.
        trainer.rotating = true;
        Play.Until(() => !trainer.rotating, 0.1f);
        Assert.True(trainer.counter > counter && trainer.timeGame > timeGame, "one pedal input drives both the counter and the step");

        // Opening the menu scene must show the Fade object.
        Play.Open("Menu");
        Assert.True(Play.Shown("Fade"));
    }
}
