/*
 * Drives the menu scene through MenuScene's Build and Run as typed commands, and checks which
 * objects are active, the cursor, the player's position and the quit flag. Every test starts with
 * Build, which clears the scene list, the pending load and the quit flag, but the cursor settings
 * are not reset by it.
 */
using UnityEngine;
using Xunit;

//one class, so the engine's static state is not shared between tests running at once
public class SceneTests
{
    static bool Active(string name) => GameObject.scene.Find(o => o.name == name)?.activeSelf == true;

    [Fact]
    public void IntroFreesCursorShowsButtonsThenPlayerOnE()
    {
        // Locked and hidden beforehand, so the checks below show that building the scene freed the
        // cursor.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        MenuScene.Build();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.False(Active("player"));
        // With Build's own frame, 2.6 s have passed, under startAnimTime 3; the next wait brings
        // it to 3.1 s.
        MenuScene.Run("wait 2.5");
        Assert.False(Active("dButton"));
        MenuScene.Run("wait 0.5");
        Assert.True(Active("dButton") && Active("fButton"));
        MenuScene.Run("e");
        Assert.True(Active("player"));
    }

    [Fact]
    public void SpawnerGoesAtGenNum()
    {
        MenuScene.Build();
        MenuScene.Run("gen 2");
        Assert.True(Active("spawner"));
        MenuScene.Run("gen 3");
        Assert.False(Active("spawner"));
    }

    [Fact]
    public void ArrowShowsAtOneGenerator()
    {
        MenuScene.Build();
        Assert.False(Active("arrow"));
        MenuScene.Run("gen 1");
        Assert.True(Active("arrow"));
        MenuScene.Run("gen 2");
        Assert.False(Active("arrow"));
    }

    [Fact]
    public void PadMovesOnlyThePlayer()
    {
        MenuScene.Build();
        MenuScene.Run("pad arrow");
        Assert.Equal(new Vector3(0, 0, 0), MenuScene.player.transform.position);
        MenuScene.Run("pad");
        Assert.Equal(new Vector3(10, 0, 5), MenuScene.player.transform.position);
    }

    [Fact]
    public void TimerLoadsMenuAfresh()
    {
        MenuScene.Build();
        MenuScene.Run("e");
        var first = MenuScene.player;
        // Build's and e's frames plus 595 make 59.7 s, under endTime 60; one more second passes it
        // and a reload replaces the player.
        MenuScene.Run("wait 59.5");
        Assert.Same(first, MenuScene.player);
        MenuScene.Run("wait 1");
        Assert.NotSame(first, MenuScene.player);
        Assert.False(Active("player"));
    }

    [Fact]
    public void DieHidesMenuThenQuitsAfterDeathTimerTime()
    {
        MenuScene.Build();
        // With no death delay, the quit flag staying false shows that waiting alone does not quit.
        MenuScene.intro.deathTimerTime = 0;
        MenuScene.Run("wait 3");
        Assert.False(Application.quitting);
        MenuScene.intro.deathTimerTime = 2;
        MenuScene.Run("die");
        MenuScene.Run("wait 1");
        Assert.False(Active("canvas") || Active("dButton") || Active("fButton"));
        // The fight button is hidden now, so Run prints a message and FightButton is never called.
        MenuScene.Run("fight");
        Assert.False(MenuScene.intro.animator.floats.ContainsKey("Fight"));
        Assert.False(Application.quitting);
        MenuScene.Run("wait 1.2");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void FightKeepsButtonsHiddenThenShowsPlayer()
    {
        MenuScene.Build();
        MenuScene.Run("wait 3");
        MenuScene.Run("fight");
        MenuScene.Run("wait 1");
        Assert.False(Active("dButton") || Active("fButton") || Active("player"));
        MenuScene.Run("wait 1.2");
        Assert.False(Active("canvas") || Active("startAnimation"));
        Assert.True(Active("player"));
    }
}
