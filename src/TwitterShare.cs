/*
 * On a tap, waits for CentralManager.GameCapture's capture coroutine to finish and then shares
 * text with an image through CentralManager.Social.
 */
using UnityEngine;
using System.Collections;

public class TwitterShare : MonoBehaviour
{
    //**************************
    public void OnTapButton()
    {
        StartCoroutine("CaptureAndShare");
    }

    //************************
    private IEnumerator CaptureAndShare()
    {
        yield return StartCoroutine(CentralManager.GameCapture.CaptureWaiting());

        CentralManager.Social.ShareTextAndMostNearImage();
    }
}
