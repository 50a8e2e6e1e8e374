/// <summary>
/// All fonts data.
/// </summary>
public class AllFontsData {
	
	/// <summary>
	/// Five fonts with ids 1 to 5; there is no lookup helper, and in each entry exactly one of the
	/// four boolean arguments is true.
	/// </summary>
	public static readonly FontData[] allFonts = new FontData[]{
		new FontData(1, "Alegerian",               false, false, false, true),
		new FontData(2, "AR Blanca",               false, true,  false, false),
		new FontData(3, "Curly Stars",             false, false, true,  false),
		new FontData(4, "Lucida Calligraphy",      false, true,  false, false),
		new FontData(5, "ITC New Baskerville STD", true,  false, false, false)
	};
}
