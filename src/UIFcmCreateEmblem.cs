/*
 * Holds one selectable emblem for team creation: setEmblem swaps the sprite's atlas and sprite
 * name and keeps the emblem name and team-union data, which callers read back through
 * createTeamUnion.
 */
using UnityEngine;

public class UIFcmCreateEmblem : MonoBehaviour {
	private UIDataClassGroup.CreateTeamUnion m_createTeamUnion;
	public UIDataClassGroup.CreateTeamUnion createTeamUnion { get{return m_createTeamUnion;} }
	public UISprite _spriteEmblem;
	public string _strEmblemName = string.Empty;

	public void setEmblem(UIAtlas atlas, string strSpriteName, string strEmblemName, UIDataClassGroup.CreateTeamUnion createTeamUnion) {
		_spriteEmblem.atlas = atlas;
		_spriteEmblem.spriteName = strSpriteName;
		_strEmblemName = strEmblemName;
		m_createTeamUnion = createTeamUnion;
	}
}
