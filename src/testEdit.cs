/*
 * Builds one emblem texture from up to four image layers and puts it on this object's material.
 * setEmblemData adds an image component per layer with a nonzero id; Update polls until every
 * layer image reports complete, then adds each texture to the shared EditEmblemImage once and
 * applies the result.
 */
using UnityEngine;
using System.Collections.Generic;

public class testEdit : MonoBehaviour {

	private bool m_bUpdate = true;
	
	public void setEmblemData( FCMGameCommon.S_TeamEmblem sData, int iW, int iH )
	{
		m_lEmblem.Clear();
		
		// A zero image id means the layer is absent and is skipped.
		if( sData.l1_imgId != 0 ) {
			Emblem cData = new Emblem();		
			UIFcmEmblemImg uiImg = gameObject.AddComponent<UIFcmEmblemImg>();
			uiImg.SetImg( sData.l1_imgId, iW, iH );
			
			cData.set( uiImg, sData.l1_rotate, sData.l1_reverse, sData.l1_x, sData.l1_y );
			m_lEmblem.Add(cData);
			
		}
		
		if( sData.l2_imgId != 0 ) {
			Emblem cData = new Emblem();		
			UIFcmEmblemImg uiImg = gameObject.AddComponent<UIFcmEmblemImg>();
			uiImg.SetImg( sData.l2_imgId, iW, iH );
			
			cData.set( uiImg, sData.l2_rotate, sData.l2_reverse, sData.l2_x, sData.l2_y );
			m_lEmblem.Add(cData);
		}
		
		if( sData.l3_imgId != 0 ) {
			Emblem cData = new Emblem();		
			UIFcmEmblemImg uiImg = gameObject.AddComponent<UIFcmEmblemImg>();
			uiImg.SetImg( sData.l3_imgId, iW, iH );
			
			cData.set( uiImg, sData.l3_rotate, sData.l3_reverse, sData.l3_x, sData.l3_y );
			m_lEmblem.Add(cData);
		}
		
		if( sData.l4_imgId != 0 ) {
			Emblem cData = new Emblem();		
			UIFcmEmblemImg uiImg = gameObject.AddComponent<UIFcmEmblemImg>();
			uiImg.SetImg( sData.l4_imgId, iW, iH );
			
			cData.set( uiImg, sData.l4_rotate, sData.l4_reverse, sData.l4_x, sData.l4_y );
			m_lEmblem.Add(cData);
		}
	}
	
	void OnEnable() {
		if( m_EEI == null ) {
			m_EEI = new EditEmblemImage();
			// The compositor is made once, on first enable, and kept across later enables.
			m_EEI.Init( Color.clear, 256, 256, 100, 100 );
		}
	}
	
	void Start () {
	}
	
	void Update () {
		
		if( m_bUpdate == false ) return;
			
		bool bOk = true;
		foreach( Emblem cData in m_lEmblem ) {
			if( cData.uiImg.m_bComplete == false )
				bOk = false;
		}
		
		if( bOk == true ) {
			
			foreach( Emblem cData in m_lEmblem ) {
				// Stored rotation is scaled by 180/2048, truncated and negated: 1024 gives -90,
				// and 100 gives 8.789, truncated to 8, then -8.
				m_EEI.addTex( cData.uiImg.texImg, (int)(cData.rotate * 180f / 2048f) * -1, cData.reverse, cData.ix, cData.iy );
			}
			
			setEmblem();
			
			// Cleared after one composite, so later Update calls return at once.
			m_bUpdate = false;
		}
	}
	
	public class Emblem {
		public UIFcmEmblemImg	uiImg;
		
		public int rotate;
		public int reverse;
		public int ix;
		public int iy;
		
		public void set( UIFcmEmblemImg Img, int rot, int rev, int x, int y ) {
			uiImg = Img;
			rotate = rot;
			reverse = rev;
			ix = x;
			iy = y;
		}
	}
	
	EditEmblemImage		m_EEI;
	List<Emblem>		m_lEmblem = new List<Emblem>();
	
	public void setEmblem() {
		
		Texture2D	tex = m_EEI.getApplyTex();
		
		renderer.material.mainTexture = tex;
	}
}
