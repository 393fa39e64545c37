using UnityEngine;
#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public class DefaultVersusModeScreen : VersusModeScreen
{
    public AudioClip onLoadSound, music, selectSound, cancelSound, moveCursorSound;
    public bool stopPreviousSoundEffectsOnLoad = false;
    public float delayBeforePlayingMusic = 0.1f;

    #region Standard GUI Engine methods.

    public override void DoFixedUpdate()
    {
        base.DoFixedUpdate();
        this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
    }
    #endregion

    #region UFE Engine methods

    public override void OnShow()
    {
        base.OnShow();
        this.HighlightOption(this.FindFirstSelectable(), null);
      
        if (music != null)
        {
			UFE.DelayLocalAction(() => {
				UFE.PlayMusic (music);
			}, delayBeforePlayingMusic);
        }
		if(stopPreviousSoundEffectsOnLoad){
			UFE.StopSounds();
		}
		if(onLoadSound != null){
			UFE.DelayLocalAction(() => {
				UFE.PlaySound(onLoadSound);
			}, delayBeforePlayingMusic);
		}
    }
    #endregion
}
