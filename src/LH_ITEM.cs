/// <summary>
/// The flower basket's four categories in level 10; Lv10_LangHoa_Item casts them to 0..3.
/// </summary>
public enum LH_ITEM {
	GiayGoi,
	HoaNen,
	BangDuy,
	Hoa
}
