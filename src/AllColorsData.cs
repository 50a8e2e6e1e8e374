using UnityEngine;

/// <summary>
/// All colors data.
/// </summary>
public class AllColorsData {

	/// <summary>
	/// getColor reads entry colorID - 1, so ids must stay 1 to 9, in order. Book colour ids refer
	/// to this table.
	/// </summary>
	private static readonly ColorData[] _allColors = new ColorData[]{
		new ColorData(1,  "Pink",          true,  false, false, false, false),
		new ColorData(2,  "Red",           true,  false, false, true,  false),
		new ColorData(3,  "Orange",        false, false, false, false, true),
		new ColorData(4,  "Yellow",        false, false, false, true,  false),
		new ColorData(5,  "Light Green",   false, false, true,  false, false),
		new ColorData(6,  "Dark Green",    false, false, true,  false, true),
		new ColorData(7,  "Light Blue",    false, true,  false, false, false),
		new ColorData(8,  "Dark Blue",     false, true,  false, true,  false),
		new ColorData(9,  "Purple",        false, false, false, false, true)
	};
	
	/// <summary>
	/// Gets the color.
	/// </summary>
	/// <returns>
	/// The color.
	/// </returns>
	/// <param name='colorID'>
	/// Color ID.
	/// </param>
	public static ColorData getColor(int colorID){
		// Only 1 to 9 are valid. 0 or 10 throws IndexOutOfRangeException.
		return _allColors[colorID-1];
	}
	
	/// <summary>
	/// Gets all colors.
	/// </summary>
	/// <value>
	/// All colors.
	/// </value>
	public static ColorData[] allColors{
		get{
			// Returns the array itself, so callers share and can change these entries.
			return _allColors;
		}
	}
}
