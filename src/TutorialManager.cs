/*
 * Shows one tutorial panel at a time and remembers which tutorials have been seen. Seen state is a
 * 32-bit integer stored in IniManager under "tutoflag" and unpacked into a char array with one '0'
 * or '1' per TutorialType. showInitialTutorial sets and saves the flag, then calls showTutorial.
 * showTutorial instantiates the TutorialManager prefab from Resources and activates the panel
 * after a delay. closeTutorial hides the back panel and destroys the instance.
 */
using UnityEngine;
using System;

public class TutorialManager : MonoBehaviour
{
	#region 변형 불가능한 사항
	/// <summary>
	/// Each value indexes both _arrgoTutorial and the flag array, so it must be below FLAG_MAX and
	/// inside the panel array; _INIT is not a valid index.
	/// </summary>
	public enum TutorialType
	{
        _INIT = -1,
		_HOME = 0,			// 노란 선수  : 홈버튼 튜토리얼
		_LINE_UP = 1,		// 핑크 선수 : 라인업 튜토리얼
		_PLAYER = 2,		// 선수 정보
		_TRAINING = 3,		// 선수 훈련
		_TEAM_COLOR = 4,    // 팀컬러변경
		_TEAM_TACTICS = 5,  // 팀전술
		_PERSONAL_TACTICS = 6,	// 좌측에서 등장해서 초록색 선수 가리키기 : 선수 티쳐
		_ASSIGN_TACTICS = 7,	// 좌측에서 선수 등장해서 파란색 선수 등장, 민감도 가리키기 : 위치조정
		_LEAGUE_RANK = 8,	// 우측에 선수 등장해서 리그 랭킹 가리키기 : 리그 랭킹
        _LEAGUE_SCHEDULE = 9,
		_CUSTOM_LEAGUE = 10,
		_SHOPPING_CENTER = 11,
	};
	#endregion

	#region 변형 가능한 사항
	private const int FLAG_MAX = 32;
	private const char TYPE_INITIAL = '1';
	private const char TYPE_EMPTY = '0';

	private static TutorialManager m_Ins = null;
	private static TutorialType m_eTutorialType = TutorialType._INIT;
	private static char[] m_cTutoInitFlag = null;
	//reference
	public GameObject[] _arrgoTutorial = null;
	public GameObject _goClose = null;
	
	//internal
	private GameObject m_goBackPanel = null;
	#endregion

	#region Private Static Function
	/// <summary>
	/// Returns m_Ins when it is set; otherwise it instantiates a new copy, which showTutorial
	/// stores.
	/// </summary>
	private static TutorialManager getIns()
	{
		if( null != m_Ins )
		{
			return m_Ins;
		}
		GameObject goResourceTutorialManager = Resources.Load( "TutorialManager" ) as GameObject;
		GameObject goInstObject = Instantiate( goResourceTutorialManager ) as GameObject;
		TutorialManager tutorialManager = goInstObject.GetComponent< TutorialManager >();

		return tutorialManager;
	}
	
	/// <summary>
	/// Example: a stored 5 becomes "101", is padded to 32 chars and is reversed so that index 0 is
	/// the lowest bit; _HOME and _PLAYER then read as seen.
	/// </summary>
	private static void loadTutoFlag()
	{
		int iCurrentTutoFlag = IniManager.Instance.GetInt( "tutoflag", 0 );
		string strCurrentTutoFlag = Convert.ToString( iCurrentTutoFlag, 2 );
		string strInitTutoFlag = strCurrentTutoFlag.PadLeft( TutorialManager.FLAG_MAX, '0' );
		m_cTutoInitFlag = strInitTutoFlag.ToCharArray();
		Array.Reverse( m_cTutoInitFlag );
	}

	/// <summary>
	/// Reverses the array in place, leaving it in stored order, which is why showInitialTutorial
	/// reloads it before every read.
	/// </summary>
	private static void saveTutoFlag()
	{
		Array.Reverse( m_cTutoInitFlag );
		string strCurrentTutoFlag = new string( m_cTutoInitFlag );
		int iCurrentTutoFlag = Convert.ToInt32( strCurrentTutoFlag, 2 );
		IniManager.Instance.SetData( "tutoflag", iCurrentTutoFlag.ToString() );
		IniManager.Instance.Save();
	}

    #endregion
    #region 변형 가능한 함수
    /// <summary>
    /// Called by name through Invoke and reads the static type when it fires. If showTutorial runs
    /// twice within the delay, both invocations show the later type's panel.
    /// </summary>
    void invokeShowTutorialType()
    {
        if (null != m_goBackPanel)
        {
            m_goBackPanel.SetActive(true);
        }
        _arrgoTutorial[(int)m_eTutorialType].SetActive(true);
        _goClose.SetActive(true);
    }
    public static void showInitialTutorial(TutorialType eTutorialType, GameObject goBackPanel = null, float fInvokeTime = 0.3f)
    {
		loadTutoFlag();
        int iTutorialType = (int)eTutorialType;
		char cTutoType = m_cTutoInitFlag[ iTutorialType ];
		// The flag is saved before the delayed panel appears, so the tutorial counts as seen even
		// if it is never displayed.
		if( cTutoType == TYPE_EMPTY )
        {
            m_cTutoInitFlag[ iTutorialType ] = TYPE_INITIAL;
            showTutorial( eTutorialType, goBackPanel, fInvokeTime );
			saveTutoFlag();
        }
    }

    public static void showTutorial(TutorialType eTutorialType, GameObject goBackPanel = null, float fInvokeTime = 0.3f)
    {
        // Returns early only when both the requested and the current type are _INIT.
        if( eTutorialType == TutorialType._INIT && m_eTutorialType == eTutorialType )
        {
            return;
        }
        m_eTutorialType = eTutorialType;
        m_Ins = getIns();                
        m_Ins.m_goBackPanel = goBackPanel;
        m_Ins.Invoke("invokeShowTutorialType", fInvokeTime );
    }

    public static void closeTutorial()
    {
        if (null == m_Ins)
        {
            return;
        }
        if (null != m_Ins.m_goBackPanel)
        {
            m_Ins.m_goBackPanel.SetActive(false);
            m_Ins.m_goBackPanel = null;
        }
        DestroyObject(m_Ins.gameObject);
        m_Ins = null;
    }

    public void eventClickClose()
    {
        closeTutorial();
    }
	#endregion
}
