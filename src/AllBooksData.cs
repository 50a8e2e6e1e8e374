/// <summary>
/// All books data.
/// </summary>
public class AllBooksData
{
	/// <summary>
	/// Static value starting at 1; inside getBookData the parameter named id hides it, so that
	/// method never reads this field.
	/// </summary>
	private static int id = 1;
	
	/// <summary>
	/// Fixed catalogue of 66 books. Each entry's first argument equals its position plus one, from
	/// 1 to 66, and getBookData relies on that to index the array, so entries must stay in this
	/// order with no gaps; inserting one in the middle would shift every later lookup by one. The
	/// eighth argument is true for entries 1 to 33 and false for 34 to 66. In every entry the
	/// fourth argument equals the first element of its int array, e.g. entry 25 passes 8 and its
	/// array starts with 8.
	/// </summary>
	private static readonly BookData[] _allBooks = new BookData[]{
			new BookData(1, "Alice's Adventures in Wonderland", "Lewis Carroll", 1, 4,    new int[]{1,10,15,20,23,24,25,28,33,47,50,63,65,66,72}, true, 1, "1865"),
			new BookData(2, "The Tale of Peter Rabbit", "Beatrix Potter", 5, 5,           new int[]{5,11,16,21,23,24,25,26,28,30,35,36,37,46,51,63,68,72}, true, 1, "1901 & 1902"),
			new BookData(3, "Thumbelina", "Hans Christian Andersen", 4, 3,                new int[]{4,13,15,17,29,32,47,50,52,63,65,66,73}, true, 2, "1835"),
			new BookData(4, "Hansel and Gretel", "Brothers Grimm", 2, 2,                  new int[]{2,10,13,15,19,23,24,29,33,34,47,50,56,63,66,67,69,73}, true, 2, "1812"),
			new BookData(5, "Rumpelstiltskin", "Brothers Grimm", 2, 2,                    new int[]{2,10,13,15,17,29,33,47,50,56,63,65,66,67,69,73}, true, 2, "1812"),
			new BookData(6, "The Secret Garden", "Frances Hodgson Burnett", 3, 4,         new int[]{3,14,15,19,23,24,29,33,35,37,46,51,63,66,71}, true, 3, "1911"),
			new BookData(7, "The Wonderful Wizard of Oz", "L. Frank Baum", 5, 5,          new int[]{5,11,16,21,23,24,25,26,29,30,35,36,37,47,51,63,65,66,71}, true, 3, "1900"),
			new BookData(8, "Around the World in 80 Days", "Jules Verne", 3, 4,           new int[]{3,14,15,22,23,24,25,26,27,29,33,35,47,50,61,63,67,74}, true, 4, "1873"),
			new BookData(9, "Beauty and the Beast", "Jeanne-Marie Le Prince de Beaumont", 6, 1, new int[]{6,11,14,16,20,23,24,25,29,31,34,35,46,47,49,63,65,66,67,69,71}, true, 3, "1756"),
			new BookData(10, "Black Beauty", "Anna Sewell", 6, 2,                         new int[]{6,11,14,16,18,23,28,33,46,50,63,68,72}, true, 1, "1877"),
			new BookData(11, "Cinderella", "Charles Perrault", 6, 4,                       new int[]{6,11,14,16,17,29,33,47,48,57,63,65,66,73}, true, 2, "1697"),
			new BookData(12, "Goldilocks and the Three Bears", "Robert Southey", 6, 3,     new int[]{6,11,14,16,21,23,24,25,26,28,32,34,35,47,50,63,66,68,69,72}, true, 1, "1837"),
			new BookData(13, "Gulliver's Travels", "Jonathan Swift", 7, 5,                 new int[]{7,12,16,18,23,29,30,47,49,63,65,67,72}, true, 1, "1726"),
			new BookData(14, "Jack and the Beanstalk", "Joseph Jacobs", 7, 3,              new int[]{7,12,16,20,23,24,25,28,32,34,35,47,50,63,65,67,73}, true, 2, "1890"),
			new BookData(15, "Little Red Riding Hood", "Brothers Grimm", 2, 2,             new int[]{2,10,13,15,20,23,24,25,29,33,47,48,56,63,66,68,69,73}, true, 2, "1697"),
			new BookData(16, "Peter Pan", "J. M. Barrie", 4, 1,                            new int[]{4,13,15,18,23,28,31,47,51,63,65,66,67,69,72}, true, 1, "1911"),
			new BookData(17, "Puss in Boots", "Charles Perrault", 4, 4,                    new int[]{4,13,15,19,23,24,29,33,47,48,57,63,65,68,73}, true, 2, "1697"),
			new BookData(18, "Rapunzel", "Brothers Grimm", 4, 5,                           new int[]{4,13,15,17,28,30,47,50,56,63,65,66,73}, true, 2, "1812"),
			new BookData(19, "Snow White", "Brothers Grimm", 3, 1,                         new int[]{3,14,15,18,23,28,31,47,50,56,63,65,66,69,73}, true, 2, "1812"),
			new BookData(20, "Tarzan of the Apes", "Edgar Rice Burroughs", 5, 1,           new int[]{5,11,16,20,23,24,25,28,31,35,36,47,51,63,67,68,69,71}, true, 3, "1914"),
			new BookData(21, "The Emperor's New Clothes", "Hans Christian Andersen", 7, 3, new int[]{7,12,16,20,23,24,25,29,32,35,37,47,50,52,63,67,69,73}, true, 2, "1837"),
			new BookData(22, "The Jungle Book", "Rudyard Kipling", 7, 1,                   new int[]{7,12,16,19,23,24,28,31,35,37,47,50,63,67,68,69,72}, true, 1, "1894"),
			new BookData(23, "The Little Mermaid", "Hans Christian Andersen", 1, 1,        new int[]{1,10,15,19,23,24,29,31,35,37,47,50,52,63,65,66,73}, true, 2, "1837"),
			new BookData(24, "The Nutcracker and the Mouse King", "E. T. A. Hoffmann", 1, 4, new int[]{1,10,15,22,23,24,25,26,27,29,33,34,35,37,47,50,63,65,66,67,68,69,75}, true, 5, "1816"),
			new BookData(25, "The Prince and the Pauper", "Mark Twain", 8, 2,              new int[]{8,12,13,16,21,23,24,25,26,29,33,34,35,37,47,50,60,63,67,69,71}, true, 3, "1881"),
			new BookData(26, "The Princess and the Pea", "Hans Christian Andersen", 5, 3,  new int[]{5,11,16,21,23,24,25,26,28,32,34,35,37,47,50,52,63,66,67,69,73}, true, 2, "1835"),
			new BookData(27, "The Sleeping Beauty", "Charles Perrault", 8, 4,              new int[]{8,12,13,16,19,23,24,28,33,35,37,47,48,57,63,65,66,73}, true, 2, "1697"),
			new BookData(28, "Aladdin", "Antoine Galland", 8, 3,                           new int[]{8,12,13,16,17,29,32,47,48,63,65,67,69,73}, true, 2, "1200s"),
			new BookData(29, "The Story of Dr. Doolittle", "Hugh Lofting", 3, 5,           new int[]{3,14,15,21,23,24,25,26,28,30,35,36,37,47,51,63,67,68,69,72}, true, 1, "1920"),
			new BookData(30, "The Swiss Family Robinson", "Johann David Wyss", 8, 5,       new int[]{8,12,13,16,20,23,24,25,28,30,35,37,47,50,63,66,67,69,75}, true, 5, "1812"),
			new BookData(31, "The Wind in the Willows", "Kenneth Grahame", 9, 3,           new int[]{9,14,16,21,23,24,25,26,29,32,35,37,47,51,63,68,69,72}, true, 1, "1908"),
			new BookData(32, "The Ugly Duckling", "Hans Christian Andersen", 2, 3,         new int[]{2,10,13,15,19,23,24,28,32,35,37,47,50,52,63,68,73}, true, 2, "1842"),
			new BookData(33, "The Adventures of Pinocchio", "Carlo Collodi", 1, 3,         new int[]{1,10,15,20,23,24,25,28,32,35,36,37,47,50,63,65,67}, true, 6,"1883"),
			new BookData(34, "Moby-Dick; or, The Whale", "Herman Melville", 1, 4,          new int[]{1,10,15,20,23,24,25,29,33,35,47,50,64,67,68,69,71}, false, 3, "1851"),
			new BookData(35, "Treasure Island", "Robert Louis Stevenson", 6, 3,            new int[]{6,11,14,16,18,23,29,32,47,50,59,64,67,69,72}, false, 1, "1883"),
			new BookData(36, "Twenty Thousand Leagues Under the Sea", "Jules Verne", 1, 4, new int[]{1,10,15,22,23,24,25,26,27,28,33,35,47,50,61,64,67,69,74}, false, 4, "1870"),
			new BookData(37, "Anne of Green Gables", "L. M. Montgomery", 1, 3,            new int[]{1,10,15,20,23,24,25,29,32,36,46,51,64,66,71}, false, 3, "1908"),
			new BookData(38, "The Adventures of Sherlock Holmes", "Sir Arthur Conan Doyle", 6, 1, new int[]{6,11,14,16,21,23,24,25,26,28,31,35,36,37,47,50,55,64,67,72}, false, 1, "1892"),
			new BookData(39, "The Merry Adventures of Robin Hood", "Howard Pyle", 6, 5,    new int[]{6,11,14,16,22,23,24,25,26,27,28,30,35,36,37,47,50,64,67,73}, false, 2, "1883"),
			new BookData(40, "Don Quixote", "Miguel de Cervantes Saavedra", 1, 3,          new int[]{1,10,15,18,23,28,32,47,48,64,67,69}, false, 7,"1602-1605"),
			new BookData(41, "A Tale of Two Cities", "Charles Dickens", 6, 5,              new int[]{6,11,14,16,21,23,24,25,26,29,30,36,47,50,54,64,66,67,69,72}, false, 1, "1859"),
			new BookData(42, "Cyrano de Bergerac", "Edmond Rostand", 7, 3,                 new int[]{7,12,16,19,23,24,29,32,47,50,64,67,74}, false, 4, "1897"),
			new BookData(43, "David Copperfield", "Charles Dickens", 7, 5,                 new int[]{7,12,16,18,23,28,30,47,50,54,64,67,69,72}, false, 1, "1850"),
			new BookData(44, "Dracula", "Bram Stoker", 7, 1,                               new int[]{7,12,16,17,28,31,47,50,64,67,69,71}, false, 3, "1897"),
			new BookData(45, "Emma", "Jane Austen", 7, 4,                                  new int[]{7,12,16,17,29,33,46,50,53,64,66,69,72}, false, 1, "1851"),
			new BookData(46, "Frankenstein; or, The Modern Prometheus", "Mary Shelley", 8, 1, new int[]{8,12,13,16,21,23,24,25,26,29,31,35,46,50,64,67,69,72}, false, 1, "1818"),
			new BookData(47, "Great Expectations", "Charles Dickens", 8, 2,                new int[]{8,12,13,16,18,23,29,33,47,50,54,64,67,72}, false, 1, "1861"),
			new BookData(48, "Hamlet", "William Shakespeare", 8, 1,                        new int[]{8,12,13,16,17,28,31,47,48,58,64,65,67,72}, false, 1, "1599-1602"),
			new BookData(49, "Journey to the Center of the Earth", "Jules Verne", 8, 5,    new int[]{8,12,13,16,23,24,25,26,27,28,30,35,47,50,61,64,67,69,70,74}, false, 4, "1864"),
			new BookData(50, "Little Women", "Louisa May Alcott", 5, 2,                    new int[]{5,11,16,18,23,29,33,46,50,64,66,69,71}, false, 3, "1868-1869"),
			new BookData(51, "Macbeth", "William Shakespeare", 5, 1,                       new int[]{5,11,16,17,29,31,47,48,58,64,65,67,72}, false, 1, "1599-1606"),
			new BookData(52, "Pride and Prejudice", "Jane Austen", 5, 5,                   new int[]{5,11,16,19,23,24,28,30,34,46,50,53,64,66,72}, false, 1, "1813"),
			new BookData(53, "Romeo and Juliet", "William Shakespeare", 5, 3,              new int[]{5,11,16,19,23,24,28,32,34,47,48,58,64,66,67,69,72}, false, 1, "1591-1595"),
			new BookData(54, "Sense and Sensibility", "Jane Austen", 4, 3,                 new int[]{4,13,15,19,23,24,29,32,34,46,50,53,64,66,69,72}, false, 1, "1811"),
			new BookData(55, "The Adventures of Tom Sawyer", "Mark Twain", 4, 5,           new int[]{4,13,15,21,23,24,25,26,28,30,35,36,37,47,50,60,64,67,71}, false, 3, "1876"),
			new BookData(56, "The Hunchback of Notre-Dame", "Victor Hugo", 4, 1,           new int[]{4,13,15,20,23,24,25,29,31,35,36,37,47,50,64,66,67,69,74}, false, 4, "1831"),
			new BookData(57, "The Odyssey", "Homer", 4, 1,                                 new int[]{4,13,15,18,23,28,31,35,37,47,48,64,65,67}, false, 8, "700s"),
			new BookData(58, "The Invisible Man", "H. G. Wells", 3, 2,                     new int[]{3,14,15,19,23,24,29,33,35,37,47,50,62,64,67,72}, false, 1, "1897"),
			new BookData(59, "The Legend of Sleepy Hollow", "Washington Irving", 3, 5,     new int[]{3,14,15,21,23,24,25,26,28,30,35,36,37,47,50,64,67,71}, false, 3, "1820"),
			new BookData(60, "Le Morte d'Arthur", "Sir Thomas Malory", 3, 1,               new int[]{3,14,15,19,23,24,29,31,47,48,64,65,67,72}, false, 1, "1485"),
			new BookData(61, "The Life and Surprising Adventures of Robinson Crusoe", "Daniel Defoe", 3, 2, new int[]{3,14,15,23,24,25,26,27,28,33,34,35,36,37,47,49,64,67,72}, false, 1, "1719"),
			new BookData(62, "The Lost World", "Sir Arthur Conan Doyle", 2, 4,             new int[]{2,10,13,15,19,23,24,29,33,35,37,47,51,55,64,67,69,70,72}, false, 1, "1912"),
			new BookData(63, "The Three Musketeers", "Alexandre Dumas", 2, 3,              new int[]{2,10,13,15,19,23,24,28,32,35,37,47,50,64,67,69,74}, false, 4, "1844"),
			new BookData(64, "The Strange Case of Dr. Jekyll and Mr. Hyde", "Robert Louis Stevenson", 2, 4, new int[]{2,10,13,15,23,24,25,26,27,29,33,34,35,36,37,47,50,59,64,67,69,72}, false, 1, "1886"),
			new BookData(65, "The Time Machine", "H. G. Wells", 2, 5,                      new int[]{2,10,13,15,19,23,24,28,30,35,37,47,50,62,64,67,72}, false, 1, "1859"),
			new BookData(66, "White Fang", "Jack London", 9, 2,                            new int[]{9,14,16,18,23,28,33,47,51,64,68,71}, false, 3, "1906")
	};
	
	/// <summary>
	/// Gets the book data.
	/// </summary>
	/// <returns>
	/// The book data.
	/// </returns>
	/// <param name='id'>
	/// The book ID.
	/// </param>
	public static BookData getBookData(int id){
		// Turns the 1-based id into a 0-based index: id 1 gives the first entry, id 66 the last,
		// and getBookData(34) reads index 33, the first entry built with false as its eighth
		// argument. Here id is the parameter, not the static field. Ids below 1 or above 66 throw
		// IndexOutOfRangeException; there is no range check and no null result.
		return _allBooks[id - 1];	
	}
	
	/// <summary>
	/// Gets all books.
	/// </summary>
	/// <value>
	/// All books.
	/// </value>
	public static BookData[] allBooks{
		// Exposes the table itself; getYoungBookCount and getAdultBookCount iterate through this
		// property.
		get{
			// Returns the same array instance the class holds, not a copy; readonly only stops the
			// field being reassigned, so a caller that writes into this array changes what
			// getBookData returns for every other caller.
			return _allBooks;	
		}
	}
	
	/// <summary>
	/// Gets the young book count.
	/// </summary>
	/// <returns>
	/// The young book count.
	/// </returns>
	public static int getYoungBookCount()
	{
		// Counts by a full pass over all entries on every call, with nothing cached; the result
		// depends only on each book's IsYoungBook value.
		int count = 0;
		// Iterates allBooks rather than _allBooks directly; both refer to the same array.
		foreach( BookData book in allBooks )
			if( book.IsYoungBook )
				count++;
		// Together with getAdultBookCount the two results always add up to allBooks.Length, since
		// each book is counted by exactly one of them.
		return count;
	}
	
	/// <summary>
	/// Gets the adult book count.
	/// </summary>
	/// <returns>
	/// The adult book count.
	/// </returns>
	public static int getAdultBookCount()
	{
		// Mirror of getYoungBookCount with the test negated, so any book whose IsYoungBook is
		// false counts here.
		int count = 0;
		foreach( BookData book in allBooks )
			if( ! book.IsYoungBook )
				count++;
		// Equals allBooks.Length minus getYoungBookCount(); it is zero only if every book reports
		// IsYoungBook as true.
		return count;
	}
	
}
