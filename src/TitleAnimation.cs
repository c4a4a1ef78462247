/*
 * Drives the title screen. PlayAnime starts the Animation. OnFinishAnime, called when it ends,
 * shows and plays the Tap To Start text, enables the start button and starts the footprint
 * particles. The Stop methods undo the text and the particles. The references are filled by Reset
 * from this object and its children.
 */
using UnityEngine;
using UnityEngine.UI;

// タイトル画面のアニメーション.
public class TitleAnimation : MonoBehaviour {

	[SerializeField]
	Animation anime;

	[SerializeField]
	ParticleSystem footStampParticle;

	// Tap To　Start　の文字.
	[SerializeField]
	TypefaceAnimator tapStartTextEffect;

	[SerializeField]
	Button tapStartButton;

	void Reset () {
		anime = GetComponent<Animation>();
		footStampParticle = GetComponentInChildren<ParticleSystem>(true);
		tapStartTextEffect = GetComponentInChildren<TypefaceAnimator>(true);
		tapStartButton = GetComponentInChildren<Button>(true);
	}

	public void PlayAnime () {
		anime.Play();
	}

	// 足跡のアニメーションが終了した時に呼ばれるイベント.
	public void OnFinishAnime () {
		PlayTextEffect();
		SetStartButtonActive(true);
		PlayParticle();
	}

	// Tap To Startの表示を開始する.
	public void PlayTextEffect () {
		tapStartTextEffect.gameObject.SetActive(true);
		tapStartTextEffect.Play();
	}

	// Tap To Startの表示を停止する.
	public void StopTextEffect () {
		tapStartTextEffect.Stop();
		tapStartTextEffect.gameObject.SetActive(false);
	}

	// Tap To Startのボタンの表示非表示を変更する.
	public void SetStartButtonActive ( bool _active ) {
		// This toggles only the Button component, so after a false call the button stays visible
		// but cannot be clicked.
		tapStartButton.enabled = _active;
	}

	public void PlayParticle () {
		footStampParticle.Play();
	}

	public void StopParticle () {
		footStampParticle.Stop();
	}
}
