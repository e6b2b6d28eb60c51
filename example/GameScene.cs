/*
 * Builds the whole game scene in code and serves it as text commands. The constructor creates each
 * object with Make, fills serialized fields directly or through Set's reflection, keeps every
 * prefab under one inactive object, and only then awakens the scene through PlayerLoop.RunFrames.
 * Click, Tap and Scroll each push one input through RunFrames and return null, while Click and Tap
 * return a reason instead when they can't make the input; Edit switches the grid editor directly.
 * Look reads the same objects back into a text picture, including a character map of the grid, so
 * the commands only make sense once construction has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Models.Window;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The engine's part: the scene that the scripts expect, built from their own classes with every field set as
// the inspector sets it (art is blank), awakened, and played through the stand-in's pointer, wheel and buttons.
public class GameScene
{
    public const string WinText = "The roots have won.";
    /// <summary>
    /// Given to the SphereCollider on the tile prefab and on the highlight prefab alike.
    /// </summary>
    private const float TapRadius = 0.8f;

    /// <summary>
    /// Both players' PlayerData, also passed to GameplayState as availablePlayers and wrapped by
    /// the controller's two source prefabs.
    /// </summary>
    public readonly List<PlayerData> Players;
    public readonly AudioLibrary AudioLibrary;
    public readonly AudioManager AudioManager;
    public readonly GameplaySessionData GameplaySessionData;
    public readonly HexagonalGrid HexagonalGrid;
    public readonly GameplayController GameplayController;
    public readonly MainMenuView MainMenuView;
    public readonly GameplayView GameplayView;
    public readonly PickCardView PickCardView;
    public readonly ManageCardView ManageCardView;
    public readonly PlayerInfoView PlayerInfoView;
    public readonly GridEditor GridEditor;

    public GameScene()
    {
        // Comes first so the objects created below belong to the scene it loads; each GameObject
        // constructor adds itself to PlayerLoop.Objects.
        PlayerLoop.LoadScene();
        // Inactive parent for every prefab: its children are not active in the hierarchy, so
        // FindObjectsOfType in Click and Look skips these templates and sees only their
        // Instantiate copies, which take the parent given there.
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);

        // The clips carry only names; no audio data is loaded.
        AudioLibrary = ScriptableObject.CreateInstance<AudioLibrary>();
        AudioLibrary.Theme = new AudioClip { name = "Theme" };
        AudioLibrary.Animation = new AudioClip { name = "Animation" };
        AudioLibrary.ButtonClick = new AudioClip { name = "ButtonClick" };
        AudioLibrary.PlaceToken = new AudioClip { name = "PlaceToken" };
        AudioLibrary.Rotate = new AudioClip { name = "Rotate" };
        AudioLibrary.Destroy = new AudioClip { name = "Destroy" };
        // MusicSource and SoundSource are children of the manager object, and both the manager and
        // the library are shared with GameplaySessionData below.
        AudioManager = Make<AudioManager>("AudioManager");
        AudioManager.MusicSource = Make<AudioSource>("Music", AudioManager.transform);
        AudioManager.SoundSource = Make<AudioSource>("Sound", AudioManager.transform);
        GameplaySessionData = Make<GameplaySessionData>("GameplaySessionData");
        GameplaySessionData.AudioLibrary = AudioLibrary;
        GameplaySessionData.AudioManager = AudioManager;

        Transform canvas = new GameObject("Canvas").transform;
        MainMenuView = Make<MainMenuView>("MainMenu", canvas);
        // Set reaches MainMenuView's serialized fields by name; the StartButton object is named
        // Start, and that object name is what the click command matches.
        Set(MainMenuView, ("StartButton", MakeButton("Start", MainMenuView.transform)),
            ("Main", MainMenuView.gameObject.AddComponent<CanvasGroup>()),
            ("Logo", Make<RectTransform>("Logo", MainMenuView.transform)),
            ("Arrow", Make<RectTransform>("Arrow", MainMenuView.transform)));
        MainMenuView.AudioManager = AudioManager;
        MainMenuView.AudioLibrary = AudioLibrary;
        MainMenuView.FadeTime = 0.5f;
        MainMenuView.AnchorMin = new Vector2(0.2f, 0.6f);
        MainMenuView.AnchorMax = new Vector2(0.8f, 0.9f);
        MainMenuView.ArrowAnchorMin = new Vector2(0.45f, 0.1f);
        MainMenuView.ArrowAnchorMax = new Vector2(0.55f, 0.2f);
        MainMenuView.LogoMoveOffset = 1f;
        MainMenuView.LogoMoveTime = 0.8f;
        MainMenuView.ArrowMoveTime = 0.8f;

        // The card, manage and info views are children of the gameplay view, so hiding it hides
        // them too, because activeInHierarchy checks each parent.
        GameplayView = Make<GameplayView>("Gameplay", canvas);
        PickCardView = Make<PickCardView>("PickCard", GameplayView.transform);
        ManageCardView = Make<ManageCardView>("ManageCard", GameplayView.transform);
        PlayerInfoView = Make<PlayerInfoView>("PlayerInfo", GameplayView.transform);
        // The finish panel starts hidden; Look prints WinnerText only once something activates it.
        CanvasGroup finishPanel = Make<CanvasGroup>("FinishPanel", GameplayView.transform);
        finishPanel.gameObject.SetActive(false);
        // Only PickCardView and ManageCardView are registered with the ViewManager; PlayerInfoView
        // is not in its list.
        ViewManager viewManager = GameplayView.gameObject.AddComponent<ViewManager>();
        viewManager.AllViews.AddRange(new View[] { PickCardView, ManageCardView });
        Set(GameplayView, ("GameplayViewManager", viewManager),
            ("CanvasGroup", GameplayView.gameObject.AddComponent<CanvasGroup>()), ("FinishPanel", finishPanel),
            ("WinnerText", Make<TMP_Text>("WinnerText", finishPanel.transform)), ("WinText", WinText));
        GameplayView.FadeTime = 0.5f;
        // Each card is a button under PickCardView, named Straight, Fork or Attack, so it appears
        // in Look's button list and can be clicked by that name; MakePlayer also derives one root
        // prefab per card.
        var cards = new List<HexaCard>
        {
            MakeCard("Straight", CardType.Build, RootCardType.Straight, 1),
            MakeCard("Fork", CardType.Build, RootCardType.Fork, 2),
            MakeCard("Attack", CardType.Attacking, RootCardType.Straight, 5),
        };
        // Field names are spelled as in the scripts, EndTureButton included; Set throws on any
        // other spelling.
        Set(PickCardView, ("AvailableHexCards", cards),
            ("EndTureButton", MakeButton("EndTurn", PickCardView.transform)));
        Set(ManageCardView, ("AcceptPlacementButton", MakeButton("Accept", ManageCardView.transform)),
            ("CancelPlacementButton", MakeButton("Cancel", ManageCardView.transform)));
        Set(PlayerInfoView, ("PlayerNickText", Make<TMP_Text>("Nick", PlayerInfoView.transform)),
            ("PlayerCrystals", Make<TMP_Text>("Crystals", PlayerInfoView.transform)),
            ("PlayerBannersImage", new List<Image> { Make<Image>("Banner", PlayerInfoView.transform) }));

        // Player ids must stay 1 and 2: Look picks a player's letter from "AB" or "ab" at index
        // OwnerId - 1, so an id of 3 would throw.
        Players = new List<PlayerData>
        {
            MakePlayer(1, new Color(0.9f, 0.4f, 0.2f), cards, prefabs),
            MakePlayer(2, new Color(0.2f, 0.5f, 0.9f), cards, prefabs),
        };

        // Tile prefab for the grid; Tile() later reads the tiles that HexagonalGrid keeps in
        // GeneratedTiles.
        HexTile tile = Make<HexTile>("HexTile", prefabs);
        tile.HexTileData = new HexTileData();
        tile.InfoText = Make<TMP_Text>("InfoText", tile.transform);
        tile.gameObject.AddComponent<SphereCollider>().radius = TapRadius;
        HexagonalGrid = Make<HexagonalGrid>("HexagonalGrid");
        HexagonalGrid.Prefab = tile;

        // Blocked and mineral cells are given as Hex(q, r) cube coordinates, which derive S from Q
        // and R.
        var map = ScriptableObject.CreateInstance<MapData>();
        map.BlockedTiles.AddRange(new[] { Hex(1, 3), Hex(6, 3), Hex(7, 5) });
        map.MineralTiles.AddRange(new[] { Hex(2, 5), Hex(5, 1) });
        HexHighlight highlight = Make<HexHighlight>("Highlight", prefabs);
        highlight.gameObject.AddComponent<SphereCollider>().radius = TapRadius;
        // Mineral prefab with all six sockets, because Enum.GetValues returns every SocketIdType
        // value.
        MineralOcupier mineral = MakeOccupier<MineralOcupier>("Mineral", OcupierType.MineralSource, prefabs,
            Enum.GetValues<SocketIdType>());
        mineral.MineralsPerTure = 2;
        // The pivot sits midway between the centres of cells (0, 0) and (9, 9), with the camera 20
        // units above it; turning the pivot turns the camera, which Look reports as the pivot's
        // yaw and which moves where Tap lands on screen.
        Transform cameraPivot = new GameObject("CameraPivot").transform;
        cameraPivot.position =
            (HexagonalGrid.GetCellPosition(0, 0) + HexagonalGrid.GetCellPosition(9, 9)) * 0.5f;
        Make<Camera>("Main Camera", cameraPivot).transform.position = cameraPivot.position + Vector3.up * 20f;
        GameplayController = Make<GameplayController>("GameplayController");
        GameplayController.CurrentMap = map;
        // The obstacle prefab gets no sockets, since MakeOccupier is called without any.
        GameplayController.ObstaclePrefab = MakeOccupier<HexTileOccupier>("Obstacle", OcupierType.Obstacle, prefabs);
        GameplayController.MineralPrefab = mineral;
        // One source per player, starting at Hex(2, 3) and Hex(5, 3).
        GameplayController.Players = new List<MainPlayerSource>
        {
            MakeSource(Players[0], Hex(2, 3), prefabs),
            MakeSource(Players[1], Hex(5, 3), prefabs),
        };
        GameplayController.highlightPrefab = highlight;
        GameplayController.CameraPivot = cameraPivot;
        GameplayController.HexagonalGrid = HexagonalGrid;
        GameplayController.GameplaySessionData = GameplaySessionData;

        CustomInput customInput = Make<CustomInput>("CustomInput");
        GridEditor = Make<GridEditor>("GridEditor");
        GridEditor.HexagonalGrid = HexagonalGrid;
        GameplayStateMachine gameplayStateMachine = Make<GameplayStateMachine>("GameplayStateMachine");
        // Set returns its target, so each state object is built and filled inline and then stored
        // in the state machine's private field of that name.
        Set(gameplayStateMachine,
            ("pickCardState", Set(new PickCardState(), ("customInput", customInput),
                ("gameplaySessionData", GameplaySessionData), ("pickCardView", PickCardView),
                ("gameplayController", GameplayController))),
            ("manageCardState", Set(new ManageCardState(), ("manageCardView", ManageCardView),
                ("playerInfoView", PlayerInfoView), ("customInput", customInput),
                ("gameplayController", GameplayController), ("hexagonalGrid", HexagonalGrid),
                ("gameplaySessionData", GameplaySessionData))),
            ("recalculateResourcesState", new RecalculateResourcesState
            {
                GameplaySessionData = GameplaySessionData,
                GameplayController = GameplayController,
                PlayerInfoView = PlayerInfoView,
            }));
        AppStateMachine appStateMachine = Make<AppStateMachine>("AppStateMachine");
        appStateMachine.MainMenuState = new MainMenuState
        {
            MainMenuView = MainMenuView,
            GameplaySessionData = GameplaySessionData,
            volume = 1f,
        };
        appStateMachine.gameplayState = new GameplayState
        {
            GameplayController = GameplayController,
            gameplayStateMachine = gameplayStateMachine,
            GameplayView = GameplayView,
            PlayerInfoView = PlayerInfoView,
            GameplaySessionData = GameplaySessionData,
            availablePlayers = Players,
        };
        appStateMachine.DefaultStateType = StateType.MainMenu;

        // Awakening runs only now, after every reference above is in place, through the same frame
        // runner that each input command uses.
        PlayerLoop.RunFrames(PlayerLoop.AwakeScene);
    }

    /// <summary>
    /// Tiles are read row by row: with 10 columns, column 3 of row 2 is GeneratedTiles[2 * 10 + 3],
    /// index 23. Nothing checks the range here; Tap checks it itself and Look stays within rowCount
    /// and columnCount.
    /// </summary>
    public HexTile Tile(int column, int row)
    {
        return HexagonalGrid.GeneratedTiles[row * HexagonalGrid.columnCount + column];
    }

    // Presses the shown, enabled button of that name; says why not otherwise.
    public string Click(string name)
    {
        // Only buttons on objects active in the hierarchy are found, so the buttons of a hidden
        // view count as absent; if two share a name, the first one found is pressed.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
        if (button == null || button.enabled == false)
        {
            return $"no shown, enabled button is named {name}";
        }

        // The onClick listeners run inside PlayerLoop.RunFrames, as the awakening did, so the
        // scene goes on through its frames after the press; null means done, and Program prints
        // nothing for it.
        PlayerLoop.RunFrames(button.onClick.Invoke);
        return null;
    }

    // Touches the screen over that tile and lets go.
    public string Tap(int column, int row)
    {
        // The bounds check keeps a tap on a real cell; without it, a point off the board would
        // still be sent as a screen touch.
        if (column < 0 || row < 0 || column >= HexagonalGrid.columnCount || row >= HexagonalGrid.rowCount)
        {
            return $"tile {column} {row} is off the board";
        }

        // The cell's world centre goes through the main camera to pixels, so the tap follows the
        // pivot's current turn; only x and y of the screen point are used.
        Vector3 point = Camera.main.WorldToScreenPoint(HexagonalGrid.GetCellPosition(column, row));
        PlayerLoop.RunFrames(() => InputSystem.Tap(new Vector2(point.x, point.y)));
        return null;
    }

    public string Scroll(int steps)
    {
        // Any number of steps is passed on unchanged, negative ones too; there is no failure to
        // report.
        PlayerLoop.RunFrames(() => InputSystem.Scroll(steps));
        return null;
    }

    public string Edit(bool on)
    {
        if (on)
        {
            GridEditor.EnableEdit();
        }
        else
        {
            GridEditor.DisableEdit();
        }

        return null;
    }

    // What the screen shows.
    public string Look()
    {
        var screen = new StringBuilder();
        // Only views on objects active in the hierarchy are named, so a hidden view drops out of
        // the list.
        screen.AppendLine("views: " + string.Join(", ", Object.FindObjectsOfType<View>().Select(v => v.gameObject.name)));
        if (PlayerInfoView.gameObject.activeInHierarchy)
        {
            // Player info appears only while its view is active; line breaks in the nick text are
            // removed so it stays on one line.
            screen.AppendLine($"{PlayerInfoView.PlayerNickText.text.Replace(Environment.NewLine, "")}, " +
                              $"crystals: {PlayerInfoView.PlayerCrystals.text}");
        }

        if (GameplayView.FinishPanel.gameObject.activeInHierarchy)
        {
            screen.AppendLine(GameplayView.WinnerText.text.Replace(Environment.NewLine, " "));
        }

        screen.AppendLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>()
            .Select(b => b.gameObject.name + (b.enabled ? "" : " (disabled)"))));
        screen.AppendLine($"camera turned {GameplayController.CameraPivot.eulerAngles.y} degrees");
        if (GridEditor.IsEditing)
        {
            screen.AppendLine("editing, tiles held: " +
                              string.Join(" ", GridEditor.ClickedTiles.Select(t => $"({t.Q}, {t.R}, {t.S})")));
        }

        // The map is drawn only once the grid has generated tiles.
        if (HexagonalGrid.GeneratedTiles.Count > 0)
        {
            // Prefabs sit under the inactive Prefabs object, so these arrays hold only placed
            // copies.
            HexTileOccupier[] occupiers = Object.FindObjectsOfType<HexTileOccupier>();
            HexHighlight[] highlights = Object.FindObjectsOfType<HexHighlight>();
            // The header writes the column numbers with no separator, one character each, which
            // lines up with the marks for columns 0 to 9.
            screen.AppendLine("row\\column " + string.Concat(Enumerable.Range(0, HexagonalGrid.columnCount)));
            for (int row = 0; row < HexagonalGrid.rowCount; row++)
            {
                // The row number is right-aligned in 10 characters plus a space, 11 in all, the
                // same width as the "row\column " header, so each mark sits under its column
                // number.
                screen.Append($"{row,10} ");
                for (int column = 0; column < HexagonalGrid.columnCount; column++)
                {
                    Transform tile = Tile(column, row).transform;
                    // An occupier belongs to a tile when it lies above it in x and z; if several
                    // do, the first one found sets the mark.
                    HexTileOccupier occupier = occupiers.FirstOrDefault(o => Above(o.transform, tile));
                    // Example: a Main occupier with OwnerId 2 gives "AB"[1], which is B; a Root of
                    // player 1 falls to the last arm and gives "ab"[0], which is a.
                    char mark = occupier == null ? '.' : occupier.OcupierType switch
                    {
                        OcupierType.Obstacle => '#',
                        OcupierType.MineralSource => '$',
                        OcupierType.Main => "AB"[occupier.OwnerId - 1],
                        _ => "ab"[occupier.OwnerId - 1],
                    };
                    bool highlighted = highlights.Any(h => Above(h.transform, tile));
                    // A highlight takes precedence over the mark: + on an empty cell, ! on an
                    // occupied one.
                    screen.Append(highlighted ? occupier == null ? '+' : '!' : mark);
                }

                screen.AppendLine();
            }

            screen.AppendLine(". empty  # obstacle  $ mineral  A B sources of players 1 and 2  a b their roots  " +
                              "+ highlight  ! highlight on an occupied tile");
        }

        // TrimEnd drops the final line break.
        return screen.ToString().TrimEnd();
    }

    /// <summary>
    /// Height is ignored and each axis allows a gap under 0.1 units, so an occupier at (3.05, 1, 2)
    /// counts as above a tile at (3, 0, 2).
    /// </summary>
    private static bool Above(Transform a, Transform b)
    {
        return Math.Abs(a.position.x - b.position.x) < 0.1f && Math.Abs(a.position.z - b.position.z) < 0.1f;
    }

    /// <summary>
    /// Cube coordinates must sum to zero, so S is derived: Hex(2, 5) gives Q 2, R 5, S -7.
    /// </summary>
    private static HexTileData Hex(int q, int r)
    {
        return new HexTileData { Q = q, R = r, S = -q - r };
    }

    /// <summary>
    /// The new GameObject registers itself with PlayerLoop; a null parent leaves it at the root of
    /// the scene.
    /// </summary>
    private static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    // Sets serialized fields as the inspector does, private ones and [field: SerializeField] properties too.
    private static T Set<T>(T target, params (string name, object value)[] fields)
    {
        foreach ((string name, object value) in fields)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = target.GetType().GetField(name, flags) ??
                              target.GetType().GetField($"<{name}>k__BackingField", flags);
            field.SetValue(target, value);
        }

        return target;
    }

    private static Button MakeButton(string name, Transform parent)
    {
        Button button = Make<Button>(name, parent);
        button.image = button.gameObject.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// The card is added to the button's own object, and its Button field points back at that same
    /// button.
    /// </summary>
    private HexaCard MakeCard(string name, CardType cardType, RootCardType rootCardType, int cost)
    {
        HexaCard card = MakeButton(name, PickCardView.transform).gameObject.AddComponent<HexaCard>();
        card.Button = card.GetComponent<Button>();
        card.CardData = new CardData { CardType = cardType, RootCardType = rootCardType, CardCost = cost };
        return card;
    }

    /// <summary>
    /// Each player starts with 4 crystals and a passive income of 3, and gets one root prefab per
    /// card, named after the card and carrying its data; a Fork card gives sockets 1, 2 and 4, and
    /// any other card gives 1 and 4.
    /// </summary>
    private static PlayerData MakePlayer(int id, Color color, List<HexaCard> cards, Transform prefabs)
    {
        var player = ScriptableObject.CreateInstance<PlayerData>();
        player.PlayerId = id;
        player.PlayerColor = color;
        player.PlayerMinerals = Minerals(4);
        player.PassiveIncome = Minerals(3);
        player.OcupiersContainer = ScriptableObject.CreateInstance<OcupiersContainer>();
        foreach (HexaCard card in cards)
        {
            SocketIdType[] shape = card.CardData.RootCardType == RootCardType.Fork
                ? new[] { SocketIdType.SocketId1, SocketIdType.SocketId2, SocketIdType.SocketId4 }
                : new[] { SocketIdType.SocketId1, SocketIdType.SocketId4 };
            HexTileOccupier root = MakeOccupier<HexTileOccupier>(card.gameObject.name, OcupierType.Root, prefabs, shape);
            root.OccupierData = card.CardData;
            player.OcupiersContainer.HexTileOccupiers.Add(root);
        }

        return player;
    }

    // PlayerMinerals has no empty constructor: the serializer makes it without one.
    private static PlayerMinerals Minerals(int crystals)
    {
        // No constructor or field initializer runs, so every field other than Crystals keeps its
        // zero or null value.
        var minerals = (PlayerMinerals)RuntimeHelpers.GetUninitializedObject(typeof(PlayerMinerals));
        minerals.Crystals = crystals;
        return minerals;
    }

    private static MainPlayerSource MakeSource(PlayerData player, HexTileData startPosition, Transform prefabs)
    {
        // A Main occupier named after the player id, such as Player1Source, with all six sockets.
        MainPlayerSource source = MakeOccupier<MainPlayerSource>($"Player{player.PlayerId}Source", OcupierType.Main,
            prefabs, Enum.GetValues<SocketIdType>());
        source.PlayerData = player;
        source.StartPosition = startPosition;
        return source;
    }

    private static T MakeOccupier<T>(string name, OcupierType type, Transform prefabs, params SocketIdType[] sockets)
        where T : HexTileOccupier, new()
    {
        T occupier = Make<T>(name, prefabs);
        occupier.OcupierType = type;
        foreach (SocketIdType socket in sockets)
        {
            // Each socket points back at the occupier that owns it.
            occupier.HexSockets.Add(new HexSocket { Owner = occupier, SocketIdType = socket });
        }

        return occupier;
    }
}
