// The PopupMatchResult tabs whose contents are kept once filled: game info, then goals.
public enum EPopupMatchResultTap
{
	GameInfo,
	MemberInfo
}
