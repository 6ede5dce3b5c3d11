/*
 * A tutorial prompt whose text is typed out. When typing ends, Finish stops the alpha tween and
 * turns the arrow white, and then the caller's callback runs.
 */
using UnityEngine;

public class TutorialButtonObject : RHMonoBehaviour
{
    public Typewriter m_typewriter = null;

    public UISprite m_arrowSprite = null;
    public TweenAlpha m_tweenAlpha = null;

    public void Show()
    {
        cacheGameObject.SetActive(true);
    }

    public void Show(string s, System.Action finishedCallback)
    {
        // Without a typewriter nothing happens, and finishedCallback is never called.
        if (m_typewriter)
        {
            m_typewriter.Show(s, () =>
            {
                Finish();
				finishedCallback?.Invoke();
			});
        }
	}

    public void Finish()
    {
        if (m_tweenAlpha)
            m_tweenAlpha.enabled = false;

        if (m_arrowSprite)
            m_arrowSprite.color = Color.white;
    }
}
