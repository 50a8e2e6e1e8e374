/// <summary>
/// All categories data.
/// </summary>
public class AllCategoriesData
{
	/// <summary>
	/// Five categories, ids 1 to 5; GameConstants.CATEGORY uses the same names numbered one lower,
	/// 0 to 4.
	/// </summary>
	public static readonly CategoryData[] allCategories = new CategoryData[]{
		new CategoryData(1, "Color"),
		new CategoryData(2, "Facts"),
		new CategoryData(3, "Location"),
		new CategoryData(4, "Plot"),
		new CategoryData(5, "Title")
	};
}
