using UnityEngine;

/// <summary>
/// Protocol ID를 관리하는 Class
/// </summary>
public class ProtocolLogin : BaseProtocol
{
	// Request
	public const short REQUEST_LOGIN				= 2300;		// 로그인.
	/// <summary>
	/// Second login variant. It has no response id of its own in this class.
	/// </summary>
	public const short REQUEST_HBO_LOGIN			= 2301;		// 로그인.
	/// <summary>
	/// Login requests use 23xx and responses 24xx. The response is usually the request minus 1,
	/// plus 100: 2302 pairs with 2401, and 2300 pairs with 2400.
	/// </summary>
	public const short REQUEST_WORLD_ENTER			= 2302;		// 월드 진입.
	public const short REQUEST_WORLDLIST_REFRESH	= 2303;		// 월드 리스트 새로고침.
	public const short REQUEST_GM_LOGIN				= 2304;		// GMTool 로그인.
	public const short REQUEST_GM_ID_LIST			= 2305;		// GM 관리자ID 리스트 요청.
	public const short REQUEST_GM_ID_SAVE			= 2306;		// GM 관리자ID 저장
	public const short REQUEST_GM_ID_DELETE			= 2307;		// GM 관리자ID 삭제.
	/// <summary>
	/// Keeps the login connection alive. Response 2408.
	/// </summary>
	public const short REQUEST_GM_LOGIN_SERVER_KEEP_ALIVE = 2308; 	// 로그인서버 Keep Alive
	public const short REQUEST_KEEP_ALIVE			= 2309;		// Keep Alive
	public const short REQUEST_SECOND_PWAUTH		= 2310;		// 2차 비밀번호 인증
	/// <summary>
	/// Moves a team to another world for a special reason. Response 2411.
	/// </summary>
	public const short REQUEST_ABNORMAL_TEAM_WORLD_CHANGE	= 2311;		// 특정 이유에 의한 팀 월드 변경
	public const short REQUEST_WORLD_TEAM_NAME_CHECK		= 2312;	 	// 월드 서버의 팀 이름 확인
	public const short REQUEST_WORLD_NATION_CITY_LIST		= 2313;	 	// 월드 서버의 국가/도시 리스트 확인

	// Response
	public const short RESPONSE_LOGIN				= 2400;		// 로그인.
	public const short RESPONSE_WORLD_ENTER			= 2401;		// 월드 진입.
	public const short RESPONSE_WORLDLIST_REFRESH	= 2402;		// 월드 리스트 새로고침.
	public const short RESPONSE_GM_LOGIN			= 2403;		// GMTool 로그인.
	public const short RESPONSE_GM_ID_LIST			= 2404;		// GM 관리자 ID 리스트 요청 응답.
	public const short RESPONSE_GM_ID_SAVE			= 2405;		// GM 관리자ID 저장 결과
	public const short RESPONSE_GM_ID_DELETE		= 2406;		// GM 관리자ID 삭제 결과 
	/// <summary>
	/// Pushed when a duplicate login is detected on the login server. The connection drops.
	/// </summary>
	public const short RESPONSE_DropNotiByLoginServer = 2407;	// Login 서버에서의 중복 로그인으로 인해 갑자기 연결이 끊김.
	public const short RESPONSE_GM_LOGIN_SERVER_KEEP_ALIVE = 2408; 	// 로그인서버 Keep Alive 결과
	public const short RESPONSE_KEEP_ALIVE			= 2409;		// Keep Alive
	public const short RESPONSE_SECOND_PWAUTH		= 2410;		// 2차 비밀번호 인증.
	public const short RESPONSE_ABNORMAL_TEAM_WORLD_CHANGE	= 2411;		// 특정 이유에 의한 팀 월드 변경.
	public const short RESPONSE_WORLD_TEAM_NAME_CHECK		= 2412;	 	// 월드 서버의 팀 이름 확인 응답
	public const short RESPONSE_WORLD_NATION_CITY_LIST		= 2413;	 	// 월드 서버의 국가/도시 리스트 확인 응답
}
