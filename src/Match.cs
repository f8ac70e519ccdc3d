/*
 * Wraps the native FCMMatchEngineV2C formation decoder, which fills pFmt from the given bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class Match : MonoBehaviour {
	
	[DllImport ("FCMMatchEngineV2C")]
	private static extern	int		FmtDecodeFormation(ref vsmMatchFormation.FmtFormation pFmt,byte[] text, int bfileDecode);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static bool	FmtDecodeFormationDll( ref vsmMatchFormation.FmtFormation	pFmt  , byte[] text  )
		{
			// The last argument is always 0 here. A native result of 0 becomes false, and any
			// other value becomes true.
			int rlt = FmtDecodeFormation( ref pFmt, text, 0);
			if(rlt == 0)
				return false;
			
			return true;
		}
}
