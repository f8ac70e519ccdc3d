using UnityEngine;

public class PtotocolTraining
{
	/// <summary>
	/// Major camp training. Requests use 59xx and replies 60xx, so each reply is the request plus
	/// 100.
	/// </summary>
	public const short REQUEST2_TrainingCenter_TrainingMatchDone_Load		= 5900;		// 메이저 캠프 - 경기 진행여부 체크
	public const short REQUEST2_TrainingCenter_TrainingMatch_Start			= 5901;		// 메이저 캠프 - 경기 시작 요청
	public const short REQUEST2_TrainingCenter_TrainingMatch_Finished		= 5902;		// 메이저 캠프 - 경기 완료 요청
	public const short REQUEST2_TrainingCenter_TrainingScheduleLoad			= 5903;		// 메이저 캠프 - 정보 로드 요청
	public const short REQUEST2_TrainingCenter_TrainingUpdate				= 5904;		// 메이저 캠프 - 훈련 세부 요청
	public const short REQUEST2_TrainingCenter_TrainingStart				= 5905;		// 메이저 캠프 - 훈련 시작 요청
	public const short REQUEST2_TrainingCenter_TrainingCancel				= 5906;		// 메이저 캠프 - 훈련 취소 요청
	public const short REQUEST2_TrainingCenter_TrainingFinish				= 5907;		// 메이저 캠프 - 훈련 완료 요청
	/// <summary>
	/// Loads the opponent teams for a camp match. Reply 6008.
	/// </summary>
	public const short REQUEST2_TrainingMatchTeam_Load						= 5908;		// 메이저 캠프 - 경기 상대팀 불러오기

	public const short RESPONSE2_TrainingCenter_TrainingMatchDone_Load		= 6000;		// 메이저 캠프 - 경기 진행여부 체크
	public const short RESPONSE2_TrainingCenter_TrainingMatch_Start			= 6001;		// 메이저 캠프 - 경기 시작 요청
	public const short RESPONSE2_TrainingCenter_TrainingMatch_Finished		= 6002;		// 메이저 캠프 - 경기 완료 요청
	public const short RESPONSE2_TrainingCenter_TrainingScheduleLoad		= 6003;		// 메이저 캠프 - 정보 로드 요청
	public const short RESPONSE2_TrainingCenter_TrainingUpdate				= 6004;		// 메이저 캠프 - 훈련 세부 요청
	public const short RESPONSE2_TrainingCenter_TrainingStart				= 6005;		// 메이저 캠프 - 훈련 시작 요청
	public const short RESPONSE2_TrainingCenter_TrainingCancel				= 6006;		// 메이저 캠프 - 훈련 취소 요청
	public const short RESPONSE2_TrainingCenter_TrainingFinish				= 6007;		// 메이저 캠프 - 훈련 완료 요청
	public const short RESPONSE2_TrainingMatchTeam_Load						= 6008;		// 메이저 캠프 - 경기 상대팀 불러오기	
}
