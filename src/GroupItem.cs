/// <summary>
/// Level 8's three groups of items to pick up; an item goes only to its own group's target.
/// </summary>
public enum GroupItem {
	DoChoi,
	QuanAo,
	SachVo
}
