/*
 * Builds login-server requests on the send stream of one ClientSocket and passes them to that
 * socket. Each Request method appends a packet-type byte, then an Int16 login subcode, then its
 * own fields in a fixed order, and finishes through Send. Send shows a loading popup, sends the
 * bytes and calls ReUse on the stream. SetCSHandler must be called before any request, because
 * every method reads _socket.
 */
using System;
using System.Text;
using UnityEngine;


public class LoginNet
{
	/// <summary>
	/// Stays null until SetCSHandler runs, so any Request before that throws
	/// NullReferenceException.
	/// </summary>
	public ClientSocket _socket;

	public LoginNet()
	{

	}

	public void SetCSHandler(ClientSocket cs)
	{
		_socket = cs;
	}

	public void RequestLogin(string strId, string strPwd, bool bDupUserDropConfirmed, byte[] abyBirthDate, int iVersion)
	{
		// The server reads fields in the order they are appended, so the type byte, the Int16
		// subcode and the field order here must not be rearranged.
		_socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
		_socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_CHARACTER_LOGIN);
		_socket.sendBitStream.AddFCMString(strId);
		_socket.sendBitStream.AddFCMString(strPwd);
		_socket.sendBitStream.Add(bDupUserDropConfirmed);
		// The birth date goes in as a raw byte array, not through AddFCMString like the id and
		// password.
		_socket.sendBitStream.Add(abyBirthDate);
		_socket.sendBitStream.Add(iVersion);
		Send(_socket.sendBitStream.GetBytes());
	}

	public void RequestHBOLogin(string strId, string strToken, bool bDupUserDropConfirmed, int iVersion)
	{
		_socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
		_socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_HBO_LOGIN);
		_socket.sendBitStream.AddFCMString(strId);
		_socket.sendBitStream.AddFCMString(strToken);
		_socket.sendBitStream.Add(bDupUserDropConfirmed);         //중복접속시 접속종료 컨펌
        _socket.sendBitStream.Add(iVersion);
        Send(_socket.sendBitStream.GetBytes());
	}

	public void RequestWorldListRefresh(string strUserId)
	{
		_socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
		_socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_CHARACTER_WORLD_REFRESH);
		_socket.sendBitStream.AddFCMString(strUserId);
		Send(_socket.sendBitStream.GetBytes());
	}

	//월드서버 이동 요청
	public void RequestWorldEnter(string strUserId, uint uiCurWorldId, uint uiNewWorldId)
	{
		_socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
		_socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_CHARACTER_WORLD_ENTER);
		_socket.sendBitStream.AddFCMString(strUserId);
		_socket.sendBitStream.Add(uiCurWorldId);
		_socket.sendBitStream.Add(uiNewWorldId);
		Send(_socket.sendBitStream.GetBytes());

        Debug.Log("RequestWorldEnter");
	}


	public void RequestSecondPWAuth(string strUserId, int iCheck, int iMode, int iCurRetryCount, string strpPW, string strNewPW)
	{
		_socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
		_socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_SECONDPW_AUTH);
		// Only this request writes the user id with AddFCMStringFor949; the other requests use
		// AddFCMString.
		_socket.sendBitStream.AddFCMStringFor949(strUserId);
		_socket.sendBitStream.Add(iCheck);
		_socket.sendBitStream.Add(iMode);
		_socket.sendBitStream.Add(iCurRetryCount);

		//2차 비번체크
		string strpW = T3MD5.Md5Sum(strpPW);
		_socket.sendBitStream.AddFCMString(strpW);
        // When strNewPW is empty, an int 0 takes the place of the second hashed string, so the
        // packet keeps its field count. A null strNewPW throws on Length.
        if (0 < strNewPW.Length)
        {
            strpW = T3MD5.Md5Sum(strNewPW);
            _socket.sendBitStream.AddFCMString(strpW);
        }
        else
            _socket.sendBitStream.Add((int)0);

        Send(_socket.sendBitStream.GetBytes());
	}

    public void RequestKeepAlive()
    {
        _socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
        _socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_CHARACTER_KEEP_ALIVE);
        Send(_socket.sendBitStream.GetBytes());
    }

    public void RequestAbnormalTeamWorldChange(int iWorldId, int iNationId, int iCityId, int iTeamNameLength, string strTeamName)
    {
        _socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
        _socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_TEAM_WORLD_CHANGE_ABNORMAL);
        _socket.sendBitStream.Add(iWorldId);
        _socket.sendBitStream.Add(iNationId);
        _socket.sendBitStream.Add(iCityId);
        // The length is supplied by the caller as a separate field and is not computed from
        // strTeamName here.
        _socket.sendBitStream.Add(iTeamNameLength);
        _socket.sendBitStream.AddFCMString(strTeamName);
        Send(_socket.sendBitStream.GetBytes());
    }

    public void RequestWorldTeamNameCheck(int iWorldId, int iTeamNameLength, string strTeamName)
    {
        _socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
        _socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_CREATETEAM_CHECK_TEAMNAME);
        _socket.sendBitStream.Add(iWorldId);
        _socket.sendBitStream.Add(iTeamNameLength);
        _socket.sendBitStream.AddFCMString(strTeamName);
        Send(_socket.sendBitStream.GetBytes());
    }

    public void RequestWorldNationCityList(int iWorldId)
    {
        _socket.sendBitStream.Add((byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
        _socket.sendBitStream.Add((Int16)FCM_NetWork.FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_REGIONCITY_LIST);
        _socket.sendBitStream.Add(iWorldId);
        Send(_socket.sendBitStream.GetBytes());
    }

    public void Send(byte[] data)
	{
		// A stream with a PacketSize of 0 or less returns at once: nothing is sent, no loading
		// popup is shown and ReUse is not called.
		if (0 >= _socket.sendBitStream.PacketSize)
			return;

        // 로딩처리
        PopupManager.ReqLoading(true);

		// ReUse runs after every send, because every Request method appends to the same
		// sendBitStream. One request has to be sent before the next one is built, or the two would
		// share one buffer.
		_socket.Send(data);
		_socket.sendBitStream.ReUse();
	}

	/// <summary>
	/// Sends whatever has already been appended to the stream, for callers that fill sendBitStream
	/// themselves.
	/// </summary>
	public void SendData()
	{
		Send(_socket.sendBitStream.GetBytes());
	}
}
