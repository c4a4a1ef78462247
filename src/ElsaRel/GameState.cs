/*
 * Names the phases of the game, from the title screen through continue.
 */
using UnityEngine;

namespace ElsaRel
{
    //ゲームの状態
	public enum GameState
	{
		Title,
		wait,
		play,
		GameOver,
		Continue
	}
}
