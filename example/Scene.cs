/*
 * Builds the game's scene in code and plays it from text commands. The constructor makes every
 * object through create, so objects holds them all in creation order, texts holds every label made
 * by text, and buttons maps each button's name to its Button. command turns one input line into
 * the engine message that a click, tap, ground touch, animation event or pause would bring, then
 * runs one frame through MonoBehaviour.RunFrame. screen reads the state back as one line. The
 * falling items come from FallingBody.all, which the constructor empties first.
 */
namespace Example
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Analytics;
    using GameEventSystem;
    using GameLogic;
    using GameUI;
    using PluginsIntegration;
    using Sound;
    using Tutorial;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The game's scene, built in code as the editor would have set it, and the host's part in playing
    /// it: the player's clicks and taps, the physics' ground touches, the animator's events.
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// One frame at 60 frames a second; the wait command turns seconds into a count of these
        /// frames.
        /// </summary>
        public const float FRAME = 1 / 60f;

        public readonly List<GameObject> objects = new List<GameObject>();
        public readonly List<Text> texts = new List<Text>();
        /// <summary>
        /// Keyed by the name passed to button, such as "start"; this is the word the click command
        /// takes.
        /// </summary>
        public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
        public readonly DifficultyManager difficulty;
        public readonly DropItemManager drops;
        public readonly AnimatedTutorial animatedTutorial;
        public readonly TutorialText tutorialText;
        public readonly TutorialManager tutorialManager;
        public readonly JalneVanScreenTracking screenTracking;
        public readonly InterstitialsControl interstitials;
        /// <summary>
        /// Holds AnimatedTutorial, its Animator, TutorialAnimationEventListener and TutorialText,
        /// so the anim command's message goes to the object that carries all of them.
        /// </summary>
        private readonly GameObject mMenu;
        /// <summary>
        /// The collider the ground command hands to an item; its object is tagged "Ground", which
        /// is ItemDrop's default groundTag.
        /// </summary>
        private readonly BoxCollider2D mGround;

        public Scene()
        {
            // FallingBody.all is static and outlives a Scene, so a second Scene would otherwise
            // count the first one's items.
            FallingBody.all.Clear();
            GameObject prefabs = create("Prefabs");
            // Inactive, so the item and sound-handler prefabs made under it are not active in the
            // hierarchy, and the pause command and screen skip them.
            prefabs.SetActive(false);

            create("Game").AddComponent<Game>();
            difficulty = create("DifficultyManager").AddComponent<DifficultyManager>();
            // Three ranges with maxScore 5, 10 and int.MaxValue; no int score is above the last
            // one.
            difficulty.ranges = new[] { range(5, 1, 2), range(10, 0.7f, 1.5f), range(int.MaxValue, 0.4f, 1) };

            DropItemSpawner spawner = create("Spawner").AddComponent<DropItemSpawner>();
            spawner.transform.position = new Vector3(0, 6, 0);
            spawner.refs.collider = spawner.gameObject.AddComponent<BoxCollider2D>();
            spawner.refs.collider.size = new Vector2(5, 1);
            spawner.bombZDepth = -1;
            drops = create("DropItemManager").AddComponent<DropItemManager>();
            drops.refs.itemSpawner = spawner;
            drops.itemDropTypes = new[]
            {
                item(prefabs, DropItemType.BOMB, SimpleEvent.BOMB_TOUCHED_GROUND, true, 3),
                item(prefabs, DropItemType.OIL_DROP, SimpleEvent.OIL_DROP_TOUCHED_GROUND, false, 1)
            };
            GameObject ground = create("Ground");
            ground.tag = "Ground";
            mGround = ground.AddComponent<BoxCollider2D>();

            ScoreUI scoreUI = create("ScoreUI").AddComponent<ScoreUI>();
            scoreUI.refs.uiText = text(create("ScoreText"), "Score: 0");
            scoreUI.refs.uiBestScore = text(create("ScoreBestText"), "Best: 0");
            BestScoreMenuUI bestScoreMenu = create("BestScoreMenuUI").AddComponent<BestScoreMenuUI>();
            bestScoreMenu.refs.uiBestScore = text(create("MenuBestText"), "Best: 0");
            EndGameScoreUI endGameScore = create("EndGameScoreUI").AddComponent<EndGameScoreUI>();
            endGameScore.refs.textUI = text(create("EndGameText"), "");
            // The start button is shown first and sends ON_GAME_START_REQUEST. The game-over
            // button starts hidden, listens for GAME_OVER and sends ON_GAME_OVER_TAP, which is the
            // event the start button listens for.
            Text startLabel = button("start", "Start", true, SimpleEvent.ON_GAME_OVER_TAP, SimpleEvent.ON_GAME_START_REQUEST);
            button("gameover", "Game over - tap", false, SimpleEvent.GAME_OVER, SimpleEvent.ON_GAME_OVER_TAP);
            // The start label gets a DynamicText with the text "Play again" and the same
            // ON_GAME_OVER_TAP event that the start button uses.
            DynamicText dynamicText = startLabel.gameObject.AddComponent<DynamicText>();
            dynamicText.refs.text = startLabel;
            dynamicText.textAfterEvent = "Play again";
            dynamicText.eventToListen = SimpleEvent.ON_GAME_OVER_TAP;
            create("ScoreManager").AddComponent<ScoreManager>();

            // Made under the inactive Prefabs object; SoundSystem is given only the prefab's
            // component.
            GameObject handlerPrefab = create("SoundEventHandler", prefabs);
            SoundEventHandler handler = handlerPrefab.AddComponent<SoundEventHandler>();
            handler.refs.audioSource = handlerPrefab.AddComponent<AudioSource>();
            SoundSystem soundSystem = create("SoundSystem").AddComponent<SoundSystem>();
            soundSystem.refs.soundEventHandlerPrefab = handler;
            // Only the click on ON_GAME_START_REQUEST is set disabled.
            soundSystem.soundConfigurations = new[]
            {
                sound(SimpleEvent.ITEM_DESTROYED, "pop", true),
                sound(SimpleEvent.BOMB_TOUCHED_GROUND, "explosion", true),
                sound(SimpleEvent.OIL_DROP_TOUCHED_GROUND, "splash", true),
                sound(SimpleEvent.ON_GAME_START_REQUEST, "click", false)
            };
            SoundTrackManager soundTrack = create("SoundTrack").AddComponent<SoundTrackManager>();
            soundTrack.refs.audioSource = soundTrack.gameObject.AddComponent<AudioSource>();
            // The stub AudioSource prints clip.name when it plays or stops, so the clip is set
            // here before anything can start it.
            soundTrack.refs.audioSource.clip = new AudioClip { name = "soundtrack" };

            mMenu = create("MenuAnimation");
            animatedTutorial = mMenu.AddComponent<AnimatedTutorial>();
            animatedTutorial.refs.animator = mMenu.AddComponent<Animator>();
            animatedTutorial.refs.bombs = new AnimatedBomb[3];
            // Each of the three bombs gets a SpriteRenderer and a child that holds its particle
            // effect; that child starts inactive.
            for (int a = 0; a < animatedTutorial.refs.bombs.Length; ++a)
            {
                AnimatedBomb bomb = create("MenuBomb" + a, mMenu).AddComponent<AnimatedBomb>();
                bomb.refs.renderer = bomb.gameObject.AddComponent<SpriteRenderer>();
                GameObject particles = create("Particles" + a, bomb.gameObject);
                particles.SetActive(false);
                bomb.refs.particles = particles.AddComponent<CFX_AutoDestructShuriken>();
                animatedTutorial.refs.bombs[a] = bomb;
            }
            animatedTutorial.refs.stillerController = create("Stiller", mMenu).transform;
            mMenu.AddComponent<TutorialAnimationEventListener>();
            tutorialText = mMenu.AddComponent<TutorialText>();
            tutorialText.refs.text = text(create("TutorialText"), "Tap the bombs before they land");
            tutorialText.textAlpha = 1;

            tutorialManager = create("TutorialManager").AddComponent<TutorialManager>();
            tutorialManager.refs.dropManager = drops;
            tutorialManager.refs.animator = tutorialManager.gameObject.AddComponent<Animator>();
            tutorialManager.refs.bombs = new GameObject[0];
            tutorialManager.spawnPositions = new[] { -2f, 0, 2 };
            // The same height as the spawner's position set above (y = 6).
            tutorialManager.bombSpawnHeight = 6;

            TutorialHand hand = create("TutorialHand").AddComponent<TutorialHand>();
            hand.refs.hand = hand.gameObject.AddComponent<SpriteRenderer>();
            hand.refs.uiText = text(create("HandText", hand.gameObject), "Tap the screen");
            hand.refs.pointerHandler = create("PointerHandler").AddComponent<PointerHandler>();

            GameObject analytics = create("Analytics");
            analytics.AddComponent<JalneVanCustomEventTracking>();
            screenTracking = analytics.AddComponent<JalneVanScreenTracking>();
            // These are the two values the IronSource stub sends when it shows an interstitial:
            // opened, then closed.
            screenTracking.interstitialAdStartEvent = IronSrcEventType.InterstitialOpened;
            screenTracking.interstitialAdEndEvent = IronSrcEventType.InterstitialClosed;
            analytics.AddComponent<AnalyticsManager>().refs.lastScreenTracker = screenTracking;

            GameObject plugins = create("Plugins");
            plugins.AddComponent<BannersStarter>();
            plugins.AddComponent<FacebookInit>();
            interstitials = plugins.AddComponent<InterstitialsControl>();
            plugins.AddComponent<TenjinObject>().API_KEY = "example-api-key";
        }

        /// <summary>
        /// Items still falling, oldest first.
        /// </summary>
        public List<FallingBody> falling
        {
            // Skips entries equal to null (in Unity a destroyed object compares equal to null) and
            // keeps the order of FallingBody.all, so index 0 is the oldest item still there. A new
            // list is built on every read.
            get
            {
                return FallingBody.all.Where(body => body != null).ToList();
            }
        }

        /// <summary>
        /// Carries out one command; false ends the program.
        /// </summary>
        public bool command(string line)
        {
            // Removing empty entries lets words be separated by several spaces, so "wait   0.5"
            // gives ["wait", "0.5"]. An empty or blank line gives no words and falls to the help
            // text.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : null;
            Vector3? pointerDown = null;
            switch (words.Length == 0 ? "" : words[0])
            {
                case "click":
                    // A missing name, an unknown name and a hidden button all get the same reply;
                    // with no name the quotes in the reply are empty.
                    if (argument != null && buttons.TryGetValue(argument, out Button button) && shown(button))
                    {
                        button.onClick.Invoke();
                    }
                    else
                    {
                        Console.WriteLine("no button '" + argument + "' is shown");
                    }
                    break;
                case "tap":
                    FallingBody target = falling.FirstOrDefault();
                    // The oldest falling item is tapped. With none, the press still happens at
                    // Vector3.zero, but no item gets OnMouseDown. The position goes to the
                    // RunFrame call at the end of the command.
                    pointerDown = target == null ? Vector3.zero : target.transform.position;
                    target?.gameObject.SendMessage("OnMouseDown");
                    break;
                case "ground":
                    // Items fall only while time runs.
                    if (Time.timeScale > 0)
                    {
                        // Hands mGround to the oldest item; ItemDrop compares the collider's tag
                        // with groundTag and sends that item's touchedGroundEvent. With no item,
                        // nothing is sent.
                        falling.FirstOrDefault()?.gameObject.SendMessage("OnTriggerEnter2D", mGround);
                    }
                    break;
                case "wait":
                    // The loop runs one frame fewer than the count because the RunFrame after the
                    // switch runs the last one. For example, "wait 0.5" gives 0.5 / (1/60) = 30,
                    // so 29 frames run here plus 1 after. "wait 0" still runs that single frame.
                    // With no argument, float.Parse throws ArgumentNullException; a value that is
                    // not a number throws FormatException.
                    int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FRAME);
                    for (int a = 1; a < frames; ++a)
                    {
                        MonoBehaviour.RunFrame(FRAME);
                    }
                    break;
                case "anim":
                    // Sends the method name and an optional value to mMenu. Component.call
                    // converts a string value to the method's parameter type, so "3" reaches an
                    // int parameter as 3, and it returns without calling anything when the
                    // component has no such method.
                    mMenu.SendMessage(argument, words.Length > 2 ? words[2] : null);
                    break;
                case "pause":
                case "resume":
                    // Only objects active in the hierarchy get the message, so the inactive
                    // prefabs do not. "pause" passes true and "resume" passes false;
                    // AnalyticsManager reports the last screen only on true.
                    foreach (GameObject gameObject in objects.Where(gameObject => gameObject.activeInHierarchy))
                    {
                        gameObject.SendMessage("OnApplicationPause", words[0] == "pause");
                    }
                    break;
                case "gizmos":
                    tutorialManager.gameObject.SendMessage("OnDrawGizmosSelected");
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: click NAME, tap, ground, wait SECONDS, anim METHOD [ARG], pause, resume, gizmos, quit");
                    break;
            }
            // Every command except quit, including an unknown one, is followed by one frame; only
            // tap sets pointerDown.
            MonoBehaviour.RunFrame(FRAME, pointerDown);
            return true;
        }

        /// <summary>
        /// What the screen shows: the texts shown, the buttons shown, the falling items and the time scale.
        /// </summary>
        public string screen()
        {
            // A text counts only when it is enabled and its object is active in the hierarchy;
            // buttons are filtered by shown in the same way. The time scale uses the invariant
            // culture, so it prints with a dot in any locale.
            return "[screen] " + string.Join(" | ", texts.Where(text => text.enabled && text.gameObject.activeInHierarchy)
                .Select(text => text.text)) + " || buttons: " + string.Join(", ", buttons.Keys.Where(name => shown(buttons[name])))
                + " || falling: " + falling.Count + " || time x" + Time.timeScale.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Needs both the component enabled and its object, with every parent, active.
        /// </summary>
        private static bool shown(Button button)
        {
            return button.enabled && button.gameObject.activeInHierarchy;
        }

        private GameObject create(string name, GameObject parent = null)
        {
            GameObject gameObject = new GameObject(name);
            // A null parent leaves the object at the root; passing true keeps its world position.
            gameObject.transform.SetParent(parent?.transform, true);
            // Recording every object here is what lets pause and resume reach all of them.
            objects.Add(gameObject);
            return gameObject;
        }

        private Text text(GameObject owner, string value)
        {
            // Registering the label in texts makes it part of screen's output.
            Text text = owner.AddComponent<Text>();
            text.text = value;
            texts.Add(text);
            return text;
        }

        private Text button(string name, string label, bool initialState, SimpleEvent listenToEvent, SimpleEvent sendEvent)
        {
            // Builds an outer object named name + "Button" that holds NoisyScreenButton, and under
            // it a child named name that holds the Button and its label; for example, "start"
            // gives startButton and start.
            NoisyScreenButton noisyButton = create(name + "Button").AddComponent<NoisyScreenButton>();
            noisyButton.refs.root = create(name, noisyButton.gameObject);
            // The indexer overwrites, so a repeated name replaces the earlier Button in buttons
            // without throwing.
            noisyButton.refs.uiButton = buttons[name] = noisyButton.refs.root.AddComponent<Button>();
            noisyButton.refs.uiText = text(noisyButton.refs.root, label);
            noisyButton.initialState = initialState;
            noisyButton.listenToEvent = listenToEvent;
            noisyButton.sendEvent = sendEvent;
            // Returns the label so the caller can add components to it, as is done for the start
            // button's DynamicText.
            return noisyButton.refs.uiText;
        }

        private static DifficultyManager.Range range(int maxScore, float minRandomRange, float maxRandomRange)
        {
            return new DifficultyManager.Range { maxScore = maxScore, minRandomRange = minRandomRange, maxRandomRange = maxRandomRange };
        }

        private DropItemManager.ItemConfiguration item(GameObject prefabs, DropItemType type, SimpleEvent touchedGroundEvent,
            bool rotateAutomatically, float weight)
        {
            // Each prefab is named after its type (BOMB, OIL_DROP) and sits under the inactive
            // Prefabs object. FallingBody registers each copy in Awake, and those copies make up
            // the falling list.
            GameObject prefab = create(type.ToString(), prefabs);
            prefab.AddComponent<SpriteRenderer>();
            prefab.AddComponent<FallingBody>();
            ItemDrop itemDrop = prefab.AddComponent<ItemDrop>();
            itemDrop.touchedGroundEvent = touchedGroundEvent;
            return new DropItemManager.ItemConfiguration
            {
                type = type, rotateAutomatically = rotateAutomatically, itemPrefab = itemDrop, weight = weight
            };
        }

        private static SoundSystem.SoundConfig sound(SimpleEvent simpleEvent, string clip, bool enabled)
        {
            // Each clip is a new AudioClip that holds only a name, which the stub speakers print.
            return new SoundSystem.SoundConfig { simpleEvent = simpleEvent, audioClip = new AudioClip { name = clip }, enabled = enabled };
        }
    }
}
