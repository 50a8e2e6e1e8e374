/// <summary>
/// All genre data.
/// </summary>
public class AllGenreData
{
	/// <summary>
	/// Book genre ids refer to this table by position plus one, so append new genres rather than
	/// reordering.
	/// </summary>
	public static readonly GenreData[] allGenre = new GenreData[]{
		new GenreData(1, "English Literature"),
		new GenreData(2, "Folklore"),
		new GenreData(3, "American Literature"),
		new GenreData(4, "French Literature"),
		new GenreData(5, "German Literature"),
		new GenreData(6, "Italian Literature"),
		new GenreData(7, "Spanish Literature"),
		new GenreData(8, "Greek Literature")
	};
	
	/// <summary>
	/// Gets the genre data.
	/// </summary>
	/// <returns>
	/// The genre data.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public static GenreData getGenreData(int id){
		// Only 1 to 8 are valid. Out-of-range ids throw IndexOutOfRangeException.
		return allGenre[id-1];
	}
	
	/// <summary>
	/// Gets the name of the genre.
	/// </summary>
	/// <returns>
	/// The genre name.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public static string getGenreName(int id){
		 // Same indexing and range as getGenreData.
		 return allGenre[id-1].Name;
	}
}
