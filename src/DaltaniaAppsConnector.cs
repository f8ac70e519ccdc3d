/*
 * Drives Daltania sign-in and hands the resulting user name to the game. Start creates the plugin
 * and registers the event handlers. Auth either completes directly, leading to a getuser request,
 * or fails into the login dialog. A completed dialog on /login yields the unique id, which is
 * posted to check privacy consent, and Update polls that response: "Y" requests the user, while
 * "N" shows a consent popup and logs out. didRequestComplete then passes result.urlname to
 * TelneDor as LoginD.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;


public class DaltaniaAppsConnector : MonoBehaviour {

	
	// 마스터키 등록이 되면 변경되면 변경되어야 함
	public string 	APP_KEY 	= "YOUR_DALTANIA_APP_KEY";

	public DaltaniaAppsPlugin daltaniaApps;
	
	public bool DEBUG		 		= false;
	
	public string sDaltaniaID			= string.Empty;
	public string sUnqID			= string.Empty;
	public WWW wwwXML 				= null;
	public bool bPrivagree 			= false;
	void Start () 
	{
		// Auth and LogOut depend on this object, so they work only after Start has run.
		daltaniaApps = new DaltaniaAppsPlugin();
		
		
		daltaniaApps.init(APP_KEY, DEBUG);
		daltaniaApps.onConfigurationChanged();	
		daltaniaApps.addEventListener("didRequestComplete", new DaltaniaAppsEvent.Handler(didRequestComplete));
        daltaniaApps.addEventListener("didRequestFail", new DaltaniaAppsEvent.Handler(didRequestFail));
		daltaniaApps.addEventListener("didDialogComplete", new DaltaniaAppsEvent.Handler(didDialogComplete));
        daltaniaApps.addEventListener("didDialogFail", new DaltaniaAppsEvent.Handler(didDialogFail));
				
		daltaniaApps.addEventListener("didLogoutComplete", new DaltaniaAppsEvent.Handler(didLogoutComplete));
        daltaniaApps.addEventListener("didLogoutFail", new DaltaniaAppsEvent.Handler(didLogoutFail));
		
        daltaniaApps.addEventListener("didAuthorizedFail", new DaltaniaAppsEvent.Handler(didAuthorizedFail));
        daltaniaApps.addEventListener("didAuthorizedComplete", new DaltaniaAppsEvent.Handler(didAuthorizedComplete));
		
		
    }
	
	
	public void Auth()
	{
		
        daltaniaApps.authorized();
	}
	
	public void LogOut()
	{
		daltaniaApps.logout();
	}


    #region display result
    private void didRequestComplete(object e) 
	{
	   	JSONObject jsonMap = new JSONObject(e.ToString());
		Debug.Log(("didRequestComplete : "+jsonMap));

        sDaltaniaID		= jsonMap.GetField("result").GetField("urlname").str;
		Debug.Log("DALTANIA 4" +sDaltaniaID);
		
		if(jsonMap != null)
		{
			TelneDor.Instance.GetInterface().CallFunction<int, string>("LoginD", sDaltaniaID);
		}
          
    }
	
	private void didRequestFail(object e) {
    }
	
	private void isPrivagree() //개인 정보 동의 여부 체크
	{
		Debug.Log("DALTANIA 2");
		WWWForm wForm = new WWWForm();
		
		wForm.AddField("gameid", "fcm");
		wForm.AddField("userid", sUnqID);
		
		wwwXML = new WWW("https://game.daltania.net/priv/isprivagree.daltania", wForm);
		// Set while the request is outstanding, so further /login dialog results do not post
		// another check. WWWprivagree clears it once the reply is parsed.
		bPrivagree = true;
	}
	/////////////////////////////////
    private void didDialogComplete(object e) {
	   
	   
		Uri url =  new Uri(e.ToString());
		Debug.Log("uri : " +url);
		// Only the path is compared here, and the query string is left for getUniqueIdInURIQuery
		// to read.
		if(url.LocalPath == "/login")
		{
			sUnqID		= getUniqueIdInURIQuery(url.Query);

			if(!bPrivagree)
			{
				isPrivagree();
			}
		}
		else if(url.LocalPath == "/error")
		{
            Debug.Log("ASDASD");
		}
		else 
			Debug.Log("LOGs" +url);
		
    }
	
	void Update()
	{
		// 개인 정보 동의 여부 체크 (여러번 되는 현상 때문에 넣음)
		if(wwwXML != null)
			WWWprivagree();
		 
	}
	
	void WWWprivagree()
	{
		// Polled every frame from Update until the download finishes. Clearing wwwXML afterwards
		// means the reply is handled exactly once.
		if(wwwXML.isDone){
			
			string www 			= wwwXML.text;
			string currEle 		= string.Empty;
			string sExists 		= string.Empty;
			
			Debug.Log("WWW : " + wwwXML.text);
			
			XmlTextReader XTReader = new XmlTextReader(new StringReader(www));
			XTReader.XmlResolver = null;
            // The reader tracks the most recent element name, so a text node is acted on only when
            // it sits inside is_exist. Values other than "Y" or "N" do nothing.
            while (XTReader.Read()) {
                switch (XTReader.NodeType) {
                    case XmlNodeType.Element:
                        currEle = XTReader.Name;
                        break;
                    case XmlNodeType.Text:
				        if (currEle.CompareTo("is_exist") == 0) {
                            sExists = XTReader.Value;
							
							Debug.Log("sExists : "+ sExists);
					
							if(sExists == "N")
							{
								// The popup's callback ShowAggree opens the consent page, and
								// LogOut runs at once rather than waiting for the popup.
								PopupManager.popupAlert("개인 정보 제공 동의", "개인 정보 제공 동의가 필요합니다.\n", new EventProcess.EventProcessFunction(ShowAggree));
								LogOut();
							}
							else if(sExists == "Y")
							{
								Debug.Log("DALTANIA 3");
								daltaniaApps.request("/mobile/getuser.daltania");
							}
				        }
                        break;
                }
            }
			
			bPrivagree	= false;
			XTReader 	= null;
			wwwXML 		= null;
		}
	}
	
	void ShowAggree()
	{
		Application.OpenURL("https://game.daltania.net/priv/privagree.daltania?gameid=fcm" + "&url=" + "http://fcm.game.daltania.net");
	}
	
	#region UrQureyParser
	 private string getUniqueIdInURIQuery(string sQue)
   {
       // Drops the first nine characters of the query and returns the rest, so a 12-character
       // query yields its last 3. The query needs at least nine characters, or the array size is
       // negative and the allocation throws.
       char[] cDest     = new char[sQue.Length - 9];
       int i2           = 0;
       
       for(int i = 9; i < sQue.Length; i++)
       {
       	cDest[i2++] = sQue.ToCharArray()[i];
       }

       string strPath   = new string(cDest);
       
       return   strPath;
   }
	#endregion
	
	
    private void didDialogFail(object e) {
        JSONObject jsonMap = new JSONObject(e.ToString());
		Debug.Log(("didDialogFail : "+jsonMap));
        if (jsonMap.GetField("status").n == 10002) {
			//LOGIN IP
        }
    }
    private void didAuthorizedFail(object e) {
        JSONObject jsonMap = new JSONObject(e.ToString());
		Debug.Log("didAuthorizedFail: "+jsonMap);
		
        // Only a status outside 20001, 20002 and 10002, including a missing status field, falls
        // through to opening the login dialog.
        if (jsonMap.HasField("status") && jsonMap.GetField("status").n == 20001) {
            //LOGIN ERROR
        } else if (jsonMap.HasField("status") && jsonMap.GetField("status").n == 20002) {
           //LOGIN CANCEL
        } else if (jsonMap.HasField("status") && jsonMap.GetField("status").n == 10002) {
            //LOGIN NEED
        } else {
            Debug.Log("DALTANIA 1");
			
			daltaniaApps.dialog("/mobile/login.daltania");
        }
		
    }
    private void didAuthorizedComplete(object e) {
        JSONObject jsonMap = new JSONObject(e.ToString());
		Debug.Log(("didAuthorizedComplete : "+jsonMap));
        AMisc.Progress(false);
       
        // With status 200, the user is requested directly, skipping the dialog and the consent
        // check.
        if (jsonMap.HasField("status") && jsonMap.GetField("status").n == 200) {
            daltaniaApps.request("/mobile/getuser.daltania");
           
            if (jsonMap.HasField("result") && jsonMap.GetField("result").HasField("requestBoxCount") && jsonMap.GetField("result").GetField("requestBoxCount").n > 0) {
            }
        }
    }

    private void didRequestAppStoreProductComplete(object e) {
    }

    private void didAppStorePaymentComplete(object e) {
    }

    private void didAppStorePaymentFail(object e) {
    }

    private void didLogoutComplete(object e) {
    }

    private void didLogoutFail(object e) {
    }

    private void didAppStorePaymentUpdateStatusFail(object e) {
    }
    #endregion
	
}
