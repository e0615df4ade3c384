/*
 * Plays timed level-finish and recipe-finish sequences in coroutines, each ending by raising
 * GameEventManager's back-animation-finish event. A static reference holds the enabled instance,
 * and SharedInstance falls back to the component on the scene manager's environment object.
 */
using System.Collections;
using UnityEngine;

public class RYEffectManager : MonoBehaviour
{
    private static RYEffectManager m_globalManger;

    private bool IsActiveImpressiveAnimation;

    public bool CanPlayDropAnimation { get { return this.IsActiveImpressiveAnimation; } }

    void OnEnable()
    {
        // Enabling registers this instance; disabling clears it, so the next SharedInstance call
        // re-fetches the component.
        m_globalManger = this;
    }

    void OnDisable()
    {
        m_globalManger = null;
    }

    public static RYEffectManager SharedInstance()
    {
        if (m_globalManger == null)
        {
           m_globalManger =  RYGameSceneManager.SharedInstance().mEnvtSystem.gameObject.GetComponent<RYEffectManager>();
        }

        return m_globalManger;
    }

    public void createLevelFinishAnimation(Vector3 currentSetPos)
    {
		Debug.Log("dbg--RYEffectManager--createLevelFinishAnimation");

        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_purplerays_01);

        // Started by name, so the method name must match; the coroutine outlives this call, so
        // CheckForLevelComplete runs before the stars sound.
        StartCoroutine("LevelFinishAnimation");

        RYGameSceneManager.SharedInstance().CheckForLevelComplete();
    }

    public void createRecipeFinishAnimation(Vector3 currentSetPos)
    {
        StartCoroutine("RecipeFinishAnimation");


    }

    /// <summary>
    /// Stars sound plays at 1.5 seconds and the finish event fires at 3 seconds.
    /// </summary>
    IEnumerator LevelFinishAnimation()

    {
        yield return new WaitForSeconds(1.5f);
		Debug.Log("dbg--RYEffectManager--LevelFinishAnimation");

        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_stars_01);

        yield return new WaitForSeconds(1.5f);

        GameEventManager.Instance.onEventBackAnimationFinish();

        yield return null;
    }

    IEnumerator RecipeFinishAnimation()

    {
        yield return new WaitForSeconds(1.5f);
        

        yield return new WaitForSeconds(1.5f);

        GameEventManager.Instance.onEventBackAnimationFinish();

        yield return null;
    }

}
