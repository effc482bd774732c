/*
 * Pins down the rules the jobs rest on, with the same SceneTest harness: drop weights and
 * difficulty ranges, which contacts end or score a round, one-shot guards, tutorial and menu edge
 * cases, ad-screen tracking and statistics resets.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using GameEventSystem;
using GameLogic;
using Tutorial;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void weightsBecomeRunningTotalsAndPickEveryKind()
    {
        // Weights 1 and 1 become running totals 1 and 2 by the first frame; forty seconds then
        // drop both kinds, some bombs tilted about z, oil drops never.
        start(s => s.drops.itemDropTypes[0].weight = s.drops.itemDropTypes[1].weight = 1);
        Assert.Equal(new[] { 1f, 2f }, scene.drops.itemDropTypes.Select(type => type.weight));
        startRound();
        run("wait 40");
        ILookup<string, FallingBody> kinds = scene.falling.ToLookup(item => item.gameObject.name);
        Assert.Contains(kinds["BOMB(Clone)"], bomb => bomb.transform.eulerAngles.z != 0);
        Assert.NotEmpty(kinds["OIL_DROP(Clone)"]);
        Assert.All(kinds["OIL_DROP(Clone)"], oil => Assert.Equal(0, oil.transform.eulerAngles.z));
    }

    [Fact]
    public void difficultyStepsOneLevelPerScoreChangeAndStaysOnTheLast()
    {
        start(s => s.difficulty.ranges = Enumerable.Range(1, 3)
            .Select(maxScore => new DifficultyManager.Range { maxScore = maxScore }).ToArray());
        List<int> levels = new List<int>();
        EventManager.Connect<OnDifficultyChange>(change => levels.Add(change.level));
        for (int a = 0; a < 4; ++a)
        {
            EventManager.Send(new OnScoreChange(20));
        }
        // Four score changes of 20 step the level to 1 and then 2, one step a change whatever the
        // amount, and it stays on the last of the three ranges.
        Assert.Equal(new[] { 1, 2 }, levels);
    }

    [Fact]
    public void itemsEndTheRoundOnlyOnTheGroundAndScoreOnlyWhenTapped()
    {
        start();
        startRound();
        run("wait 2.1");
        // A trigger with some other collider neither ends the round nor scores: the end screen
        // after the landing still shows Best: 0.
        scene.falling[0].gameObject.SendMessage("OnTriggerEnter2D", new GameObject("Wall").AddComponent<BoxCollider2D>());
        Assert.Equal(1, Time.timeScale);
        run("ground", "click gameover");
        Assert.StartsWith("[screen] Best: 0 |", screen);
    }

    [Fact]
    public void aButtonTakesOneClickPerEvent()
    {
        start();
        // The second click of the same button is ignored, so one MatchStart.
        run("click start", "click start");
        Assert.Equal(1, count("Analytics: MatchStart"));
    }

    [Fact]
    public void theEndScoreSaysNewHighScoreOnlyAboveTheBest()
    {
        start();
        for (int round = 0; round < 2; ++round)
        {
            startRound();
            EventManager.Send(SimpleEvent.ITEM_DESTROYED);
            EventManager.Send(SimpleEvent.ITEM_DESTROYED);
            run("wait 2.1", "ground");
            // Two destroyed items give 2 in each round; the first beats 0 and is a New High Score,
            // the second only equals the best and is not.
            Assert.Contains(round == 0 ? "| New High Score: 2 |" : "| Best: 2 | Score: 2 |", screen);
            run("click gameover");
        }
    }

    [Fact]
    public void theHandShowsOnlyOnTheFirstGameAndOnlyTheFirstTapCounts()
    {
        start();
        // The tap after the landing does not restart time, and the next launch skips the hand, so
        // time is at x1 at once.
        run("click start", "tap", "wait 2.1", "ground", "tap");
        Assert.Equal(0, Time.timeScale);
        start();
        run("click start");
        Assert.Equal("[screen] Score: 0 || buttons:  || falling: 0 || time x1", screen);
    }

    [Fact]
    public void tutorialBombsDropAtTheSpawnPositionsInOrderThenAtTheOrigin()
    {
        start();
        for (int tutorial = 0; tutorial < 2; ++tutorial)
        {
            run("anim onAnimationEvent ON_TUTORIAL_START");
            // The first tutorial asks for four bombs, the second for one; the fourth goes to (0,
            // 0, -1) past the three spawn positions, and a new tutorial restarts at the first.
            run(Enumerable.Repeat("anim onAnimationEvent DROP_BOMB_REQUEST", 4 - 3 * tutorial).ToArray());
        }
        Assert.Equal(new[] { "(-2.0, 6.0, -1.0)", "(0.0, 6.0, -1.0)", "(2.0, 6.0, -1.0)", "(0.0, 0.0, -1.0)", "(-2.0, 6.0, -1.0)" },
            scene.falling.Select(item => item.transform.position.ToString()));
    }

    [Fact]
    public void theMenuResetsOnlyAfterTheLastExplosionAndIgnoresBombsPastTheArray()
    {
        start();
        AnimatedBomb[] bombs = scene.animatedTutorial.refs.bombs;
        bombs[2].refs.particles.duration = 2;
        // Index 7 is past the three bombs and does nothing; bomb 2's particles last 2 seconds, so
        // bombs are still hidden at 1.5 and shown by 2.1.
        run("anim explodeBomb 7", "click start", "tap", "wait 1.5");
        Assert.All(bombs, bomb => Assert.False(bomb.refs.renderer.enabled));
        run("wait 0.6");
        Assert.All(bombs, bomb => Assert.True(bomb.refs.renderer.enabled));
    }

    [Fact]
    public void aBombWhoseParticlesCannotPlayCallsBackAtOnce()
    {
        start();
        AnimatedBomb[] bombs = scene.animatedTutorial.refs.bombs;
        // With bomb 0's object off its particles cannot play, yet the reset still comes within 1.1
        // seconds.
        bombs[0].gameObject.SetActive(false);
        run("click start", "tap", "wait 1.1");
        Assert.Equal(1000, bombs[1].transform.position.y);
    }

    [Fact]
    public void theScreenBeforeAnAdIsKeptThroughARepeatedStart()
    {
        start();
        startRound();
        EventManager.Send(new OnIronSrcEvent(IronSrcEventType.InterstitialOpened));
        // A second open keeps the screen saved by the first, so the close restores DuringGame, not
        // Ad.
        EventManager.Send(new OnIronSrcEvent(IronSrcEventType.InterstitialOpened));
        Assert.Equal("Ad", scene.screenTracking.lastScreen);
        EventManager.Send(new OnIronSrcEvent(IronSrcEventType.InterstitialClosed));
        Assert.Equal("DuringGame", scene.screenTracking.lastScreen);
        start();
        startRound();
        // After a new launch and round, a close with no open in this run is expected to give
        // BeforeGame.
        EventManager.Send(new OnIronSrcEvent(IronSrcEventType.InterstitialClosed));
        Assert.Equal("BeforeGame", scene.screenTracking.lastScreen);
    }

    [Fact]
    public void withZeroHoursInterstitialsAreOnFromTheFirstRun()
    {
        start(s => s.interstitials.hoursBeforeFirstInterstitial = 0);
        playRound();
        Assert.Equal(1, count("Ads: interstitial shown at OnGameOver"));
        // With zero hours no first-game date is stored.
        Assert.False(PlayerPrefs.HasKey(PluginsIntegration.InterstitialsControl.FIRST_GAME_DATE_KEY));
    }

    [Fact]
    public void theStatisticsResetAtEachStartAndRepeatOnASecondGameOver()
    {
        start();
        startRound();
        EventManager.Send(SimpleEvent.TWO_BOMBS_COLLIDED);
        run("wait 2.1", "ground");
        // A second GAME_OVER repeats the report with the same count; the next round, reset at
        // start, reports 0.
        EventManager.Send(SimpleEvent.GAME_OVER);
        Assert.Equal(2, count("Analytics: BombsCollided BombsCollided=1"));
        run("click gameover");
        playRound();
        Assert.Equal(1, count("Analytics: BombsCollided BombsCollided=0"));
    }
}
