/// <summary>
/// The kind of popup a level-3 button opens (Lv3_FoodBT.type).
/// </summary>
public enum ACTION {
	DoAn,
	GotHoaQua,
	SinhTo,
	MonAn,
	DoUong
}
