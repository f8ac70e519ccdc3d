/*
 * Keeps the federation buff list and member list in a lazily created singleton, and totals buff
 * values from the federation buff table by buff type. Both totals return 0 unless getCheckBuff
 * passes. For it to pass, the team needs a nonzero federation id, must not be waiting, and must
 * have at least BUFF_MEMBER_COUNT_MIN members listed. Callers fill both public lists; nothing
 * shown here loads them.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonUIFederation;

public class FederationMGR
{
	public List<S_FederationBuffInfo> ltFederationBuffInfo = new List<S_FederationBuffInfo>();
	public List<S_FederationMemberInfo> ltFederationMember = new List<S_FederationMemberInfo>();

	private FederationMGR()
	{
	}

	public static FederationMGR I
	{
		get
		{
			// The first access builds the instance and runs Init once; every later access returns
			// that same object.
			if( instance == null )
			{
				instance = new FederationMGR();
                instance.Init();
            }

			return instance;
		}
	}

	public void Init()
	{
	}

	public float getTrainingBuffTimeValue()
	{
		if( !getCheckBuff() )
		{
			return 0f;
		}

		float fResult = 0f;
		foreach( var bi in ltFederationBuffInfo )
		{
			CommonTableData.FederationBuffData bd = CommonTableData.I.getFederationBuffData( bi.idBuff );
			// Only type 2 entries count toward this total. For example, two type 2 buffs worth 0.1
			// and 0.05 plus one type 5 buff give 0.15.
			if( bd.nBuffType != 2 )
			{
				continue;
			}

			fResult += CommonTableData.I.getFederationBuffData( bi.idBuff ).fBuffValue;
		}
		return fResult;
	}

	public float getTrainingBuffEffectValue()
	{
		if( !getCheckBuff() )
		{
			return 0f;
		}

		float fResult = 0f;
		foreach( var bi in ltFederationBuffInfo )
		{
			CommonTableData.FederationBuffData bd = CommonTableData.I.getFederationBuffData( bi.idBuff );
			// Same summing as getTrainingBuffTimeValue, but only type 5 entries count.
			if( bd.nBuffType != 5 )
			{
				continue;
			}

			fResult += CommonTableData.I.getFederationBuffData( bi.idBuff ).fBuffValue;
		}
		return fResult;
	}

	bool getCheckBuff()
	{
		if( GameInfo.Instance.stTeamInfo.iFederationId == 0 )
		{
			return false;
		}

		if( System.Convert.ToBoolean( GameInfo.Instance.stTeamInfo.byIsWaiting ) )
		{
			return false;
		}

		if( ltFederationMember.Count < BUFF_MEMBER_COUNT_MIN )
		{
			return false;
		}

		return true;
	}
	public const int BUFF_MEMBER_COUNT_MIN = 10;
	static FederationMGR instance;
}
