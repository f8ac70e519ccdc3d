/*
 * Shows a server as a list row, reusing the city item's labels. The user count is mapped to a load
 * level from 0 to 5, which picks the state name and sprite. A click sends the stored message name
 * to the stored GameObject through SendMessage.
 */
using UnityEngine;

public class UIFcmServerItem : UIFcmCityItem 
{
	private GameObject	m_goSendMsg;

	private string		m_strMsg = string.Empty;

	public void setServerItem(GameObject goSendMsg, string strMsg, string strName, int nUserCount, int nUserCountMax)
	{
		m_goSendMsg = goSendMsg;

		m_strMsg = strMsg;

		int nServerState = getServerState(nUserCount, nUserCountMax);

		_lbCityName.text = strName;

		_lbCityState.text = getNameServerState(nServerState);

		_spriteCityState.spriteName = getSpriteServerState(nServerState);
	}

	protected int getServerState(int nUserCount, int nUserCountMax)
	{
		if(nUserCount < 0) {
			return 0;
		}

		int nReturnValue = 1;

		// A maximum below 100 would make nCount zero, so it is kept at least 1.
		int nCount = Mathf.Max(1, nUserCountMax / 100);

		// Levels are based on users per hundredth of the maximum. With a maximum of 5000, nCount
		// is 50, so 1200 users gives 24 and level 3, while 5000 users gives 100 and level 5.
		if (nUserCount / nCount <= 0) {

			nReturnValue = 1;
		}
		else if(nUserCount / nCount <= 20) {

			nReturnValue = 2;
		}
		else if(nUserCount / nCount <= 80) {
			
			nReturnValue = 3;
		}
		else if(nUserCount / nCount <= 99) {

			nReturnValue = 4;
		}
		else {

			nReturnValue = 5;
		}

		return nReturnValue;
	}

	override protected void OnClick()
	{
		if(m_goSendMsg != null) {
			m_goSendMsg.SendMessage(m_strMsg);
		}
	}
}
