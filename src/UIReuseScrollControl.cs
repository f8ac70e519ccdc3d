/*
 * Shows a long list in a scrolling grid through a fixed pool of item objects. Init builds the pool
 * and fills each item through the caller's delegate. Each frame updateScroll watches the panel's
 * drag position, and past a threshold it shifts the panel back by one row and refills every pooled
 * item with data one row further on. Lists shorter than the pool never recycle.
 */
using UnityEngine;

public class UIReuseScrollControl : MonoBehaviour
{
    const int REUSE_SCROLL_ITEM_DUMMY_COUNT = 10;

	public UIPanel _panelView;
	public UIDraggablePanel _panelDraggable;
	public UIGrid _grid;

	/////////////////////////////////////////
	private int m_nItemIndexLimit;	// 전체 아이템 사이즈

	public int m_nScrollIndex;
	private int m_nStepIndex;

	private int m_nRestCount;	// 행 딱 맞추기 위해 남은 아이템
	private int m_nReuseItemCount;	// 현재 리유즈 아이템 카운터

	////////////////////////////////////////////
	private float m_fScrollUpdateUp;	// 윗라인 벽
	private float m_fScrollUpdateDown;	// 아랫 라인 벽

	GameObject m_goResItem;
	GameObject[] m_arrgoItem;

	delegateSetItemInfo m_linkSetItemInfo;

	ScrollState m_eScrollState = ScrollState._STAY;

	private enum ScrollState
	{
		_INIT,
		_STAY,
		_UPDATE,
	};

    void Start()
    {
    	// 본체 콘텐츠는 내용 없음
        AMisc.ClearTransform( transform );
    }

	void Update()
	{
        updateScroll();
	}

	public delegate void delegateSetItemInfo(ref GameObject goItem, int nItemIndex);

	public GameObject[] arrgoItem { get { return m_arrgoItem; } }
	public void Init(GameObject goResItem, int nItemIndexLimit, delegateSetItemInfo linkSetItemInfo)
	{
		Clear();

		m_nScrollIndex = 0;

		m_goResItem = goResItem;
		m_nItemIndexLimit = nItemIndexLimit;
		m_linkSetItemInfo = linkSetItemInfo;

		// Items per step, with maxPerLine 0 treated as 1. m_nRestCount is the size of a last
		// partial row, e.g. 101 items at 2 per row leaves 1.
		m_nStepIndex = (_grid.maxPerLine == 0) ? 1 : _grid.maxPerLine;
		m_nRestCount = m_nItemIndexLimit % m_nStepIndex;

		// Pool size is the rows that fit the clip height times items per row, plus ten spare rows.
		// Clip height 400, cellHeight 100 and 2 per row give 8 + 20 = 28.
		m_nReuseItemCount = (int)((_panelView.clipRange.w / _grid.cellHeight) * m_nStepIndex);
		m_nReuseItemCount += m_nStepIndex * REUSE_SCROLL_ITEM_DUMMY_COUNT;

		if (m_nItemIndexLimit < m_nReuseItemCount)
		{
			// 보여질 예정 데이터가 재사용 아이템보다 적으면
			m_nReuseItemCount = m_nItemIndexLimit;
			// _STAY keeps updateScroll from recycling, since every data item already has its own
			// object.
			m_eScrollState = ScrollState._STAY;
		}
		else
		{
			// 일반적
			m_eScrollState = ScrollState._UPDATE;
		}

		// The thresholds sit five and four cells above the panel's start. The one-cell gap matches
		// the shift each step applies, so after a step the panel lands between them and does not
		// step back on the next frame.
		m_fScrollUpdateUp = _panelView.transform.localPosition.y + (_grid.cellHeight * 5);
		m_fScrollUpdateDown = _panelView.transform.localPosition.y + (_grid.cellHeight * 4);

		m_arrgoItem = new GameObject[m_nReuseItemCount];
		for (int nIndex = 0; nIndex < m_nReuseItemCount; ++nIndex)
		{
			GameObject goSLItem = Instantiate(m_goResItem) as GameObject;
			AMisc.SetAttach(_grid.transform, goSLItem.transform, 0, 1);

            if (m_linkSetItemInfo != null)
            {
                m_linkSetItemInfo(ref goSLItem, nIndex);
            }

			// Stored after the callback, so a replacement object assigned through the ref argument
			// is what the pool keeps.
			m_arrgoItem[nIndex] = goSLItem;
		}

		_grid.Reposition();
    }
    
	public void Init(GameObject goResItem, int nItemIndexLimit, delegateSetItemInfo linkSetItemInfo, float fInvokeTime)
	{
		m_goResItem = goResItem;
		m_nItemIndexLimit = nItemIndexLimit;
		m_linkSetItemInfo = linkSetItemInfo;

		// Defers the full Init by fInvokeTime seconds through Unity's Invoke, which finds
		// invokeInit by name; renaming that method breaks this path.
		Invoke("invokeInit", fInvokeTime);
	}
    

	public void Clear()
	{
		if (m_arrgoItem == null)
			return;

		// Zeroing the count first makes ResetPosition's refresh skip the items about to be
		// destroyed.
		m_nReuseItemCount = 0;
		ResetPosition();

		for (int nIndex = 0; nIndex < m_arrgoItem.Length; ++nIndex)
		{
			DestroyImmediate(m_arrgoItem[nIndex]);
		}

		m_arrgoItem = null;
	}

	void invokeInit()
	{
		Init(m_goResItem, m_nItemIndexLimit, m_linkSetItemInfo);
	}

	public void ResetPosition()
	{
		m_nScrollIndex = 0;
		_panelDraggable.ResetPosition();

		refreshItemInfo();		
	}

	public void UpdateShow()
	{
		refreshItemInfo();
	}

	void updateScroll()
	{
		if (m_eScrollState != ScrollState._UPDATE)
			return;

		bool bRefresh = false;
		if (_panelView.transform.localPosition.y > m_fScrollUpdateUp)
		{
			// UP !!
			if (m_nScrollIndex > (m_nItemIndexLimit - m_nReuseItemCount))
				return;

			m_nScrollIndex += m_nStepIndex;
			// With 100 items, a pool of 28 and 2 per row, index 72 is kept and 74 is undone. With
			// a partial row (101 items), the step from 72 to 74 is kept so the last row can show,
			// and the early return above blocks any further step.
			if (m_nScrollIndex > (m_nItemIndexLimit - m_nReuseItemCount) && m_nRestCount == 0)
			{
				m_nScrollIndex -= m_nStepIndex;
				return;
			}

			Vector4 vecNewClipRange = _panelView.clipRange;
			Vector3 vecPanelPos = _panelView.transform.localPosition;

			// Moving the panel down a cell and the clip center up a cell keeps their sum, so the
			// window stays put while the items slide down a row. Refilling them one row later
			// makes the content look unmoved.
			vecPanelPos.y = _panelView.transform.localPosition.y - _grid.cellHeight;
			vecNewClipRange.y = _panelView.clipRange.y + _grid.cellHeight;

			_panelView.clipRange = vecNewClipRange;
			_panelView.transform.localPosition = vecPanelPos;
			bRefresh = true;
		}
		else if (_panelView.transform.localPosition.y < m_fScrollUpdateDown)
		{
			// DOWN !!
			if (m_nScrollIndex < 0)
				return;

			m_nScrollIndex -= m_nStepIndex;
			// At the top the index is clamped to 0 and the panel stays where it is.
			if (m_nScrollIndex < 0)
			{
				m_nScrollIndex = 0;
				return;
			}

			Vector4 vecNewClipRange = _panelView.clipRange;
			Vector3 vecPanelPos = _panelView.transform.localPosition;

			vecPanelPos.y = _panelView.transform.localPosition.y + _grid.cellHeight;
			vecNewClipRange.y = _panelView.clipRange.y - _grid.cellHeight;

			_panelView.clipRange = vecNewClipRange;
			_panelView.transform.localPosition = vecPanelPos;

			bRefresh = true;
		}

		if (bRefresh)
		{
			refreshItemInfo();
		}
	}

	void refreshItemInfo()
	{
		for (int nReuseItemIndex = 0; nReuseItemIndex < m_nReuseItemCount; ++nReuseItemIndex)
		{
			GameObject goItem = m_arrgoItem[nReuseItemIndex];
			// Pooled item i shows data index m_nScrollIndex + i; items past the end of the data
			// are hidden, not destroyed.
			int nItemIndex = m_nScrollIndex + nReuseItemIndex;
			if (nItemIndex < m_nItemIndexLimit)
			{
				// 보여야될 아이템
				if (goItem.activeSelf == false)
				{
					goItem.SetActive(true);
				}
				if (m_linkSetItemInfo != null)
				{
					m_linkSetItemInfo(ref goItem, nItemIndex);
				}
			}
			else
			{
				// 활성화 내용에서 벗어나는 아이템
				goItem.SetActive(false);
			}
		}
	}
}
