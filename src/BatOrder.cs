/// <summary>
/// Places in the batting order: Order1..Order9 are 0..8 (the index in TeamVO.BatOrders);
/// None marks no selection.
/// </summary>
public enum BatOrder
{
	None = -1,
	Order1 = 0,
	Order2 = 1,
	Order3 = 2,
	Order4 = 3,
	Order5 = 4,
	Order6 = 5,
	Order7 = 6,
	Order8 = 7,
	Order9 = 8
}
