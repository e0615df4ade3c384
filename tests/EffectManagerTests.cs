/*
 * Tests RYEffectManager's finish animations by counting raises of EventBackAnimationFinish in
 * mFinished and stepping the simulated clock just either side of three seconds. Sounds are checked
 * through the child objects under RYSoundManager, where a child count of 1 means no clip was
 * added.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class EffectManagerTests : GameTest
{
    int mFinished;

    void OnFinished() { mFinished++; }

    [Fact]
    public void SharedInstanceFindsTheManagerOnTheEnvironmentObject()
    {
        RYEffectManager manager = RYEffectManager.SharedInstance();

        Assert.Same(RYGameSceneManager.SharedInstance().mEnvtSystem.GetComponent<RYEffectManager>(), manager);
        // Disabling the component does not change which manager SharedInstance returns.
        manager.enabled = false;
        Assert.Same(manager, RYEffectManager.SharedInstance());
    }

    [Fact]
    public void LevelFinishPlaysBothSoundsAndReportsTheFinishAfterThreeSeconds()
    {
        GameEventManager.Instance.EventBackAnimationFinish += OnFinished;
        RYEffectManager.SharedInstance().createLevelFinishAnimation(Vector3.zero);

        Assert.Contains("RYGameSceneManager--CheckForLevelComplete", Log);
        Assert.True(RYSoundManager.SharedInstance().transform.GetChild(1).GetComponent<AudioSource>().isPlaying);
        Runtime.Run(1.5f);
        Assert.Contains("dbg--RYEffectManager--LevelFinishAnimation", Log);
        Assert.Equal(AudioClips.sx_level_complete_stars_01.ToString(), RYSoundManager.SharedInstance().transform.GetChild(2).name);
        // 1.5 + 1.46 = 2.96 s is just under three, so no finish has been reported yet; 0.1 s more
        // passes the three-second mark.
        Runtime.Run(1.46f);
        Assert.Equal(0, mFinished);
        Runtime.Run(0.1f);
        // Unsubscribing before the assertion keeps this handler off the shared event in later
        // tests, even if the assertion fails.
        GameEventManager.Instance.EventBackAnimationFinish -= OnFinished;
        Assert.Equal(1, mFinished);
    }

    [Fact]
    public void RecipeFinishReportsTheFinishAfterThreeSecondsWithoutSound()
    {
        GameEventManager.Instance.EventBackAnimationFinish += OnFinished;
        RYEffectManager.SharedInstance().createRecipeFinishAnimation(Vector3.zero);
        Runtime.Run(2.9f);
        Assert.Equal(0, mFinished);
        Runtime.Run(0.2f);
        GameEventManager.Instance.EventBackAnimationFinish -= OnFinished;

        Assert.Equal(1, mFinished);
        Assert.Equal(1, RYSoundManager.SharedInstance().transform.childCount);
    }

    [Fact]
    public void NoSoundPlaysWhileTheSoundSettingIsOff()
    {
        // With sound_enabled set to 0, PlaySFX adds no child under the sound manager.
        PlayerPrefs.SetInt("sound_enabled", 0);
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_stars_01);

        Assert.Equal(1, RYSoundManager.SharedInstance().transform.childCount);
    }
}
