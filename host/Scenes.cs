// Builds the Menu and GamePlay scenes as their scene files would: objects, components, field
// values, active states, names, tags and each button's bound click.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the Menu and GamePlay object trees in code. Each builder creates a Canvas of panels, adds
/// the game's scripts, and points their fields at the panels, labels, sliders and buttons it has
/// just made. Press binds each button's click handler, and Program's click command later finds
/// those buttons by name. Panels that start closed go through Hidden, and Fill gives placeholder
/// objects to reference fields that are still unset. Both builders end with Services, which adds
/// the audio manager and the ad objects.
/// </summary>
public static class Scenes
{
    // Tuned so that tapping about three times a second wins a round and idling loses it.
    public const float PlayerSpeed = 0.055f;
    /// <summary>
    /// One speed per rival, assigned by index in GamePlay; each is about half of PlayerSpeed (0.027
    /// to 0.03 against 0.055).
    /// </summary>
    public static readonly float[] RivalSpeeds = { 0.027f, 0.028f, 0.029f, 0.03f };
    /// <summary>
    /// Spline node positions in order: from the origin 400 units along z, then 200 across x and 200
    /// along z, ending at z 1000.
    /// </summary>
    public static readonly Vector3[] TrackPath = { new Vector3(0, 0, 0), new Vector3(0, 0, 400), new Vector3(200, 0, 600), new Vector3(200, 0, 1000) };
    /// <summary>
    /// Position given to the pedal wheel in GamePlay.
    /// </summary>
    public static readonly Vector3 WheelCentre = new Vector3(850, 150, 0);

    public static void Menu()
    {
        // Program.Show prints only root objects named "Canvas", so every panel meant to be listed
        // is parented here.
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        GameObject main = Make("MainMenuPanel", canvas);
        GameObject setting = Make("SettingPanel", canvas);
        // The settings and exit panels stay active but are moved 500 units up, and Show prints
        // that offset; most other panels begin hidden.
        setting.transform.localPosition = new Vector3(0, 500, 0);
        GameObject rate = Hidden(Make("RatePanel", canvas));
        GameObject exitPanel = Make("ExitPanel", canvas);
        exitPanel.transform.localPosition = new Vector3(0, 500, 0);
        GameObject bikes = Hidden(Make("BikeSelectionPanel", canvas));
        GameObject buy = Hidden(Make("BuyPopup", canvas));
        GameObject buyFailed = Hidden(Make("BuyFailedPopup", canvas));
        GameObject modes = Hidden(Make("ModeSelectionPanel", canvas));
        GameObject unlockNotice = Hidden(Make("PlayTournamentToUnlockPanel", canvas));
        GameObject unlocked = Hidden(Make("EliminationUnlockedPanel", canvas));
        GameObject tournaments = Hidden(Make("TournamentPanel", canvas));
        GameObject requirement = Hidden(Make("RequirementPanel", canvas));
        GameObject rounds = Hidden(Make("RoundPanel", canvas));
        GameObject loading = Loading(canvas);
        // The showroom is a root outside the Canvas, so Show does not list it; its four bike
        // models start hidden.
        GameObject showroom = Hidden(Make("SelectionBikes", null));
        GameObject[] models = new GameObject[4];
        for (int i = 0; i < 4; i++) models[i] = Hidden(Make("Bike" + i, showroom.transform));

        MainMenu_Script menu = main.AddComponent<MainMenu_Script>();
        menu.Bi_CycleSelection = bikes;
        menu.Menu = main;
        menu.selectionbikes = showroom;
        menu.CoinsText = Label("Coins", main.transform, "");
        menu.settingPanel = setting;
        menu.ratepanel = rate;
        menu.exitPanel = exitPanel;
        // Some buttons pass a command string to a shared BtnController, while others bind a method
        // directly.
        Press("Play", main.transform, () => menu.BtnController("Play"));
        Press("Rate", main.transform, () => menu.BtnController("Rate"));
        Press("More", main.transform, () => menu.BtnController("More"));
        Press("Setting", main.transform, menu.Setting);
        // Press returns the new Button, and the PedalSelected marker is created as its child and
        // stored in pedle; TapSelected is built the same way on the tap button.
        menu.pedle = Make("PedalSelected", Press("PedalControl", setting.transform, menu.peddleControl).transform);
        menu.taptap = Make("TapSelected", Press("TapControl", setting.transform, menu.tapControl).transform);
        Press("CancelSetting", setting.transform, menu.cancelSetting);
        Label("Text", exitPanel.transform, "Do you want to exit?");
        Press("Exit", exitPanel.transform, menu.exit);
        Press("CancelExit", exitPanel.transform, menu.cancelExit);

        RateUs_Script rateUs = main.AddComponent<RateUs_Script>();
        rateUs.gos_RateUs = rate;
        Label("Text", rate.transform, "Enjoying the game? Rate us!");
        Press("RateMe", rate.transform, rateUs.RateMe);
        Press("Later", rate.transform, rateUs.Later);
        // The fade object is a hidden child of the main menu panel.
        main.AddComponent<PanelFadeOut>().fade = Hidden(Make("Fade", main.transform));

        PlayerSelection_Script selection = bikes.AddComponent<PlayerSelection_Script>();
        selection.headingText = Label("Name", bikes.transform, "");
        selection.infoText = Label("Info", bikes.transform, "");
        selection.BIKEPriceDisplayText = Label("Price", bikes.transform, "");
        selection.totalScore = Label("TotalCoins", bikes.transform, "");
        selection.MaxSpeedOfBike = Bar("MaxSpeed", bikes.transform);
        selection.accelerationOfBike = Bar("Acceleration", bikes.transform);
        selection.boostSpeedofBike = Bar("BoostSpeed", bikes.transform);
        // Per-bike stat tables with four entries each, the same count as the models array.
        selection.maxSpeed = new[] { 0.4f, 0.6f, 0.8f, 1f };
        selection.acceleration = new[] { 0.3f, 0.5f, 0.7f, 0.9f };
        selection.boostSpeed = new[] { 0.3f, 0.32f, 0.34f, 0.36f };
        // A foreach variable is fresh on each iteration, so every lambda passes its own button
        // name.
        foreach (string name in new[] { "Previous", "Next", "Back" }) Press(name, bikes.transform, () => selection.BtnController(name));
        selection.playButton = Press("Play", bikes.transform, () => selection.BtnController("Play")).gameObject;
        selection.buyButton = Press("Buy", bikes.transform, () => selection.BtnController("Buy")).gameObject;
        selection.buyPopUpSuccess = buy;
        selection.buyPopUpFailed = buyFailed;
        selection.levelSelection = modes;
        selection.BIKEMeshObjs = models;
        selection.selectionbikes = showroom;
        selection.Menu = main;
        selection.MyCamera = Make("MenuCamera", null);
        selection.purchaseConfirmationText = Label("Message", buy.transform, "");
        selection.coinText = Label("Coins", bikes.transform, "");
        selection.dogSelection = bikes;

        buyPopUP popup = buy.AddComponent<buyPopUP>();
        popup.dogSelection = bikes;
        popup.selectionbikes = showroom;
        Press("Yes", buy.transform, () => popup.BtnController("Yes"));
        Press("No", buy.transform, () => popup.BtnController("No"));
        Label("Message", buyFailed.transform, "Not enough coins to buy this cycle.");
        // The failed-purchase popup routes its back button to the selection script with the
        // command "buyBack".
        Press("BuyBack", buyFailed.transform, () => selection.BtnController("buyBack"));

        LevelSelection_Script level = modes.AddComponent<LevelSelection_Script>();
        // The EliminationLock marker sits under the QuickRace button and is stored in
        // level.elimination.
        level.elimination = Make("EliminationLock", Press("QuickRace", modes.transform, level.QuickRace).transform);
        Press("Tournament", modes.transform, level.Tournament);
        Press("Back", modes.transform, level.Back);
        level.playeTournamentToUnlockPanel = unlockNotice;
        level.loading = loading;
        level.menuObj = main;
        level.Tourni = tournaments;
        // Tourni and tournamentPanel receive the same panel.
        level.tournamentPanel = tournaments;
        level.DogSelection = bikes;
        level.SelectMode = modes;
        level.selectionbikes = showroom;
        level.eliminationUnlockedPanel = unlocked;
        Label("Text", unlockNotice.transform, "Win the Britoon Tournamet to unlock the quick race.");
        Press("CloseNotice", unlockNotice.transform, Close(unlockNotice));
        Label("Text", unlocked.transform, "Quick race unlocked!");
        Press("Ok", unlocked.transform, Close(unlocked));

        tournamentHolder holder = tournaments.AddComponent<tournamentHolder>();
        string[] cups = { "India Cup", "Britoon Tournamet", "Asia Cup", "German League", "WORLD LEAGUE" };
        // Horizontal offsets for the five cup buttons. Scale is derived from them: 0 gives 0.5,
        // ±150 gives 0.35 and ±90 gives 0.3. Cup 0 is centred at 0.5, and cup 2 sits at x 90 with
        // scale 0.3.
        float[] slots = { 0, 150, 90, -90, -150 };
        holder.tournamentButtons = new Transform[5];
        holder.tournamentPos = new Vector3[5];
        holder.scale = new Vector3[5];
        holder.siblingIndex = new int[5];
        holder.tournamentLocker = new GameObject[3];
        holder.tournamentNormalText = new GameObject[3];
        for (int i = 0; i < 5; i++)
        {
            // The for variable is shared by all iterations, so it is copied here. Without the
            // copy, every lambda would read its final value, 5.
            int cup = i;
            Transform button = Press("Tournament" + i, tournaments.transform, () => holder.setTournamnent(cup)).transform;
            GameObject name = Label("Name", button, cups[i]).gameObject;
            button.localPosition = new Vector3(slots[i], 0, 0);
            button.localScale = Vector3.one * (slots[i] == 0 ? 0.5f : Mathf.Abs(slots[i]) == 150 ? 0.35f : 0.3f);
            holder.tournamentButtons[i] = button;
            holder.tournamentPos[i] = button.localPosition;
            holder.scale[i] = button.localScale;
            holder.siblingIndex[i] = i;
            // Cups 0 and 1 get no locker. Cups 2 to 4 fill the three-slot arrays at index i - 2,
            // and their locker calls UnlockTournament(cup - 1). For example, Locker2 fills slot 0,
            // passes 1 and needs the Hercules.
            if (i < 2) continue;
            holder.tournamentNormalText[i - 2] = name;
            Transform locker = Press("Locker" + i, button, () => holder.UnlockTournament(cup - 1)).transform;
            Label("Text", locker, "Needs the " + new[] { "Hercules", "Sonic", "Fire Storm" }[i - 2]);
            holder.tournamentLocker[i - 2] = locker.gameObject;
        }
        Press("NextTournament", tournaments.transform, holder.next);
        Press("PrevTournament", tournaments.transform, holder.prev);
        holder.loading = loading;
        holder.modeSelectPanel = modes;
        holder.cycles = showroom;
        holder.storePanel = bikes;
        holder.RequirementPanel = requirement;
        holder.roundPanel = rounds;
        // An empty array gives the holder a bicycles field with no entries.
        holder.bicycles = new Image[0];
        Label("Text", requirement.transform, "This cup needs a better cycle.");
        Press("GoToStore", requirement.transform, holder.gotoStore);
        Press("CloseRequirement", requirement.transform, Close(requirement));

        Tournament_Rounds roundChoice = rounds.AddComponent<Tournament_Rounds>();
        string[] roundNames = { "FirstRound", "QuarterFinal", "SemiFinal", "Final" };
        roundChoice.tournamentRoundButton = new GameObject[4];
        roundChoice.locks = new GameObject[4];
        roundChoice.tickmarks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The index is copied for each button's lambda; each round button also gets an
            // Animator and its own Lock and Tick children.
            int round = i;
            GameObject button = Press(roundNames[i], rounds.transform, () => roundChoice.Round(round)).gameObject;
            button.AddComponent<Animator>();
            roundChoice.tournamentRoundButton[i] = button;
            roundChoice.locks[i] = Make("Lock", button.transform);
            roundChoice.tickmarks[i] = Make("Tick", button.transform);
        }
        roundChoice.loading = loading;

        // In the menu, the music and effects sliders go on the settings panel.
        Services(setting.transform);
    }

    public static void GamePlay()
    {
        // A Canvas root is built again, so Show lists this scene's UI as it does the menu's.
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        Transform hud = Make("GamePlayPanel", canvas).transform;
        GameObject pausePanel = Hidden(Make("PausePanel", canvas));
        // The results panel stays active while each outcome panel beneath it starts hidden.
        Transform results = Make("GameOverPanel", canvas).transform;
        GameObject roundWin = Hidden(Make("RoundWinPanel", results));
        GameObject cupWin = Hidden(Make("TournamentWinPanel", results));
        GameObject cupLose = Hidden(Make("TournamentLosePanel", results));
        GameObject knockedOut = Hidden(Make("EliminationLosePanel", results));
        GameObject survived = Hidden(Make("EliminationWinPanel", results));
        GameObject cupHelp = Hidden(Make("TournamentInstruction", canvas));
        GameObject quickHelp = Hidden(Make("EliminationInstruction", canvas));
        GameObject boostHelp = Hidden(Make("BoostTutorial", canvas));
        GameObject pedalHelp = Hidden(Make("PedalInstruction", canvas));
        GameObject loading = Loading(canvas);

        // Nodes are created as children of the Track object at each TrackPath position, in array
        // order.
        Spline spline = Make("Track", null, typeof(Spline)).GetComponent<Spline>();
        for (int i = 0; i < TrackPath.Length; i++)
        {
            GameObject node = Make("Node" + i, spline.transform, typeof(SplineNode));
            node.transform.position = TrackPath[i];
            node.GetComponent<SplineNode>().customValue = 2;
        }
        GameObject startGate = Make("StartGate", null, typeof(MeshRenderer));
        Make("Arch", startGate.transform, typeof(MeshRenderer));
        // Trigger places an object at a fraction of the way along the spline; the finish line is
        // at 0.95.
        GameObject finish = Trigger("FinishGate", spline, 0.95f);
        finish.AddComponent<MeshRenderer>();
        Make("Arch", finish.transform, typeof(MeshRenderer));
        foreach (string name in new[] { "LeftBend on", "LeftBend off", "RightBend on", "RightBend off", "Acrobe" })
            Trigger(name, spline, name == "Acrobe" ? 0.7f : name.StartsWith("Left") ? (name.EndsWith("on") ? 0.3f : 0.35f) : (name.EndsWith("on") ? 0.5f : 0.55f));

        TrackLoader tracks = Make("Tracks", null).AddComponent<TrackLoader>();
        GameObject[][] sets = new GameObject[4][];
        for (int s = 0; s < 4; s++)
        {
            sets[s] = new GameObject[4];
            // Sixteen hidden track pieces, named Track1_0 through Track4_3, in four sets of four.
            for (int e = 0; e < 4; e++) sets[s][e] = Hidden(Make("Track" + (s + 1) + "_" + e, tracks.transform));
        }
        tracks.t1Tracks = sets[0];
        tracks.t2Tracks = sets[1];
        tracks.t3Tracks = sets[2];
        tracks.t4Tracks = sets[3];
        tracks.endPoints = new GameObject[0];

        // The player's meter, minimap and name tags, shared by the four bikes.
        Transform meterBar = Make("Meter", hud).transform;
        // Eleven meter segments, each with an Image, shared by all player bikes as buttonArray.
        GameObject[] meter = new GameObject[11];
        for (int i = 0; i < meter.Length; i++) meter[i] = Make("Segment" + i, meterBar, typeof(Image));
        Transform minimap = Make("Minimap", hud).transform;
        Slider playerMap = Bar("You", minimap);
        playerMap.gameObject.SetActive(false);
        Slider[] rivalMaps = new Slider[4];
        Transform tags = Make("NameTags", hud).transform;
        Image[] tagImages = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            // Five tag images, each 25 units below the last; tag 0 goes to the player bikes and
            // tag i + 1 to rival i.
            tagImages[i] = Hidden(Make("Tag" + i, tags, typeof(Image))).GetComponent<Image>();
            tagImages[i].transform.localPosition = new Vector3(0, -25 * i, 0);
            Label("Name", tagImages[i].transform, "");
        }

        GameObject bikeRoot = Make("Bikes", null);
        string[] bikeNames = { "Knight", "Hercules", "Sonic", "FireStorm" };
        GameObject[] bikes = new GameObject[4];
        Transform[] riders = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // One hidden, Player-tagged bike per name; the PlayerCycleActive component added later
            // receives the whole array.
            bikes[i] = Hidden(Rider("Player" + bikeNames[i], bikeRoot.transform));
            bikes[i].tag = "Player";
            // Rider creates the Figure first and the BoostParticle second, so child 0 is the
            // figure and child 1 the particles; Pedals becomes child 2.
            riders[i] = bikes[i].transform.GetChild(0);
            Make("Pedals", bikes[i].transform, typeof(Animation), typeof(play_anim));
        }
        for (int i = 0; i < 4; i++)
        {
            // This second loop runs only after riders holds all four figures, because each Example
            // gets the complete array.
            PlayerAnimator player = bikes[i].AddComponent<PlayerAnimator>();
            player.speed = PlayerSpeed;
            player.spline = spline;
            player.maxValueForMinimap = 1;
            player.playerImage = tagImages[0];
            player.buttonArray = meter;
            player.minimap = playerMap;
            player.rightside = true;
            player.boostParticle = bikes[i].transform.GetChild(1).GetComponent<ParticleSystem>();
            Example example = bikes[i].AddComponent<Example>();
            example.firstChild = riders;
            example.coinText = Label("Coins", bikes[i].transform, "");
        }
        PlayerCycleActive cycleActive = bikeRoot.AddComponent<PlayerCycleActive>();
        cycleActive.PlayerCycle = bikes;

        GameObject[] rivals = new GameObject[4];
        AIAnimator[] rivalScripts = new AIAnimator[4];
        TiltAnimationScript[] tilts = new TiltAnimationScript[4];
        for (int i = 0; i < 4; i++)
        {
            rivalMaps[i] = Bar("Rival" + i, minimap);
            rivalMaps[i].gameObject.SetActive(false);
            rivals[i] = Rider("Rival" + i, null);
            AIAnimator ai = rivalScripts[i] = rivals[i].AddComponent<AIAnimator>();
            // Every rival shares the whole rivalMaps array and keeps its own index into it.
            ai.y_posForMinimap = rivalMaps;
            ai.indexForYposMinMap = i;
            ai.playerImage = tagImages[i + 1];
            ai.spline = spline;
            ai.maxValueForMinimap = 1;
            ai.speed = RivalSpeeds[i];
            ai.rightside = true;
            ai.boostparticle = rivals[i].transform.GetChild(1).GetComponent<ParticleSystem>();
            tilts[i] = rivals[i].AddComponent<TiltAnimationScript>();
        }

        Text timerText = Label("Timer", hud, "");
        timerText.tag = "time";
        Start_timer timer = Make("StartTimer", null).AddComponent<Start_timer>();
        timer.startTimer = timerText;
        timer.cycles = rivals;
        timer.font = new GUIStyle();
        timer.playerPreviews = new GameObject[0];
        // Fill runs after the explicit assignments, so only fields still null get placeholders.
        Fill(timer);

        GuiController gui = Make("GuiController", null).AddComponent<GuiController>();
        RotatePedal pedal = Make("PedalController", hud).AddComponent<RotatePedal>();
        controlChanger controls = Make("Controls", hud).AddComponent<controlChanger>();
        Button tap = Press("Tap", hud, controls.TapToIncreaceSpeed);
        controls.tapButton = tap.gameObject;
        controls.pedleScript = pedal;
        controls.pedleSelected = Make("PedalSelected", Press("PedalControl", hud, controls.pedleSetting).transform);
        controls.tapSelected = Make("TapSelected", Press("TapControl", hud, controls.tapSetting).transform);
        controls.pedleInstruction = pedalHelp;
        Label("Text", pedalHelp.transform, "Turn the pedal wheel clockwise with your finger.");
        Press("Ok", pedalHelp.transform, Close(pedalHelp));

        pedal.Wheel = Make("Wheel", hud, typeof(Image)).GetComponent<Image>();
        pedal.Wheel.transform.position = WheelCentre;
        pedal.Wheel.transform.rotation = Quaternion.Euler(0, 0, 90);
        // The handle is a RectTransform child of the wheel, which is turned 90 degrees about z.
        pedal.WheelHandle = (RectTransform)Make("Handle", pedal.Wheel.transform, typeof(RectTransform)).transform;
        pedal.speed = 45;
        pedal.hand = Make("Hand", hud).transform;
        pedal.SpeedIncreamentCollider = Make("SpeedZone", hud);
        Make("SpeedButton", hud, typeof(Image), typeof(Button), typeof(TouchButtonlogic));

        gui.tapButton = tap.gameObject;
        gui.boosterImage = Make("Booster", hud, typeof(Image)).GetComponent<Image>();
        // The booster starts empty and the Boost button starts disabled, so Show prints "[filled
        // 0%]" and "[button, not interactable]".
        gui.boosterImage.fillAmount = 0;
        gui.boosterButton = Press("Boost", hud, gui.speedBoost);
        gui.boosterButton.interactable = false;
        Press("Pause", hud, () => gui.BtnController("Pause"));
        gui.gameMode = Label("Mode", hud, "");
        gui.gameMode.gameObject.AddComponent<showLevelName>();
        gui.tournamnetRound = Hidden(Make("Round", hud));
        Label("Text", gui.tournamnetRound.transform, "");
        gui.GamePlayPanel = hud.gameObject;
        gui.PausePanel = pausePanel;
        gui.fad = Hidden(Make("Fade", canvas));
        gui.particle = Hidden(Make("Particles", canvas));
        gui.rawimageForParrticles = Hidden(Make("ParticleImage", canvas));
        gui.loadingPanel = loading;
        gui.roundWin = roundWin;
        gui.roundWinTitle = Label("Title", roundWin.transform, "");
        gui.TournamentWinPanel = cupWin;
        gui.tournamentLosePanel = cupLose;
        gui.eliminationLosePanel = knockedOut;
        gui.eliminationWInPanel = survived;
        gui.tournamentInstruction = cupHelp;
        gui.eliminationInstruction = quickHelp;
        gui.boostTutorial = boostHelp;
        Label("Title", cupWin.transform, "Cup won!");
        gui.priceText = Label("Prize", cupWin.transform, "");
        gui.missionBonusText = Label("MissionBonus", cupWin.transform, "");
        gui.timeBonusText = Label("Coins", cupWin.transform, "");
        gui.totalScoreText = Label("TotalCoins", cupWin.transform, "");
        cupWin.AddComponent<MissionComplete>();
        Label("Title", cupLose.transform, "You lost the round");
        gui.gameOverReasonText = Label("Reason", cupLose.transform, "");
        Label("Title", survived.transform, "You survived every elimination! +1000 coins");
        foreach (string name in new[] { "Resume", "Restart", "Menu" }) Press(name, pausePanel.transform, () => gui.BtnController(name));
        foreach (string name in new[] { "Next", "Menu" }) Press(name, roundWin.transform, () => gui.BtnController(name));
        // Each outcome panel gets its own Restart and Menu buttons, all routed to the same
        // BtnController.
        foreach (GameObject panel in new[] { cupWin, cupLose, knockedOut, survived })
            foreach (string name in new[] { "Restart", "Menu" }) Press(name, panel.transform, () => gui.BtnController(name));
        Label("Text", cupHelp.transform, "Tap fast to beat the other riders to the finish.");
        // Each instruction's Ok hides its panel before calling the next step on the GUI
        // controller.
        Press("Ok", cupHelp.transform, () => { cupHelp.SetActive(false); gui.afterInstructionUiTutorials(); });
        Label("Text", quickHelp.transform, "The last rider at each checkpoint is eliminated.");
        Press("Ok", quickHelp.transform, () => { quickHelp.SetActive(false); gui.afterInstructionUiTutorials(); });
        Label("Text", boostHelp.transform, "When the booster is full, press Boost.");
        Press("Ok", boostHelp.transform, () => { boostHelp.SetActive(false); gui.finishtutorial(); });
        gui.GO_Gesture = new GameObject[0];
        Fill(gui);

        LapSystem lap = finish.AddComponent<LapSystem>();
        lap.StartGate = startGate;
        lap.eliminationPopup = Hidden(Make("EliminationPopup", hud));
        lap.eliminationText = Label("Text", lap.eliminationPopup.transform, "");
        lap.tournamentWinPanel = cupWin;
        lap.playernames = new Text[5];
        lap.raceoverTime = new Text[5];
        lap.gameoverplayernames = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            lap.playernames[i] = Label("Name" + i, roundWin.transform, "");
            lap.raceoverTime[i] = Label("Time" + i, roundWin.transform, "");
            lap.gameoverplayernames[i] = Label("Rank" + i, results, "");
            // The five rank labels sit under the results panel and start hidden.
            lap.gameoverplayernames[i].gameObject.SetActive(false);
        }
        lap.raceOverPanel = Hidden(Make("RaceOverPanel", results));
        lap.aiPlayers = rivalScripts;
        lap.aiAnimator = tilts;
        lap.elimminate_text = Label("Text", knockedOut.transform, "");
        Fill(lap);
        for (int i = 0; i < 4; i++)
        {
            // Checkpoints at 0.4, 0.6, 0.8 and 0.9 along the track, with counts 5, 4, 3 and 2 from
            // 5 - i.
            eliminationDetection checkpoint = Trigger("Checkpoint" + (i + 1), spline, new[] { 0.4f, 0.6f, 0.8f, 0.9f }[i]).AddComponent<eliminationDetection>();
            checkpoint.TotalCyclesAtThisPoint = 5 - i;
            checkpoint.lapsystem = lap;
        }

        GameObject cameras = Make("Cameras", null);
        Switch_Cam intro = cameras.AddComponent<Switch_Cam>();
        intro.Cams = new GameObject[3];
        for (int i = 0; i < 3; i++) intro.Cams[i] = Hidden(Make("IntroCamera" + i, cameras.transform));
        intro.cameraMain = Hidden(Make("MainCamera", cameras.transform));
        // The follower receives the transforms of all four player bikes.
        intro.cameraMain.AddComponent<playerFollower>().Dogs = Array.ConvertAll(bikes, b => b.transform);

        // These audio objects are identified by tag: AudioCheer and AudioFootball.
        Make("Audience", null, typeof(AudioSource)).tag = "AudioCheer";
        Make("Commentary", null, typeof(AudioSource)).tag = "AudioFootball";

        // The training rider uses a speed of 0.01 on the same spline and has five indicator
        // children.
        PlayerAnimator1 trainer = Make("TrainingRider", null).AddComponent<PlayerAnimator1>();
        trainer.spline = spline;
        trainer.speed = 0.01f;
        trainer.buttonArray = new GameObject[5];
        for (int i = 0; i < 5; i++) trainer.buttonArray[i] = Make("Indicator" + i, trainer.transform);
        Fill(trainer);
        // These components are created empty, so Fill supplies all their reference fields.
        Fill(Make("Skeleton", null).AddComponent<skeletonFollower>());
        Fill(Make("Knockout", null).AddComponent<Knockout_Cycle>());
        Make("Gestures", null, typeof(EasyGesture));
        Make("DragTarget", null, typeof(DragExample));
        Make("Fps", null, typeof(EasyFps));

        // In GamePlay, the audio sliders go on the pause panel.
        Services(pausePanel.transform);
    }

    // The audio manager (its sliders on the given panel) and the ad service, in both scenes.
    static void Services(Transform sliders)
    {
        audiomanager audio = Make("AudioManager", null, typeof(AudioSource)).AddComponent<audiomanager>();
        audio.audioSource = audio.GetComponent<AudioSource>();
        audio.musicSlider = Bar("Music", sliders);
        audio.sfxSlider = Bar("Sfx", sliders);
        // The chained assignment sets both sliders to 1.
        audio.musicSlider.value = audio.sfxSlider.value = 1;
        Fill(audio);
        Make("AdsController", null, typeof(AdsController), typeof(ShowInster));
    }

    static GameObject Loading(Transform canvas)
    {
        // Both scenes build their loading panel the same way: hidden, with a Loading component and
        // a "Loading..." label.
        GameObject loading = Hidden(Make("LoadingPanel", canvas, typeof(Loading)));
        Label("Text", loading.transform, "Loading...");
        return loading;
    }

    // A rider: a trigger body whose first child is the animated figure, then its boost particles.
    static GameObject Rider(string name, Transform parent)
    {
        // A rider body has a Rigidbody and a Collider; the order of the children made below is
        // relied on by index in GamePlay.
        GameObject rider = Make(name, parent, typeof(Rigidbody), typeof(Collider));
        Make("Figure", rider.transform, typeof(Animator)).GetComponent<Animator>().SetBool("RideLoop_Medium_01", true);
        Make("BoostParticle", rider.transform, typeof(ParticleSystem));
        return rider;
    }

    static GameObject Trigger(string name, Spline spline, float t)
    {
        GameObject trigger = Make(name, null, typeof(Collider));
        trigger.transform.position = spline.GetPositionOnSpline(t);
        // Each trigger gets a radius of 6 around its point on the spline.
        trigger.GetComponent<Collider>().radius = 6;
        return trigger;
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // With no parent, the object stays at the scene root.
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        // Children added later are still hidden, because their parent is inactive.
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Slider Bar(string name, Transform parent)
    {
        return Make(name, parent, typeof(Slider)).GetComponent<Slider>();
    }

    static Button Press(string name, Transform parent, UnityAction onClick)
    {
        Button button = Make(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static UnityAction Close(GameObject panel)
    {
        // Each returned action closes over its own panel and hides it.
        return () => panel.SetActive(false);
    }

    /// <summary>Gives each unset object field a blank child named after the field.</summary>
    static void Fill(Component owner)
    {
        // Checks public fields, and private fields marked SerializeField, that are still null.
        // GameObject fields get a child named after the field. Transform-type fields get a child
        // with that component, and the child's transform is stored. AudioClip fields get a new
        // clip with that name. Other components that are not MonoBehaviours get a child with that
        // component. MonoBehaviour fields, arrays and other types are left unset. For example, a
        // null public Text scoreText gets a child "scoreText" carrying a Text.
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || field.GetValue(owner) != null) continue;
            Type type = field.FieldType;
            if (type == typeof(GameObject)) field.SetValue(owner, Make(field.Name, owner.transform));
            else if (typeof(Transform).IsAssignableFrom(type)) field.SetValue(owner, Make(field.Name, owner.transform, type).transform);
            else if (type == typeof(AudioClip)) field.SetValue(owner, new AudioClip { name = field.Name });
            else if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type))
                field.SetValue(owner, Make(field.Name, owner.transform, type).GetComponent(type));
        }
    }
}
