/*
 * Waits the given number of seconds in a coroutine, then asks CommonIndicatorManager to hide the
 * indicator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonIndicatorPopup : PopupUI {

    public void Hide(float delay) {
        StartCoroutine(_hide(delay));
    }

    private IEnumerator _hide(float delay) {
        yield return new WaitForSeconds(delay);
        CommonIndicatorManager.Hide(1);
    }
}
