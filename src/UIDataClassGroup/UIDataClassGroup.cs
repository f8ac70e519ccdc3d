/*
 * Plain data holders used by the UI components, with no behavior beyond construction.
 */
namespace UIDataClassGroup
{

using System;
using UnityEngine;

public class Point
{
	public int _nX;
	public int _nY;

    public Point(int X, int Y)
    {
        _nX = X;
        _nY = Y;
    }

    /// <summary>
    /// Builds a new Point on every read, so code that mutates the result, as UIRootScalingSubStyle
    /// does, never changes a shared zero.
    /// </summary>
    public static Point zero { get { return new Point(0, 0); } }
};


/// <summary>
/// [Serializable] lets Unity save and show TabLink inside fields of serialized components.
/// </summary>
[Serializable]
public class TabLink
{
    public GameObject _goTab;
    public GameObject _goPlusBtn;
};

public class ResEmblem
{
    public int _nResID;
    public int _nEmblemNameID;
}

public class CreateTeamUnion
{
    public int _nClubID;
    public ResEmblem _sResEmblem;
    public FCMGameCommon.S_TeamUniform _sTeamUniform;

    /// <summary>
    /// Leaves both nested objects unassigned.
    /// </summary>
    public CreateTeamUnion() { }
    /// <summary>
    /// Arguments run as emblem ids, club id, then home, away and goalkeeper uniform parts; only the
    /// goalkeeper set has a gloves id.
    /// </summary>
    public CreateTeamUnion( int nResEmblemId, int nEmblemNameId, int clubId,
                            int homeUpperId, int homeLowerId, int homeShoesId,
                            int awayUpperId, int awayLowerId, int awayShoesId,
                            int GKUpperId, int GKLowerId, int GKShoesId, int GKGlovesId )
    {
        _nClubID = clubId;
        _sResEmblem = new ResEmblem();
        _sResEmblem._nResID = nResEmblemId;
        _sResEmblem._nEmblemNameID = nEmblemNameId;
        _sTeamUniform = new FCMGameCommon.S_TeamUniform();
        _sTeamUniform.iHomeUpperId = homeUpperId;
        _sTeamUniform.iHomeLowerId = homeLowerId;
        _sTeamUniform.iHomeShoesId = homeShoesId;
        _sTeamUniform.iAwayUpperId = awayUpperId;
        _sTeamUniform.iAwayLowerId = awayLowerId;
        _sTeamUniform.iAwayShoesId = awayShoesId;
        _sTeamUniform.iGKUpperId = GKUpperId;
        _sTeamUniform.iGKLowerId = GKLowerId;
        _sTeamUniform.iGKShoesId = GKShoesId;
        _sTeamUniform.iGKGlovesId = GKGlovesId;
    }
}
}
