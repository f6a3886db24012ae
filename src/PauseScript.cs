/*
 * Drives the pause dialogue: pausing plays a sound, takes particles out of the camera culling
 * mask, shows the dialogue's parent and plays its pop-up clip, while resume, home and restart each
 * set Time.timeScale back to 1 and restore the old mask.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PauseScript : MonoBehaviour 
{
		public UiManager uiManager;
		public GameObject pauseDialogue;
		public AudioClip pausePopUpSound;
		public AudioClip pausePopDownSound;
		public AudioClip buttonClick;
		public AudioSource pauseSource;
		public bool isSoundOn;
		public Animation pauseAnimation;
		public string animType;

	void Start () 
	{
		int soundWasOn = PlayerPrefs.GetInt(Constants.soundSource, 1);

		if(soundWasOn == 1)
		{
			isSoundOn = true;
		}
		else
		{
			isSoundOn = false;
		}
		// Cached here, so pauseDialogue must be assigned before Start runs.
		pauseAnimation = pauseDialogue.GetComponent<Animation>();

	}
	/// <summary>
	/// Time.timeScale is not changed by this method.
	/// </summary>
	public void pauseButtonClicked(){
		if(isSoundOn)
		{
			pauseSource.PlayOneShot(pausePopUpSound,1);
		}
		uiManager.setCullingMaskOutOfParticles();
		animType = pauseAnimation ["Pause Dialogue pop up"].name;
		pauseDialogue.transform.parent.gameObject.SetActive(true);
		pauseAnimation.Play (animType);
	}
	public void resumeButtonClicked()
	{
		Time.timeScale = 1;
		if(isSoundOn)
		{
			pauseSource.PlayOneShot(buttonClick,1);
		}
		uiManager.setOldCullingMask();
		animType = pauseAnimation ["Pause Dialogue pop down"].name;
		pauseAnimation.Play (animType);
		if(isSoundOn)
		{
			pauseSource.PlayOneShot(pausePopDownSound,1);
		}


	}

	public void homeButtonClicked()
	{
		// Time.timeScale is global and outlives a scene load, so it is reset before scene 0 or 1
		// is loaded.
		Time.timeScale = 1;
		if(isSoundOn)
		{
			pauseSource.PlayOneShot(buttonClick,1);
		}

		uiManager.setOldCullingMask();
		Application.LoadLevel(0);
	}
		public void reStartButtonClicked()
		{
			Time.timeScale = 1;
		uiManager.setOldCullingMask();
		if(isSoundOn)
		{
			pauseSource.PlayOneShot(buttonClick,1);
		}

			Application.LoadLevel(1);
		}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
