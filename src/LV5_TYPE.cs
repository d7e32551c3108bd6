/// <summary>
/// Level 5's five outfit categories; Lv5_GameManage casts them to 0..4.
/// </summary>
public enum LV5_TYPE {
	Toc,
	Ao,
	Quan,
	Giay,
	PhuKien
}
