/*
 * Tests game rules at their limits: the sign shown only for forest level six, the three police
 * slots, and a rewarded video that grants thirty seconds after time-out.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Rules at their edges: the level-six sign, the last police slot and the rewarded video after
/// time-out.
/// </summary>
public class BoundaryTests : Play
{
    [Fact]
    public void LevelSixSignShowsFromForestLevelSix()
    {
        // Level 5 takes the same click path as level 6, and the sign must stay hidden for it.
        foreach (int level in new[] { 6, 5 })
        {
            Start("LevelSelection");
            Run("LevelSelection forestLevelClicked " + level, "LevelSelection playuttonlicked", "TruckSelection SelectButtonClicked");
            Assert.Equal(level == 6, Active("LevelSixSign"));
        }
    }

    [Fact]
    public void ThreePolicemenFillAllThreeSlots()
    {
        Start("GamePlayForest");
        Run("enter CheckPoint Policeman1", "enter CheckPoint Policeman2", "enter CheckPoint Policeman3");
        for (int i = 1; i <= 3; i++)
        {
            Assert.True(Active("PoliceSlot" + i));
            Assert.Null(Find("Policeman" + i));
        }
        // Disabling slot 3 clears only that slot, and slot 2 keeps its policeman.
        CheckInScript.DisablePoliceMan(3);
        Assert.False(Active("PoliceSlot3"));
        Assert.True(Active("PoliceSlot2"));
    }

    [Fact]
    public void RewardedVideoAfterTimeOutKeepsItsThirtySeconds()
    {
        Start("GamePlayForest");
        // Waiting 121 s outruns the 02:00 countdown, and the extra 3.1 s lets the fail panel
        // appear and stop time.
        Run("GamePlay okButtonClicked", "wait 121", "wait 3.1");
        Assert.True(Active("LevelFail"));
        Assert.Equal(0, Time.timeScale);
        Run("GamePlay WatchVideoToHavetime", "wait 4");
        Assert.False(Active("LevelFail"));
        Assert.Equal(1, Time.timeScale);
        // The video grants thirty seconds, and the 4 s waited since leaves 30 - 4 = 26, shown as
        // 00:26.
        Assert.Equal("00:26", Text("TimeText"));
        Assert.False(Find("Truck1").GetComponent<Rigidbody>().isKinematic);

        Start("GamePlayForest");
        // Here the video is watched 2 s after time-out, before the fail panel shows, and it still
        // grants 30 s: 30 - 3 = 00:27.
        Run("GamePlay okButtonClicked", "wait 122", "GamePlay WatchVideoToHavetime", "wait 3");
        Assert.False(Active("LevelFail"));
        Assert.Equal("00:27", Text("TimeText"));
    }
}
