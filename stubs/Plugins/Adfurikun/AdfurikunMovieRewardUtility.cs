// Stand-in for the Adfurikun movie reward SDK's AdfurikunMovieRewardUtility (headless): no video here. It reports
// each state to the given object through SendMessage("MovieRewardCallback", ArrayList{ (int)state, media, option }):
// PrepareSuccess a frame after setMovieRewardSrcObject; on playMovieReward StartPlaying, FinishedPlaying 2 game
// seconds later, AdClose 1 s after that, then PrepareSuccess again for the next movie.
// Playing before it is prepared reports FailedPlaying.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour {
	public enum ADF_MovieStatus {
		NotPrepared,
		PrepareSuccess,
		StartPlaying,
		FinishedPlaying,
		FailedPlaying,
		AdClose,
	}

	GameObject srcObject;
	bool prepared;

	public void setMovieRewardSrcObject ( GameObject obj ) {
		srcObject = obj;
		StartCoroutine(Prepare());
	}

	public void playMovieReward () {
		if (!prepared) {
			Send(ADF_MovieStatus.FailedPlaying);
			return;
		}
		Console.WriteLine("ad: movie");
		StartCoroutine(PlayMovie());
	}

	IEnumerator Prepare () {
		yield return null;
		prepared = true;
		Send(ADF_MovieStatus.PrepareSuccess);
	}

	IEnumerator PlayMovie () {
		prepared = false;
		Send(ADF_MovieStatus.StartPlaying);
		yield return new WaitForSeconds(2f);
		Send(ADF_MovieStatus.FinishedPlaying);
		yield return new WaitForSeconds(1f);
		Send(ADF_MovieStatus.AdClose);
		yield return null;
		prepared = true;
		Send(ADF_MovieStatus.PrepareSuccess);
	}

	void Send ( ADF_MovieStatus state ) {
		if (srcObject == null) return;
		srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)state, "stand-in media", "" });
	}
}
