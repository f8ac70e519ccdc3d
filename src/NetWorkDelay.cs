/*
 * Runs a 20-second network watchdog driven by per-frame updates. startNetWorkDelay arms it from
 * the waiting state, and updateNetWorkDelay adds up elapsed time until the limit is passed. The
 * following update disconnects all sockets and shows an alert whose callback quits the app, and
 * cancelNetWorkDelay disarms it.
 */
using UnityEngine;

public static class NetErrorMsgPack
{
    public static string strTitle 	= "Note";
    public static string strClose = "Close";
    public static string strMsg 	= "Could not connect to the server.\n Network connection failed.";
}



public class NetWorkDelay
{
    // -------------------------------- Status

    private enum DelayState
    {
        _WAIT = 0,
        _CONNECT,
        _QUIT,
        _DONE,
    }

    // -------------------------------- Constant

    private readonly float DELAY_TIME = 20.0f;

    // -------------------------------- Member

    DelayState m_eDelayState;
    /// <summary>
    /// Seconds added up while armed; only cancelNetWorkDelay sets it back to zero.
    /// </summary>
    float m_fAddDelay;

    // -------------------------------- Function

    public NetWorkDelay()
    {

    }

    public void startNetWorkDelay()
    {
        // Calls while armed, timed out or done are ignored, and the timer is not reset here.
        if ( m_eDelayState > DelayState._WAIT )
            return;

        m_eDelayState = DelayState._CONNECT;
    }

    public void updateNetWorkDelay( float fDeltaTime )
    {
        switch ( m_eDelayState )
        {
            case DelayState._WAIT :
                {
                    break;
                }
            case DelayState._CONNECT :
                {
                    m_fAddDelay += fDeltaTime;

                    // The comparison is strictly greater than 20, and the quit steps run on the
                    // next update, not this one.
                    if ( m_fAddDelay > DELAY_TIME )
                        m_eDelayState = DelayState._QUIT;

                    break;
                }
            case DelayState._QUIT :
                {
                    ClientSocketManager.DisconnectAll();
                    string strMsg = CommonTextData.I.getGameText( 65481 );

                    PopupManager.ReqLoadingForce(false);

                    PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), strMsg, BaseScene.appQuit );

                    // Done stays in place until cancel, so the alert appears only once.
                    m_eDelayState = NetWorkDelay.DelayState._DONE;
                    break;
                }
            case DelayState._DONE :
                {
                    break;
                }
        }
    }

    public void cancelNetWorkDelay()
    {
        m_fAddDelay = 0f;
        m_eDelayState = NetWorkDelay.DelayState._WAIT;
    }
}
