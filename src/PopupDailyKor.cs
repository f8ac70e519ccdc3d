using UnityEngine;

/// <summary>
/// Daily login reward board with seven day slots and a premium slot at index 7.
/// </summary>
public class PopupDailyKor : MonoBehaviour {
	public DailyRewardGroup[]	_arrDailyRewardGroup;


	private enum DailyIndex 
	{ 
		INIT = 0, 
		/// <summary>
		/// _1 equals INIT, so index 0 is day 1 and _PREMIUM is 7.
		/// </summary>
		_1 = DailyIndex.INIT, _2, _3, _4, _5, _6, _7, _PREMIUM,
	}
	/**
	 * @brief DailyReward Group Class */
	[System.Serializable]
	public class DailyRewardGroup
	{
		public UIPanel			_plEffToday;
		public UISprite			_spriteCheck;
		public UITexture		_texItem;
		public UISprite			_spriteNone;	//Only PREMIUM

		[HideInInspector] public WebImageLoad	_webImageLoad;	//Web로딩 이미지 참조변수

		/**
		 * @brief Daily에서 얻을 수 있는 아이템 개별 loading
		 * @param nResItemID Item Resource ID
		 * */
		public void loadItem( int nResItemID )
		{
			_webImageLoad = new WebImageLoad();
            this._texItem.mainTexture = this._webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, nResItemID);
		}

		/**
		 * @brief PREMIUM 상태 사용 여부에 따른 이미지 활성화
		 * @param nResItemID Item Resourd ID
		 * */
		public void setNoneItem( int nResItemID )
		{
			loadItem( nResItemID );
			if( this._spriteNone != null ) 	this._spriteNone.enabled = true;
		}

		/**
		 * @brief ItemImg 갱신
		 * */
		public void updateImg()
		{
			// Requires loadItem to have run first, because _webImageLoad is created there.
			this._webImageLoad.wwwUpdate( new WebImageLoad.delegateWWWLoadImage(this.setWWWUpdateItemImage) );
		}
		
		/**
		 * @brief Web Image Renderer Setter
		 * @param texWebImage Web Imag Texture */
		void setWWWUpdateItemImage(Texture texWebImage)
        {
			this._texItem.mainTexture = texWebImage;
		}
	}

	/**
	 * @brief 매프레임 online URL의 texture이미지 확인*/
	void Update () {
		foreach( DailyRewardGroup _dailyRewardGroup in this._arrDailyRewardGroup )
			_dailyRewardGroup.updateImg();
	}
	
	/**
	 * @brief Set DailyReward Infomation */
	public void setDailyReward( CommonUIMain.S_DailyTeamReward_List sData, bool bPcRoom )
	{
		// Starts at -1 so that after counting N claimable days it points at day N's slot,
		// zero-based.
		int nCheckCount = -1;

		for( int i = 0; i < sData.arrDailyRewardInfo.Length ; ++i )
		{
			DailyIndex _index = (DailyIndex)i;
			CommonUIMain.S_DailyTeamReward_List.S_RewardInfo _sInfo = sData.arrDailyRewardInfo[ i ];
			DailyRewardGroup _group = this._arrDailyRewardGroup[ i ];
			// A null lookup result here would throw.
			int nResItemID = CommonTableData.I.getGameItemData( _sInfo.item ).nResImgID;

			_group._plEffToday.enabled = false;

			if( _sInfo.status != CommonUIMain.S_DailyTeamReward_List.S_RewardInfo.RewardStatus.DONT_RECEIVE_REWARD )
			{
				_group.loadItem( nResItemID );
				_group._spriteCheck.enabled = true;

				// The premium slot is never counted toward today's highlight.
				if( _index != DailyIndex._PREMIUM )
					nCheckCount++;
			}
			else
			{
				if( _index == DailyIndex._PREMIUM )
				{
					_group.setNoneItem( nResItemID );
				}
				else
				{
					_group.loadItem( nResItemID );
				}

				_group._spriteCheck.enabled = false;
			}
		}

		// If no day is claimable the index stays -1 and this throws.
		this._arrDailyRewardGroup[ nCheckCount ]._plEffToday.enabled = true;
		if( bPcRoom ) this._arrDailyRewardGroup[ 7 ]._plEffToday.enabled = true;

		CommonTableData.I.closeGameItemData();
	}
}
