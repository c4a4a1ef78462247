/*
 * Shows a notice screen for three seconds, fades it out with the child TweenImageAlpha, and then
 * loads the Manager scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AttentionAnnounce : MonoBehaviour
{
    private TweenImageAlpha tweenImageAlpha;

    private void Awake()
    {
        tweenImageAlpha = GetComponentInChildren<TweenImageAlpha>();

        // The coroutine is started by name, so renaming Timer breaks this string lookup.
        StartCoroutine("Timer");
    }

    private IEnumerator Timer()
    {
        yield return new WaitForSeconds(3f);

        // エンドアクション登録
        tweenImageAlpha.SetOnFinishForward(MoveScene);
        tweenImageAlpha.PlayForward();
    }

    private void MoveScene()
    {
        SceneManager.LoadScene("Manager");
    }
}
