/*
 * Help book popup showing one page texture at a time, Korean or English by language, switched by
 * toggle buttons.
 */
using UnityEngine;

public class HelpBookPopup : PopupUI {

    public GameObject	m_layer;
    public Texture[]	m_textures;
    public Texture[]	m_textures_eng;

    public UITexture	m_uiTexture;
    public dhToggleButtonsB	m_toogleButtonB;

    public void finishedTweenWidth() {
        // Invoke with zero delay defers showLayer instead of calling it inside the tween finish
        // callback.
        Invoke("showLayer", 0);
    }

    void showLayer() {
        if (m_layer) {
            m_layer.SetActive(true);
        }
    }

    void Start() {
        // The chosen array is captured by the toggle callback; toggle index n shows its page n.
        Texture[] textures	= m_textures_eng;
        if (LangPack.langType == LangPack.LangType.korea)
            textures	= m_textures;
        if (m_uiTexture)
            m_uiTexture.mainTexture			= textures[0];
        if (m_toogleButtonB) {
            m_toogleButtonB.SetSelectIndex(0);
            m_toogleButtonB.OnChange		= (int index) => {
                Debug.Log(index);
                if (m_uiTexture)
                    m_uiTexture.mainTexture		= textures[index];
            };
        }
    }
}
