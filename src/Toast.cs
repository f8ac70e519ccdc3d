/*
 * Shows queued text messages one at a time in a label over a background sprite that is resized to
 * fit, fading with a TweenAlpha. The static ToastMsg calls append to a shared list through the
 * single surviving instance. Update runs a state machine: _INIT moves to _STAY, and _STAY takes
 * the next message, sizes it, shows it and switches to _PLAYING. _PLAYING waits for the show time,
 * hides the toast and goes back to _STAY.
 */
using UnityEngine;
using System.Collections.Generic;

public class Toast : MonoBehaviour
{
    private enum ToastState
    {
        _INIT,
        _STAY,
        _PLAYING,        
    }

    private static	Toast			m_Ins				= null;

    /// <summary>
    /// Static FIFO queue: messages are added at the end and taken from index 0.
    /// </summary>
    private static	List<string>	m_ltstrMsg			= new List<string>();
    /// <summary>
    /// Overwritten by every ToastMsg call, so the latest call's retain time is used.
    /// </summary>
    private float					m_fRetainTime		= 0.0f;
    private float					m_fAddTime			= 0.0f;
    private float					m_fShowTime			= 0.0f;

	public int						_nFontSize			= 16;
	public int						_nWidthLen			= 10;
	public	UILabel					_lbMsg				= null;
	public	UISprite				_spriteBack			= null;
	public	UIPanel					_plToast			= null;
	public	TweenAlpha				_tweenAlpha			= null;
	private	ToastState				m_enumToastState	= ToastState._INIT;
    readonly int					m_nMarginX			= 20; 
    readonly int					m_nMarginY			= 20; 

    /// <summary>
    /// Returns null and logs an error until an instance has run Awake. The static helpers then
    /// dereference null and throw.
    /// </summary>
    public static Toast Ins
    {
        get
        {
            if (!m_Ins)
            {
                Debug.LogError("Is not toast object create, check please!");
                return null;
            }

            return m_Ins;
        }
    }
    
	/// <summary>
	/// The first instance survives scene loads. Any later instance destroys its own GameObject.
	/// </summary>
	void Awake()
	{
        if (m_Ins != null) 
		{
            if (m_Ins != this)
			{
                DestroyObject(gameObject);
			}
		}		
		else 
		{
            m_Ins = this;
            DontDestroyOnLoad(gameObject);
        }
	}

    void Start()
    {
		m_enumToastState = ToastState._INIT;
    }

    void Update()
    {
		switch (m_enumToastState)
		{
		case ToastState._INIT	: updateInit();		break;
		case ToastState._PLAYING: updatePlaying();	break;
		case ToastState._STAY	: updateStay();		break;
		}
    }

    public static void ToastMsg(string strMsg, float fRetainTime = 3.0f)
    {
        Ins.toastMsg(strMsg, fRetainTime);
    }

    public static void ToastMsg(int iStringID, float fRetainTime = 3.0f)
    {
        string strString = CommonTextData.I.getGameText(iStringID);
        Ins.toastMsg(strString, fRetainTime);
    }

    public static void SetShow()
    {
        Ins.setShow();
    }

    public static void SetHide()
    {
        Ins.setHide();
    }

    private void toastMsg(string strMsg, float fRetainTime = 3.0f)
    {
        m_fRetainTime = fRetainTime;

        m_ltstrMsg.Add(strMsg);
    }
	
	private void setShow()
	{
		_tweenAlpha.Play(true); 
	}

	private void setHide()
	{
		_tweenAlpha.Play(false);
	}
	
	/// <summary>
	/// Font size is applied through the label's transform scale, and the line width grows with it.
	/// Example: 16 × 10 gives a line width of 160.
	/// </summary>
	private void setLabelMsg()
	{
		if (_lbMsg == null)
		{
			return;
		}
		
		// 적용폰트사이즈
		_lbMsg.transform.localScale = new Vector3(_nFontSize, _nFontSize, 1);
		// 기존 라인사이즈에다 적용폰트사이즈를 곱해 최종 라인사이즈 지정
		_lbMsg.lineWidth = _nFontSize * _nWidthLen;
	}
	
	private void setSpriteBack()
	{
		if (_spriteBack == null)
		{
			return;
		}
		
		// 최종토스트 가로크기
        int nWidth = m_nMarginX + (int)(_lbMsg.relativeSize.x * _nFontSize) + m_nMarginX;
		// 최종토스트 세로크기
        int nHeight = m_nMarginY + (int)(_lbMsg.relativeSize.y * _nFontSize) + m_nMarginY;
		
		// relativeSize is measured in font-size units, so it is multiplied back. It must be read
		// after the new text is set. Example: a width of 8 at font 16 gives 20 + 128 + 20 = 168.
		_spriteBack.transform.localScale = new Vector3(nWidth, nHeight, 1);
	}
	
	private void updateInit()
	{
		m_enumToastState = ToastState._STAY;
	}
	
    private void updatePlaying()
    {
        // After hiding, the state returns to _STAY, so the next message is taken on a later frame.
        if (m_fAddTime >= (m_fShowTime))
        {
            m_fAddTime = 0.0f;

			// 사라지기
			setHide();

			m_enumToastState = ToastState._STAY;
        }
        else
        {
            m_fAddTime += Time.deltaTime;
        }
    }
	
    private void updateStay()
    {
        if (m_ltstrMsg.Count == 0)
        {
            return;
        }

        _lbMsg.text = m_ltstrMsg[0];
        m_ltstrMsg.RemoveAt(0);

		// 보이기
		setLabelMsg();
		setSpriteBack();
		setShow();

        m_fAddTime = 0.0f;
        // While more messages wait, each is shown for 1 second, and the last one uses
        // m_fRetainTime. Example: three queued messages at 3.0 show for 1s, 1s and 3s.
        m_fShowTime = m_ltstrMsg.Count == 0 ? m_fRetainTime : 1.0f;

        m_enumToastState = ToastState._PLAYING;
    }
}
