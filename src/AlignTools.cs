using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AlignTools : MonoBehaviour 
{
    /// <summary>
    /// 정렬 방식들.
    /// </summary>
    public enum Align
    {
        /// <summary>
        /// 왼쪽 정렬
        /// </summary>
        Left = 0,
        /// <summary>
        /// 오른쪽 정렬
        /// </summary>
        Right,
        /// <summary>
        /// 중앙 정렬
        /// </summary>
        Center,
    }    

    public Align defaultAlign;

    /// <summary>
    /// 정렬할 아이템들. 배열이지만 사용시에는 "동적으로" 체크하여 처리 해야 한다.
    /// 활성화된 오브젝트들만 체크.
    /// </summary>    
    public List<AlignItem> AlignItems = new List<AlignItem>();
    
    /// <summary>
    /// 여백.
    /// </summary>
    public float margin = 30;

    /// <summary>
    /// (기본적으로) 수평 정렬인가?
    /// </summary>
    public bool alignHorizontal = true;

    /// <summary>
    /// (기본적으로) 수직 정렬인가?
    /// </summary>
    public bool alignVerticle = false;

    /// <summary>
    /// 정렬할 활성화 상태인 아이템들.
    /// </summary>
    List<AlignItem> m_activeAlignItems = new List<AlignItem>();
    /// <summary>
    /// x축 최좌측
    /// </summary>
    float m_leftPosition;
    /// <summary>
    /// x축 최우측
    /// </summary>
    float m_rightPosition;
    /// <summary>
    /// 초기화 여부.
    /// </summary>
    bool m_inited = false;
    /// <summary>
    /// 마진 간격.
    /// </summary>
    float m_interval;

    /// <summary>
    /// 게임 오브젝트가 활성화될때 정렬 수행.
    /// 수동으로 정렬 수행을 할 필요에 대비하여, 메서드로 정렬 수행 유도.
    /// </summary>
    public void OnEnable()
    {
        // Each enable queues an alignment; it runs only while the object is active in the
        // hierarchy.
        SetAllign(defaultAlign, margin);
    }
    public void SetAllign()
    {
        SetAllign(defaultAlign, margin);
    }
    public void SetAllign(Align type)
    {
        SetAllign(type, margin);
    }

    /// <summary>
    /// 프레임 끝에서 활성화된 아이템들을 정렬한다.
    /// </summary>
    /// <param name="type"></param>
    IEnumerator LateSetAlign(Align type, float interval, bool isUniform = false)
    {
        // Waits for the frame end so label printed sizes and activation changes from this frame
        // are in place.
        yield return new WaitForEndOfFrame();
        int alignTotalCount = 0;
        float totalWidth    = 0;
        float totalHeight   = 0;
        m_interval          = interval;
        // Rebuilt on every run, so items switched on or off between runs are picked up.
        m_activeAlignItems.Clear();

        // 정렬 관련 데이터 세팅
        for (int i = 0; i < AlignItems.Count; ++i)
        {
            if (AlignItems[i].IsActive)
            {
                m_activeAlignItems.Add(AlignItems[i]);
                // Sizes are summed only over active items; inactive ones keep their position.
                totalWidth   += AlignItems[i].Width;
                totalHeight  += AlignItems[i].Height;
            }
            // Every listed item, active or not, gets a back reference to this aligner.
            AlignItems[i].alignTools = this;
        }

        alignTotalCount = m_activeAlignItems.Count;

        // 아이템 위치 세팅
        if (alignTotalCount != 0)
        {
            switch (type) 
            { 
                // 무조건 좌측 기준 (숫자 증가에 따른 폰트 흔들림 방지)
                case Align.Left: 
                    // Horizontal and vertical flags are independent; with both set each axis is
                    // laid out along the same order.
                    if (alignHorizontal)
                    {
                        //좌측 기준으로 반너비만큼 * 마진 더하며 이동한다. 
                        ////////////////////////////////////////////////////////////////////////////
                        // 첫 번 째 아이템의 (x)위치를 설정하고 시작 (좌표계 0에서 시작하니까. )//
                        ////////////////////////////////////////////////////////////////////////////
                        float currentPosition = m_activeAlignItems[0].Width / 2;
                        m_activeAlignItems[0].cachedTransform.localPosition =
                            new Vector3(
                            currentPosition,
                            m_activeAlignItems[0].cachedTransform.localPosition.y,
                            m_activeAlignItems[0].cachedTransform.localPosition.z);

                        // 첫 번 째 아이템을 기준으로 나머지 아이템들의 위치 값을 설정한다. 
                        for (int i = 1; i < alignTotalCount; ++i)
                        {
                            // Centre-to-centre step is half of each neighbour plus the gap, e.g.
                            // widths 100 and 60 with margin 30 step by 110.
                            currentPosition += ((m_activeAlignItems[i - 1].Width + m_activeAlignItems[i].Width) / 2) + interval;
                            m_activeAlignItems[i].cachedTransform.localPosition =
                                new Vector3(
                                currentPosition,
                                m_activeAlignItems[i].cachedTransform.localPosition.y,
                                m_activeAlignItems[i].cachedTransform.localPosition.z);
                        }
                    }

                    // 1개 일때는 마찬가지로 무조건 좌측.
                    if (alignVerticle)
                    {
                        //////////////////////////////////////////////////////////////////////////
                        // 첫 번 째 아이템의 (y)위치를 설정하고 시작 (좌표계 0에서 시작하니까.)//
                        //////////////////////////////////////////////////////////////////////////
                        float currentPosition = m_activeAlignItems[0].Height / 2;
                        m_activeAlignItems[0].cachedTransform.localPosition =
                            new Vector3(
                            m_activeAlignItems[0].cachedTransform.localPosition.x,
                            currentPosition,
                            m_activeAlignItems[0].cachedTransform.localPosition.z);

                        // 첫 번 째 아이템을 기준으로 나머지 아이템들의 위치 값을 설정한다. 
                        for (int i = 1; i < alignTotalCount; ++i)
                        {
                            currentPosition += ((m_activeAlignItems[i - 1].Height + m_activeAlignItems[i].Height) / 2) + interval;
                            m_activeAlignItems[i].cachedTransform.localPosition =
                                new Vector3(
                                m_activeAlignItems[i].cachedTransform.localPosition.x,
                                currentPosition,
                                m_activeAlignItems[i].cachedTransform.localPosition.z);
                        }
                    }
                    break;
                // 중앙 정렬같은 경우는 총 넓이를 통해 가운데 기준으로, (좌측 아이템의 넓이를 상속 받는 방향) 
                // 넓이 더함 + 마진 사용해서 최종 좌측 아이템의 위치를 설정하는 방식으로 변형.
                case Align.Center:
                    ////////////////////////////////////////////////////////////////////////////////          
                    // 그 다음 아이템부터 이전 아이템을 기준으로 위치를 설정한다. (마진에 + 한다.)// 
                    ////////////////////////////////////////////////////////////////////////////////
                    if (alignHorizontal)
                    {
                        //사용되는 이미지 가장 끝에서 반, 그리고 이미지를 하나씩 넣어가면서 마지막에 절반 더하기 점점 넣는다. 
                        //엘라스틱을 하면 이미지 전체 길이가 변하기 때문에 폰트가 흔들린다. 
                        //그래서 leading을 사용한 이미지는 모두 scale만 늘어나는것으로 수정한다.             
                        float currentPosition = -((totalWidth + interval * Mathf.Max(0, (alignTotalCount - 1))) / 2);
                        // Shift from the span's left edge to the first item's centre, giving -45
                        // in that example.
                        currentPosition += m_activeAlignItems[0].Width / 2;
                        ////////////////////////////////////////////////////////////////////////////
                        // 첫 번 째 아이템의 (x)위치를 설정하고 시작 (좌표계 0에서 시작하니까. )//
                        ////////////////////////////////////////////////////////////////////////////
                        m_activeAlignItems[0].cachedTransform.localPosition =
                            new Vector3(
                            currentPosition,
                            m_activeAlignItems[0].cachedTransform.localPosition.y,
                            m_activeAlignItems[0].cachedTransform.localPosition.z);

                        // 첫 번 째 아이템을 기준으로 나머지 아이템들의 위치 값을 설정한다. 
                        for (int i = 1; i < alignTotalCount; ++i)
                        {
                            currentPosition += ((m_activeAlignItems[i - 1].Width + m_activeAlignItems[i].Width) / 2) + interval;
                            m_activeAlignItems[i].cachedTransform.localPosition =
                                new Vector3(
                                currentPosition,
                                m_activeAlignItems[i].cachedTransform.localPosition.y,
                                m_activeAlignItems[i].cachedTransform.localPosition.z);
                        }
                    }

                    // 1개 일때는 마찬가지로 무조건 좌측.
                    if (alignVerticle)
                    {
                        float currentPosition = -((totalHeight + interval * Mathf.Max(0, (alignTotalCount - 1))) / 2);
                        currentPosition += m_activeAlignItems[0].Height / 2;
                        //////////////////////////////////////////////////////////////////////////
                        // 첫 번 째 아이템의 (y)위치를 설정하고 시작 (좌표계 0에서 시작하니까.)//
                        //////////////////////////////////////////////////////////////////////////
                        m_activeAlignItems[0].cachedTransform.localPosition =
                            new Vector3(
                            m_activeAlignItems[0].cachedTransform.localPosition.x,
                            currentPosition,
                            m_activeAlignItems[0].cachedTransform.localPosition.z);

                        // 첫 번 째 아이템을 기준으로 나머지 아이템들의 위치 값을 설정한다. 
                        for (int i = 1; i < alignTotalCount; ++i)
                        {
                            currentPosition += ((m_activeAlignItems[i - 1].Height + m_activeAlignItems[i].Height) / 2) + interval;
                            m_activeAlignItems[i].cachedTransform.localPosition =
                                new Vector3(
                                m_activeAlignItems[i].cachedTransform.localPosition.x,
                                currentPosition,
                                m_activeAlignItems[i].cachedTransform.localPosition.z);
                        }
                    }
                    break;
                // 우측 정렬은 뒤에서부터 배치하고, 넓이는 "아이템 자체" 를 이용하여 배치 한다.
                case Align.Right:
                    ////////////////////////////////////////////////////////////////////////////
                    // 마지막 (가장 우측 )에 올 아이템을 지정하여 배치를 시작 합니다.       //
                    ////////////////////////////////////////////////////////////////////////////
                    if (alignHorizontal)
                    {
                        //사용되는 이미지 가장 끝에서 반, 그리고 이미지를 하나씩 넣어가면서 마지막에 절반 더하기 점점 넣는다. 
                        //엘라스틱을 하면 이미지 전체 길이가 변하기 때문에 폰트가 흔들린다. 
                        //그래서 leading을 사용한 이미지는 모두 scale만 늘어나는것으로 수정한다.             
                        float currentPosition = -(m_activeAlignItems[m_activeAlignItems.Count - 1].Width / 2);
                        // Uses transform directly while other writes use cachedTransform; both
                        // point at the same transform unless the cache was reassigned.
                        m_activeAlignItems[m_activeAlignItems.Count - 1].transform.localPosition =
                            new Vector3(
                            currentPosition,
                            m_activeAlignItems[m_activeAlignItems.Count - 1].cachedTransform.localPosition.y,
                            m_activeAlignItems[m_activeAlignItems.Count - 1].cachedTransform.localPosition.z);

                        // 그 다음 아이템부터 이전 아이템을 기준으로 위치 조절.
                        for (int i = (m_activeAlignItems.Count - 2); i > -1; --i)
                        {
                            // Each earlier item moves left by half of both widths plus the gap.
                            currentPosition -= ((m_activeAlignItems[i + 1].Width + m_activeAlignItems[i].Width) / 2) + interval;
                            m_activeAlignItems[i].cachedTransform.localPosition =
                                new Vector3(
                                currentPosition,
                                m_activeAlignItems[i].cachedTransform.localPosition.y,
                                m_activeAlignItems[i].cachedTransform.localPosition.z);
                        }
                    }

                    // 1개 일때는 마찬가지로 무조건 좌측.
                    if (alignVerticle)
                    {
                        ////////////////////////////////////////////////////////////////////////////
                        // 마지막 (가장 우측 )에 올 아이템을 지정하여 배치를 시작 합니다.       //
                        ////////////////////////////////////////////////////////////////////////////
                        float currentPosition = -(m_activeAlignItems[m_activeAlignItems.Count - 1].Height / 2);
                        m_activeAlignItems[m_activeAlignItems.Count - 1].cachedTransform.localPosition =
                            new Vector3(
                            m_activeAlignItems[m_activeAlignItems.Count - 1].cachedTransform.localPosition.x,
                            currentPosition,
                            m_activeAlignItems[m_activeAlignItems.Count - 1].cachedTransform.localPosition.z);

                        // 그 다음 아이템부터 이전 아이템을 기준으로 위치 조절.
                        for (int i = (m_activeAlignItems.Count - 2); i > -1; --i)
                        {
                            currentPosition -= ((m_activeAlignItems[i + 1].Height + m_activeAlignItems[i].Height) / 2) + interval;
                            m_activeAlignItems[i].cachedTransform.localPosition =
                                new Vector3(
                                m_activeAlignItems[i].cachedTransform.localPosition.x,
                                currentPosition,
                                m_activeAlignItems[i].cachedTransform.localPosition.z);
                        }
                    }
                    break;
            }
        }
    }

    public void SetAllign(Align type, float interval, bool isUniform = false)
    {
        // Coroutines cannot start on an inactive object, so calls made while hidden do nothing.
        if( gameObject.activeInHierarchy )
        StartCoroutine(LateSetAlign(type, interval, isUniform));
    }
}
