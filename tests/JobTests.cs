/*
 * Plays each job of the game through SceneTest: start rebuilds the program and runs one frame, run
 * passes commands such as "click start", "tap" or "wait 2.1" to the scene, and asserts read the
 * captured console through count and screen. A second start in one test keeps the PlayerPrefs
 * saved so far, which is how the best score, the first-game hand and interstitial timing are
 * checked across launches. Logged lines are matched whole, so rewording a logged message breaks
 * these tests.
 */
using System;
using System.Linq;
using Example;
using GameEventSystem;
using GameLogic;
using PluginsIntegration;
using TapticPlugin;
using Tutorial;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, in its order, played through the example's scene.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void startButtonStartsARound()
    {
        start();
        // With tutorialPlay at 1 the expected screen has no hand and time at x1, unlike
        // theHandStopsTimeOnTheFirstRoundUntilTheFirstTap, which leaves the key unset.
        PlayerPrefs.SetInt("tutorialPlay", 1);
        run("click start");
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1, count("Analytics: MatchStart"));
        // The screen string gives the shown texts split by " | ", then after " || " the active
        // buttons, the falling item count and the time scale.
        Assert.Equal("[screen] Score: 0 || buttons:  || falling: 0 || time x1", screen);
        Assert.All(scene.animatedTutorial.refs.bombs, bomb => Assert.False(bomb.refs.renderer.enabled));
    }

    [Fact]
    public void itemsDropAcrossTheSpawnAreaAtTheFirstRangesIntervals()
    {
        start();
        startRound();
        // Nothing is expected after 0.9 seconds of round time and something by 2.1 in all, which
        // is why other tests wait 2.1.
        run("wait 0.9");
        Assert.Empty(scene.falling);
        run("wait 1.2");
        Assert.NotEmpty(scene.falling);
        Assert.All(scene.falling, item =>
        {
            Assert.InRange(item.transform.position.x, -2.5f, 2.5f);
            Assert.Equal(6, item.transform.position.y);
            Assert.Equal(-1, item.transform.position.z);
        });
    }

    [Fact]
    public void tappingAnItemScoresAndTheBestIsKeptAcrossStarts()
    {
        start();
        startRound();
        run("wait 2.1", "tap");
        Assert.StartsWith("[screen] Score: 1 ||", screen);
        // The landing ends the round; a score of 1 beats the saved best of 0, so New High Score
        // shows, and the next start still shows Best: 1.
        run("wait 2", "ground");
        Assert.StartsWith("[screen] Score: 1 | Best: 1 | New High Score: 1 |", screen);
        start();
        Assert.StartsWith("[screen] Best: 1 | Start ||", screen);
    }

    [Fact]
    public void reachingMaxScoreAppliesTheNextIntervalsUntilANewRound()
    {
        start(s => s.difficulty.ranges = new[]
        {
            new DifficultyManager.Range { maxScore = 1, minRandomRange = 0.5f, maxRandomRange = 0.5f },
            new DifficultyManager.Range { maxScore = 1000, minRandomRange = 100, maxRandomRange = 100 }
        });
        startRound();
        // The first item drops at 0.5 seconds and the tap scores 1, reaching the first range's
        // maxScore, so three more seconds give one item, not about six.
        run("wait 0.6", "tap", "wait 3");
        Assert.Single(scene.falling);
        // The new round is back on the first range: two 0.5-second intervals fit in 1.1 seconds,
        // so two items.
        run("ground", "click gameover", "click start", "wait 1.1");
        Assert.Equal(2, scene.falling.Count);
    }

    [Theory]
    [InlineData(0, "explosion")]
    [InlineData(1, "splash")]
    public void aBombOrAnOilDropOnTheGroundEndsTheRound(int kind, string sound)
    {
        // Zeroing the other type's weight leaves only itemDropTypes[kind] to drop; kind 0 lands
        // with explosion, kind 1 with splash.
        start(s => s.drops.itemDropTypes[1 - kind].weight = 0);
        startRound();
        run("wait 2.1", "ground");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, count("Analytics: MatchEnd"));
        Assert.Equal(1, count("[speakers] stop soundtrack"));
        Assert.Equal(1, count("[speakers] one shot " + sound));
        Assert.Contains("[screen] Score: 0 | Best: 0 | Score: 0 | Game over - tap || buttons: gameover ||", screen);
    }

    [Fact]
    public void theGameOverTapGoesBackToTheMenu()
    {
        start();
        playRound();
        // The game-over tap leads back to the menu, with Play again, only the start button and the
        // menu animation in its Idle state.
        Assert.Equal("[screen] Best: 0 | Play again || buttons: start || falling: 0 || time x1", screen);
        Assert.True(scene.animatedTutorial.refs.animator.enabled);
        Assert.Equal("Idle", scene.animatedTutorial.refs.animator.state);
        run("wait 3");
        Assert.Empty(scene.falling);
    }

    [Fact]
    public void theHandStopsTimeOnTheFirstRoundUntilTheFirstTap()
    {
        start();
        run("click start");
        // On the first game the hand shows and time is held at x0 until the first tap.
        Assert.Equal("[screen] Score: 0 | Tap the screen || buttons:  || falling: 0 || time x0", screen);
        run("tap", "wait 1.1");
        Assert.StartsWith("[screen] Score: 0 || buttons:  ||", screen);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void theScriptedTutorialDropsBombsAndEnds()
    {
        start();
        bool ended = false;
        EventManager.Connect(SimpleEvent.ON_TUTORIAL_END, () => ended = true);
        Animator animator = scene.tutorialManager.refs.animator;
        run("anim onAnimationEvent ON_TUTORIAL_START");
        Assert.True(animator.enabled);
        Assert.Equal("StartTutorial", animator.trigger);
        run("anim onAnimationEvent DROP_BOMB_REQUEST");
        Assert.Equal(new Vector3(-2, 6, -1), scene.falling.Single().transform.position);
        // The end event turns the animator off and sends ON_TUTORIAL_END; gizmos draws a line
        // along y 6 and one along x 2, each 1000 long.
        run("anim onAnimationEvent TUTORIAL_ANIMATION_END", "gizmos");
        Assert.False(animator.enabled);
        Assert.True(ended);
        Assert.Equal(1, count("[scene view] line (-500.0, 6.0, 0.0) to (500.0, 6.0, 0.0)"));
        Assert.Equal(1, count("[scene view] line (2.0, 500.0, 0.0) to (2.0, -500.0, 0.0)"));
    }

    [Fact]
    public void theMenuAnimationExplodesBombs()
    {
        start();
        AnimatedBomb[] bombs = scene.animatedTutorial.refs.bombs;
        // Exploding bomb 1 hides only that bomb, and its particles' object is off 1.1 seconds
        // later.
        run("anim explodeBomb 1");
        Assert.Equal(new[] { true, false, true }, bombs.Select(bomb => bomb.refs.renderer.enabled));
        run("wait 1.1");
        Assert.False(bombs[1].refs.particles.gameObject.activeInHierarchy);
        PlayerPrefs.SetInt("tutorialPlay", 1);
        run("click start");
        // Starting a round turns stillerController to 90 about z, and 1.1 seconds on every bomb
        // shows again at y 1000.
        Assert.Equal(90, scene.animatedTutorial.refs.stillerController.eulerAngles.z);
        run("wait 1.1");
        Assert.All(bombs, bomb => Assert.True(bomb.refs.renderer.enabled && bomb.transform.position.y == 1000));
    }

    [Fact]
    public void theTutorialTextShowsWithItsAlphaBetweenAnimationEvents()
    {
        start();
        scene.tutorialText.textAlpha = 0.5f;
        run("anim enableText");
        Assert.Contains("Tap the bombs before they land", screen);
        Assert.Equal(0.5f, scene.tutorialText.refs.text.color.a);
        run("anim disableText");
        Assert.DoesNotContain("Tap the bombs", screen);
    }

    [Fact]
    public void anAnimationEventSendsTheEventItNames()
    {
        start();
        int sent = 0;
        EventManager.Connect(SimpleEvent.TWO_BOMBS_COLLIDED, () => ++sent);
        run("anim onAnimationEvent TWO_BOMBS_COLLIDED");
        Assert.Equal(1, sent);
    }

    [Fact]
    public void aDynamicTextChangesOnceOnItsEvent()
    {
        start();
        playRound();
        // Overwriting the label after its change and sending the game-over tap again leaves the
        // overwrite: the text changes only once.
        UnityEngine.UI.Text label = scene.texts.Single(text => text.text == "Play again");
        label.text = "Start";
        EventManager.Send(SimpleEvent.ON_GAME_OVER_TAP);
        Assert.Equal("Start", label.text);
    }

    [Fact]
    public void enabledEventSoundsPlay()
    {
        start();
        startRound();
        run("wait 2.1", "tap");
        // The tap's pop plays once; no output line may contain "click", so any logged line with
        // that word fails this test.
        Assert.Equal(1, count("[speakers] one shot pop"));
        Assert.DoesNotContain("click", output.ToString());
    }

    [Fact]
    public void theMusicPlaysEachRoundAndStopsAtGameOver()
    {
        start();
        playRound();
        run("click start");
        // The second word of each soundtrack line, as in "[speakers] play soundtrack", gives play
        // for each round and stop at the game over between.
        Assert.Equal(new[] { "play", "stop", "play" }, output.ToString().Split('\n')
            .Where(line => line.EndsWith(" soundtrack")).Select(line => line.Split(' ')[1]));
    }

    [Fact]
    public void theRoundsStatisticsGoOutAtGameOver()
    {
        start();
        startRound();
        // Sent after the round starts, since statistics reset at each start: two apples eaten and
        // one landing give capturedGems=2 and missedGems=1.
        foreach (SimpleEvent counted in new[] { SimpleEvent.ON_APPLE_EATEN, SimpleEvent.ON_APPLE_EATEN, SimpleEvent.ON_APPLE_TOUCHES_GROUND,
            SimpleEvent.ON_BOMB_HITS_BIRD, SimpleEvent.ON_TARGET_NOT_DESTROYED, SimpleEvent.TWO_BOMBS_COLLIDED })
        {
            EventManager.Send(counted);
        }
        run("wait 2.1", "ground");
        Assert.Equal(1, count("Analytics: GemsVsMissedGems capturedGems=2 missedGems=1"));
        Assert.Equal(1, count("Analytics: TargetsVsMissedTargets destroyedTargets=1 missedTargets=1"));
        Assert.Equal(1, count("Analytics: BombsCollided BombsCollided=1"));
    }

    [Fact]
    public void theLastScreenFollowsTheGame()
    {
        start();
        Assert.Equal("BeforeGame", scene.screenTracking.lastScreen);
        startRound();
        Assert.Equal("DuringGame", scene.screenTracking.lastScreen);
        run("wait 2.1", "ground");
        Assert.Equal("AfterGame", scene.screenTracking.lastScreen);
    }

    [Fact]
    public void aPauseReportsTheLastScreen()
    {
        start();
        startRound();
        run("pause");
        Assert.Equal(1, count("Analytics: LastScreen screen=DuringGame"));
    }

    [Fact]
    public void theBannerShowsOneSecondAfterStart()
    {
        start();
        // start already ran one frame; the banner is due between 0.9 and 1.1 seconds later.
        run("wait 0.9");
        Assert.Equal(0, count("Ads: banner shown"));
        run("wait 0.2");
        Assert.Equal(1, count("Ads: banner shown"));
    }

    [Fact]
    public void interstitialsStayOffOnTheFirstRunAndShowAfterTheWait()
    {
        start();
        playRound();
        Assert.DoesNotContain("interstitial", output.ToString());
        // A first-game date 25 hours back, in round-trip format, makes the next launch count as
        // past the wait for interstitials.
        PlayerPrefs.SetString(InterstitialsControl.FIRST_GAME_DATE_KEY, DateTime.Now.AddHours(-25).ToString("O"));
        start();
        playRound();
        Assert.Equal(1, count("Ads: interstitial loaded"));
        Assert.Equal(1, count("Ads: interstitial shown at OnGameOver"));
        Assert.Equal("AfterGame", scene.screenTracking.lastScreen);
    }

    [Fact]
    public void facebookIsInitialisedInAwake()
    {
        start();
        Assert.Equal(1, count("FB: OnInitCompleteCalled IsLoggedIn='False' IsInitialized='True'"));
    }

    [Fact]
    public void aSessionIsReportedAtStartAndOnEachResume()
    {
        start();
        run("pause");
        // A session is reported at start, none for the pause, and one more on resume.
        Assert.Equal(1, count("Tenjin: session reported for API key 'example-api-key'"));
        run("resume");
        Assert.Equal(2, count("Tenjin: session reported for API key 'example-api-key'"));
    }

    [Fact]
    public void hapticsDoNothingWithoutAHapticEngine()
    {
        // Called with no start and no scene; each call is expected to do nothing, and IsSupport
        // reports no haptic engine.
        TapticManager.Notification(NotificationFeedback.Success);
        TapticManager.Impact(ImpactFeedback.Heavy);
        TapticManager.Selection();
        Assert.False(TapticManager.IsSupport());
    }
}
