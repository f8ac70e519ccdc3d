using ProtocolCommon;
using UnityEngine;

namespace ProtocolCommon
{
    /// <summary>
    /// These values are the codes sent to and read from the server, so both sides must keep the
    /// same table; renumbering or reusing a value mismatches messages.
    /// </summary>
    public enum eTraining
    {
        REQUEST2_TrainingCenter_TrainingMatchDone_Load = 5900,   //   완료한대회목록조회요구 (from client to server)
        REQUEST2_TrainingCenter_TrainingMatch_Start = 5901,      //   대회시작요구 (from client to server)
        REQUEST2_TrainingCenter_TrainingMatch_Finished = 5902,   //   대회마침알림 (from client to server)
        REQUEST2_TrainingCenter_TrainingScheduleLoad = 5903,     //   대회일정조회요구 (from client to server)
        REQUEST2_TrainingCenter_TrainingUpdate = 5904,           //   대회갱신
        REQUEST2_TrainingCenter_TrainingStart = 5905,            //   대회시작
        REQUEST2_TrainingCenter_TrainingCancel = 5906,           //   대회중지
        REQUEST2_TrainingCenter_TrainingFinish = 5907,           //   대회끝
        REQUEST2_TrainingMatchTeam_Load = 5908,

        /// <summary>
        /// Each response is its request code plus 100, e.g. 5903 answers as 6003, so add new codes
        /// as a pair.
        /// </summary>
        RESPONSE2_TrainingCenter_TrainingMatchDone_Load = 6000,     //   완료한대회목록조회
        RESPONSE2_TrainingCenter_TrainingMatch_Start = 6001,        //   대회시작
        RESPONSE2_TrainingCenter_TrainingMatch_Finished = 6002,     //   대회마침
        RESPONSE2_TrainingCenter_TrainingScheduleLoad = 6003,       //   대회일정조회
        RESPONSE2_TrainingCenter_TrainingUpdate = 6004,             //   대회갱신
        RESPONSE2_TrainingCenter_TrainingStart = 6005,              //   대회시작
        RESPONSE2_TrainingCenter_TrainingCancel = 6006,             //   대회중지
        RESPONSE2_TrainingCenter_TrainingFinish = 6007,             //   대회끝
        RESPONSE2_TrainingMatchTeam_Load = 6008,
    }
}
