// Index into FmtFormation.iKeyPlayerUniqueIndex; entry 0 is the captain.
public enum E_ATTACK_TACTIC_TYPE
{
	VATTACKDURDEFAULT
}
