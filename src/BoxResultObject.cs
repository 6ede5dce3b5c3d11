/*
 * Drives one reward icon from a box to a target point. Show picks the sprite and arrival sound for
 * the reward type and starts the pop coroutine. The coroutine bounces the icon beside the box,
 * waits a second and hands it to the SlerpObject. When the flight ends, the linked ScaleObject is
 * shown, the object deactivates with status back to Hide, and the sound plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 박스 보상 연출 object 관리 (중복 보상 획득 시 동시에 처리.)
/// </summary>
public class BoxResultObject : RHMonoBehaviour
{
    public UISprite m_wealthSprite = null;
    public UISprite m_materialSprite = null;

    public SlerpObject m_slerpObject = null;

    [HideInInspector]
    public Status status = Status.Hide;
    public enum Status
    {
        Show,
        Hide,
    }

    private ScaleObject m_scaleObject = null;

    /// <summary>
    /// This is only overwritten inside the sprite branches below. A type matching neither branch,
    /// or a missing sprite, keeps the sound from this instance's previous Show.
    /// </summary>
    private string m_soundName = "in_item";
    public void Show(RewardType type, Vector3 boxPt, Vector3 targetPt, int id, ScaleObject scaleObject)
    {
        m_scaleObject = scaleObject;

        status = Status.Show;
        cacheGameObject.SetActive(true);
        cacheTransform.position = boxPt;

        if (m_wealthSprite)
        {
            // Gold, Diamond and TowerTicket use this sprite, while Material, Item and Potion use
            // the one below; any other type hides both.
            m_wealthSprite.cachedGameObject.SetActive(type == RewardType.Gold || type == RewardType.Diamond || type == RewardType.TowerTicket);
            if (type == RewardType.Gold || type == RewardType.Diamond || type == RewardType.TowerTicket)
            {
                string str = string.Empty;
                switch (type)
                {
                    case RewardType.Gold:
                        str = "gold";
                        break;
                    case RewardType.Diamond:
                        str = "dia";
                        break;
                    case RewardType.TowerTicket:
                        str = "icon_towerticket";
                        break;
                    default:
                        break;
                }
                Util.SetUISpriteFileName(m_wealthSprite, str);
                m_soundName = "in_gold";
            }
        }

        if( m_materialSprite)
        {
            m_materialSprite.cachedGameObject.SetActive(type == RewardType.Material || type == RewardType.Item || type == RewardType.Potion);
            if(type == RewardType.Material || type == RewardType.Item || type == RewardType.Potion)
            {
                // Stays empty when the table has no entry for id.
                string str = string.Empty;
                if (type == RewardType.Material)
                {
                    var data = MaterialTable.GetData(id);
                    if (data)
                    {
                        str = data.IconFileName;
                    }
                }
                else if (type == RewardType.Potion)
                {
                    var data = PotionTable.GetData(id);
                    if (data)
                    {
                        str = data.IconFileName;
                    }
                }
                else if( type == RewardType.Item)
                {
                    var data = ItemTable.GetData(id);
                    if (data)
                    {
                        str = data.IconFileName;
                    }
                }

                Util.SetUISpriteFileName(m_materialSprite, str);
                m_soundName = "in_item";
            }
        }

        StartPopEffect(0.0f, targetPt);
    }

    Coroutine m_popCoroutine = null;
    public void StartPopEffect(float delayTime, Vector3 targetPt)
    {
        // Stopping the running pop first keeps two coroutines from moving the same transform.
        if (m_popCoroutine != null)
        {
            StopCoroutine(m_popCoroutine);
            m_popCoroutine = null;
        }

        // The current scale is saved and the icon shrunk to zero, so it stays invisible through
        // the delay until the coroutine restores the scale.
        var scale = cacheTransform.localScale;
        cacheTransform.localScale = Vector3.zero;
        m_popCoroutine = StartCoroutine(_PopEffect(scale, delayTime, targetPt));
    }

    // 튀어오르기 연출
    IEnumerator _PopEffect( Vector3 scale, float delayTime, Vector3 targetPt )
    {
        yield return new WaitForSeconds(delayTime);

        cacheTransform.localScale = scale;

        var startPosition = cacheTransform.position;
        var currentPosition = cacheTransform.position;
        float timer = 0;
        float time = Util.RandFloat(0.3f, 0.5f);
        float yForce = Util.RandFloat(0.1f, 0.3f);
        float xForce = Util.RandFloat(0.1f, 0.3f);
        // Negated so the icon always drifts toward negative x.
        xForce *= -1;
        // Runs for at least time seconds and until the bounce settles. timer is clamped to 1
        // below, where _EaseJump returns exactly 0, so the loop ends by then.
        while ( timer < time || _EaseJump(timer) > 0.01f )
        {
            timer += Time.deltaTime;
            timer = timer <= 1.0f ? timer : 1.0f;
            // x moves linearly, reaching 4 × xForce at timer 1; with xForce -0.2, the icon ends
            // 0.8 units toward negative x.
            currentPosition.x = startPosition.x + timer * 4 * xForce;
            currentPosition.y = startPosition.y + _EaseJump(timer) * yForce;
            cacheTransform.position = currentPosition;
            yield return null;
        }

        // This scales the absolute world y, not the jump offset, so the nudge grows with distance
        // from y = 0.
        currentPosition.y *= Util.RandFloat(0.95f, 1.05f);
        cacheTransform.position = currentPosition;

        yield return new WaitForSeconds(1.0f);
        
        if (m_slerpObject)
        {
            m_slerpObject.Play(cacheTransform.position, targetPt, 0.5f, () => {
                if(null != m_scaleObject)
                {
                    m_scaleObject.Show();
                }
                status = Status.Hide;
                cacheGameObject.SetActive(false);

                SoundManager.instance.PlaySound(SoundManager.SoundType.effect, m_soundName);
            });
        }
    }
    /// <summary>
    /// The first 30% of the input is a sine rise from 0 to 1. The rest is remapped so i runs from 1
    /// down to 0 over bounce arcs peaking at 1, 1/4, 1/16 and 1/64. At input 0.3, both parts give
    /// 1.
    /// </summary>
    float _EaseJump(float i)
    {
        if (i <= (3.0f / 10.0f))
        {
            return Ease.sineOut(i * 10.0f / 3.0f);
        }

        i = 1 - (i - 3.0f / 10) * 10 / 7;

        var pow = 4;
        float g = 0.0f;
        while (true)
        {
            --pow;
            g = Mathf.Pow(2.0f, pow);

            // Starting from pow 3 (g = 8), pow drops until i reaches that arc's lower edge, (g -
            // 1) / 11. At i = 0 it stops at pow 0, so any i ≥ 0 ends the loop.
            if (i >= (g - 1) / 11)
                break;
        }

        return 1.0f / Mathf.Pow(4.0f, 3 - pow) - 7.5625f * Mathf.Pow((3 * g - 2) / 22 - i, 2.0f);
    }
}
