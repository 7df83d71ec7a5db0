/*
 * Checks four game rules by building scene objects through the base class, then stepping host
 * frames or calling game methods directly. Achievement unlocks are counted through the play-games
 * platform's progress map. Ship dragging is checked through simulated pointer frames, row
 * recycling through the shared bar counter, and enemy behaviour through the pause flags and the
 * clones the enemy spawns. Each test relies on the base constructor having reset the shared
 * statics first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void AchievementTiersUnlockThemselvesAndEveryLowerOne()
    {
        PlayGamesPlatform platform = PlayGamesPlatform.Activate();
        AchievementController.SignIn();
        // The recorded progress is cleared before each value, so each count holds only what that
        // one call unlocked; for example, a score of 50 yields 2, the twenty and fifty tiers.
        Func<Action<int>, int[], int[]> unlocked = (unlock, values) => values.Select(v =>
        {
            platform.progress.Clear();
            unlock(v);
            return platform.progress.Count;
        }).ToArray();
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, unlocked(AchievementController.UnlockAchievementsForScore, new[] { 19, 20, 50, 100, 200, 500 }));
        // After the loop the map still holds the unlocks from the 500 call, which must be exactly
        // the five score tiers; both sides are sorted so key order does not matter.
        Assert.Equal(new[] { AchievementController.A_TWENTY_SCORE, AchievementController.A_FIFTY_SCORE, AchievementController.A_HUNDRED_SCORE, AchievementController.A_TWOHUNDRED_SCORE, AchievementController.A_FIVEHUNDRED_SCORE }.OrderBy(id => id), platform.progress.Keys.OrderBy(id => id));
        // The other three counters follow the same rule with their own thresholds: 10, 50 and 500
        // for enemies, 5, 50 and 100 for players, and 10, 50, 100 and 500 for health.
        Assert.Equal(new[] { 0, 1, 2, 3 }, unlocked(AchievementController.UnlockAchievementsForEnemyDestroy, new[] { 9, 10, 50, 500 }));
        Assert.Equal(new[] { 0, 1, 2, 3 }, unlocked(AchievementController.UnlockAchievementsForPlayerDestroy, new[] { 4, 5, 50, 100 }));
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, unlocked(AchievementController.UnlockAchievementsForCollectHealth, new[] { 9, 10, 50, 100, 500 }));
    }

    [Fact]
    public void DragStartsOnlyOnTheShipAfterTheStartAndClampsOnRelease()
    {
        // Before the game starts, a full press, drag and release leaves the ship at the origin.
        TouchDrag drag = Ship<TouchDrag>(false);
        Pointer(true, 540, 960);
        Pointer(true, 600, 600);
        Pointer(false, 600, 600);
        Assert.Equal(Vector3.zero, drag.transform.position);
        drag.player.isGameStart = true;
        // Once the game has started, a press at 700,960 misses the ship, so the drag that follows
        // neither moves the ship nor enables firing.
        Pointer(true, 700, 960);
        Pointer(true, 600, 600);
        Pointer(false, 600, 600);
        Assert.Equal(Vector3.zero, drag.transform.position);
        Assert.False(drag.player.isFireEnable);

        // A press at 540,960 lands on the ship, and dragging to 0,0 shifts it by (-540,-860), 100
        // less in y than the pointer moved; release then clamps it to (-180,-300).
        Pointer(true, 540, 960);
        Pointer(true, 0, 0);
        Assert.Equal(TouchHandler.ScreenTouchType.TouchNormal, drag.TouchType);
        Assert.Equal(new Vector3(-540, -860, 0), drag.transform.position);
        Pointer(false, 0, 0);
        Assert.Equal(new Vector3(-180, -300, 0), drag.transform.position);
    }

    [Fact]
    public void RowSpeedStopsPast650AndNoTwoEmptyRowsRun()
    {
        // A fixed seed makes the opponent layout repeat from run to run.
        UnityEngine.Random.seed = 1;
        BarControler bars = Rows(648);
        // One frame lets the components start before row movement is kicked off by hand.
        Host.Frame();
        bars.moveRowsParent();
        List<GameObject> opponents = new List<GameObject>();
        for (int i = 0; i < 40; i++)
        {
            NextRow();
            // From 648 the speed has reached 652 by the first recycled row and must hold there for
            // all 40 rows, so it stops growing once it passes 650.
            Assert.Equal(652, bars.parallexSpeedTransfom);
            // The eight rows are reused in turn, so row i % 8 is the one just recycled; its
            // opponent is either hidden or sits at x ±350.
            GameObject opponent = bars.barsGO[i % 8].transform.FindChild("OPPONENT").gameObject;
            Assert.True(!opponent.activeSelf || Math.Abs(opponent.transform.localPosition.x) == 350);
            opponents.Add(opponent.activeSelf ? opponent : null);
        }
        Assert.Contains(null, opponents);
        Assert.Contains(opponents, o => o != null && o.transform.localPosition.x < 0);
        Assert.Contains(opponents, o => o != null && o.transform.localPosition.x > 0);
        // No two neighbouring rows may both be empty, while the three checks above need at least
        // one empty row, one left opponent and one right opponent.
        Assert.All(Enumerable.Range(1, opponents.Count - 1), i => Assert.True(opponents[i] != null || opponents[i - 1] != null));
    }

    [Fact]
    public void EnemyFreezesWhilePausedStopsWhenTheGameIsOverAndGoesBelowMaxY()
    {
        SoundManager sounds = Sounds();
        Prop prop = Enemy();
        // While the game is paused, a hit from updateHealth must not start the sprite's fade.
        Constant.isPausedVar = true;
        prop.updateHealth(1);
        Host.Frames(60);
        Assert.False(prop.GetComponent<FadeInAndOutAnimation_Tk2dSprite>().enabled);
        Constant.isPausedVar = false;
        // With gameInPauseState set, over 60 frames the enemy stays at y 500, fires nothing and
        // plays none of the four sounds.
        Constant.gameInPauseState = true;
        Host.Frames(60);
        Assert.Equal(500, prop.transform.position.y);
        Assert.Empty(Copies("FireEnemy"));
        Assert.Equal(new bool[4], Played(sounds));

        Constant.gameInPauseState = false;
        // Firing is timed from the resume: nothing has fired after 44 frames, and two FireEnemy
        // clones appear on the 45th.
        Host.Frames(44);
        Assert.Empty(Copies("FireEnemy"));
        Host.Frame();
        Assert.Equal(2, Copies("FireEnemy").Length);
        // Raising MaxY from -960 to 450 makes the enemy leave the scene once it moves below that
        // line: it is still present after 4 frames and gone after 6.
        prop.MaxY = 450;
        Host.Frames(4);
        Assert.Contains(prop.gameObject, Host.Objects);
        Host.Frames(2);
        Assert.DoesNotContain(prop.gameObject, Host.Objects);
    }
}
