/*
 * Lays out a scrolling bookshelf for one level and then tracks which books are still on it.
 * Initialize picks the book IDs (a fixed order, a reshuffle of the level's list, or a random draw
 * from the whole catalogue), optionally marks some of them as bookworm books, and then builds the
 * shelves. placeShelfsAndBooks first groups the book objects per shelf in booksPerShelfDict and
 * then positions shelves, books, background tiles, the drag collider and the books-left tag. Every
 * later query, removal and shake walks that dictionary, so these methods only work after a
 * placement. DestroyLastLevel tears the layout down so the next Initialize can start clean.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class ShelfDynamicBookScript : BaseMonoBehavior {

	/// <summary>
	/// Fallback books-per-shelf count, used when the level data gives no shelves.
	/// </summary>
	private static readonly int DEFAULT_MAX_BOOK_PER_SHELF = 6;
	private const int sortingOrderShelfBkg = 0;
	private const int sortingOrderShelf = 1;
	private const int sortingOrderBooks = 2;
	public GameObject bkgTopShelfPrefab;
	public GameObject bkgMiddleShelfPrefab;
	public GameObject topShelfPrefab;
	public GameObject middleShelfPrefab;
	public GameObject bottomShelfPrefab;
	public GameObject bookPrefab;
	public GameObject booksLeftTagPrefab;
	private GameObject booksLeftTag;

	public int maxBooksPerShelf = DEFAULT_MAX_BOOK_PER_SHELF;
	/// <summary>
	/// Recomputed for each shelf in placeShelfsAndBooks as the left margin that centres that
	/// shelf's row of books.
	/// </summary>
	private float bookOffsetX = 1f;
	private float bookOffsetY = -0.2f;
	private float gapAboveBooksInShelf = 0.2f;
	private float gapBetweenBooks = 0.2f;
	public float defaultVisibleShelfHeight = 15f;

	/// <summary>
	/// Book IDs in shelf order: shelf 0 takes the first maxBooksPerShelf entries, the next shelf
	/// takes the next run, and so on.
	/// </summary>
	public int[] bookIDs;
	public List<GameObject> allShelfBkgs = new List<GameObject>();
	public List<GameObject> allShelves = new List<GameObject>();
	private string sortingLayer = GameConstants.SORTING_LAYER_SHELF;
	private float zIndex = 5f;

	//Bookworm
	private List<int> bookWormBookIDs = new List<int>();
	/// <summary>
	/// Bookworm books still hidden on the shelf; onBookwormGuessed and clearBookWormBookID remove
	/// entries from this list.
	/// </summary>
	public List<int> BookWormBookIDs {
		get{ return bookWormBookIDs; }
	}

	//Since we clear the book worm book ids after showing bookworm. It is better to reduce performance cost and maintain
	//and dictionary that will constantly adding new ids to its list and not clearing it when it is cleared in the game object.
	private List<int> allBookWormBookIDs = new List<int>();
	public List<int> AllBookWormBookIDs {
		get{ return allBookWormBookIDs; }
	}

	private LevelObjectiveData _levelData;

	/// <summary>
	/// Shelf index to that shelf's book objects, left to right; it is filled by placeShelfsAndBooks
	/// and read by every lookup below.
	/// </summary>
	private Dictionary<int, List<GameObject>> booksPerShelfDict;

	/// <summary>
	/// Mid grey tint for bookworm books, applied only while GameConstants.dullBookwormBook is set.
	/// </summary>
	private Color bookWormBookColor = new Color (0.5f, 0.5f, 0.5f);
	
	void Awake(){
	}
	// Use this for initialization
	void Start () {
	}

	public void Initialize(LevelObjectiveData levelData, bool placeBookworm = true, bool shuffleBooks = true){
		_levelData = levelData;
		// Integer division: 20 books over 3 shelves gives 6 per shelf, so placeShelfsAndBooks
		// builds ceil(20/6) = 4 shelves, the last holding 2; fewer books than shelves gives one per
		// shelf. A zero shelf count falls back to 6 per shelf.
		maxBooksPerShelf = (_levelData.ShelfCount > 0) ? Mathf.Max(1, _levelData.BookCount / _levelData.ShelfCount) : DEFAULT_MAX_BOOK_PER_SHELF;
		if (!shuffleBooks && levelData.BookIDs != null) {
			//In Calibration Mode we set the book ids to its original order on the calibration level data
			bookIDs = levelData.BookIDs;
		} else {
			// Also runs when no fixed order was requested, so calibration data without BookIDs
			// still gets a random selection.
			determineBookIDs ();
		}
				
		if (placeBookworm) {
			// Has to run before placeShelfsAndBooks, because placement tints a book only if its ID
			// is already in bookWormBookIDs.
			placeBookworms ();	
		}
		placeShelfsAndBooks ();
	}

	private void placeBookworms(){
		bookWormBookIDs = new List<int> ();
		// Draws from a copy without replacement, so the chosen IDs are distinct entries of
		// bookIDs; the count must not exceed bookIDs.Length.
		List<int> allBookIDs = new List<int> (bookIDs);
		for (int i = 0; i < _levelData.BookwormCount; ++i) {
			int randomIndex = UnityEngine.Random.Range (0, allBookIDs.Count);
			bookWormBookIDs.Add (allBookIDs [randomIndex]);
			allBookIDs.RemoveAt (randomIndex);
		}
		// The cumulative list is reset to this level's picks; later additions go to both lists.
		allBookWormBookIDs = new List<int> (bookWormBookIDs);
	}

	private void determineBookIDs(){
		// A level-supplied list is reshuffled by repeatedly taking a random remaining entry, so
		// its length decides the book count and BookCount is ignored.
		if (_levelData.BookIDs != null && _levelData.BookIDs.Length > 0) {
			Debug.Log ("determine books: Book Ids are given in level array");
			int totalBooks = _levelData.BookIDs.Length;
			List<int> bookIDList = new List<int> (_levelData.BookIDs);
			bookIDs = new int[_levelData.BookIDs.Length];
			for (int i = 0; i < totalBooks; ++i) {
				int randomIndex = UnityEngine.Random.Range (0, bookIDList.Count);
				bookIDs [i] = bookIDList [randomIndex];
				bookIDList.RemoveAt (randomIndex);
			}
		}else if(_levelData.YoundBookPercentage < 0){
			Debug.Log ("determine books: when book ids are not given and young book percentage is not given ");
			int allBookLength = AllBooksData.allBooks.Length;
			List<int> bookIDList = new List<int>();
			foreach(BookData bData in AllBooksData.allBooks){
				bookIDList.Add(bData.ID);
			}
			bookIDs = new int[_levelData.BookCount];
			for (int i = 0; i < _levelData.BookCount; ++i) {
				int randomIndex = UnityEngine.Random.Range (0, bookIDList.Count);
				bookIDs [i] = bookIDList [randomIndex];
				bookIDList.RemoveAt (randomIndex);
			}
		}else{
			Debug.Log ("determine books: when book ids are not given and young book percentage is given ");
			float percentage = _levelData.YoundBookPercentage;
			// Values above 1 are read as percents, so 30 becomes 0.3 while 0.3 is used as it is.
			if(percentage > 1f){
				percentage = percentage / 100f;
			}
			// Truncates toward zero: 10 books at 0.35 gives 3 young and 7 old.
			int youngBookCount = (int)(_levelData.BookCount * percentage);
			int oldBookCount = _levelData.BookCount - youngBookCount;
			List<int> youngBookIDList = new List<int>();
			List<int> oldBookIDList = new List<int>();
			foreach(BookData bData in AllBooksData.allBooks){
				if(bData.IsYoungBook){
					youngBookIDList.Add(bData.ID);
				}else{
					oldBookIDList.Add(bData.ID);
				}
			}

			List<int> newBookIDList = new List<int>();
			// If the pool holds only the requested count or fewer, it is taken whole and emptied;
			// otherwise the requested count is drawn at random.
			if(youngBookCount < youngBookIDList.Count){
				for (int i = 0; i < youngBookCount; ++i) {
					int randomIndex = UnityEngine.Random.Range (0, youngBookIDList.Count);
					newBookIDList.Add (youngBookIDList [randomIndex]);
					youngBookIDList.RemoveAt (randomIndex);
				}
			}else{
				newBookIDList.AddRange(youngBookIDList);
				youngBookIDList.Clear();
			}

			if(oldBookCount < oldBookIDList.Count){
				for (int i = 0; i < oldBookCount; ++i) {
					int randomIndex = UnityEngine.Random.Range (0, oldBookIDList.Count);
					newBookIDList.Add (oldBookIDList [randomIndex]);
					oldBookIDList.RemoveAt (randomIndex);
				}
			}else{
				newBookIDList.AddRange(oldBookIDList);
				oldBookIDList.Clear();
			}
			// Tops up from whichever pool still has IDs. Example: 10 books at 0.3 with 2 young
			// books in the catalogue takes both young, then 7 of the old pool, leaving 9; one more
			// random old ID makes 10. The result stays shorter than BookCount if both pools run
			// out.
			if(newBookIDList.Count < _levelData.BookCount){ //In case books are not sufficient, we placed random left over books to acheive the given book count
				List<int> leftOverList = (youngBookIDList.Count > 0) ? youngBookIDList : oldBookIDList;
				int neededBookCount = _levelData.BookCount - newBookIDList.Count;

				if(leftOverList.Count > 0){
					if(neededBookCount >= leftOverList.Count){
						newBookIDList.AddRange(leftOverList);
					}else{
						for (int i = 0; i < neededBookCount; ++i) {
							int randomIndex = UnityEngine.Random.Range (0, leftOverList.Count);
							newBookIDList.Add (leftOverList [randomIndex]);
							leftOverList.RemoveAt (randomIndex);
						}
					}
				}
			}

			bookIDs = newBookIDList.ToArray();

		}
	}

	/// <summary>
	/// Clears state and destroys the shelf children, the collider and slider added by addSlider,
	/// and the tag, so that the next placeShelfsAndBooks can add fresh ones. allBookWormBookIDs is
	/// left as it is.
	/// </summary>
	public void DestroyLastLevel(){
		allShelves = null;
		allShelfBkgs = null;
		booksPerShelfDict = null;
		clearBookWormBookID ();
		DestroyChildren ();
		Destroy(collider);
		Destroy(this.GetComponent<ShelfElasticSliderScript>());
		Destroy (booksLeftTag);
		allShelves = new List<GameObject>();
		allShelfBkgs = new List<GameObject>();

		// Puts the shelf root back at y 7.5, which is where placement starts the first shelf and
		// where the slider takes its lower bound.
		this.transform.position = new Vector3(this.transform.position.x, 7.5f, this.transform.position.z);
	}

	/// <summary>
	/// Needs at least one book ID, because previousShelfContainer is dereferenced after the loops.
	/// </summary>
	public void placeShelfsAndBooks(){
	
		booksPerShelfDict = new Dictionary<int, List<GameObject>>();
		
		// Example: 20 IDs at 6 per shelf gives ceil(3.33) = 4 shelves holding 6, 6, 6 and 2 books.
		int shelfCount = (int)Mathf.Ceil((float)bookIDs.Length/maxBooksPerShelf);
		GameObject[] shelfPrefabs = {topShelfPrefab, middleShelfPrefab, bottomShelfPrefab};
		int tempBookIndex = 0;
	
		for(int i = 0; i < shelfCount; ++i){
		
			// Each shelf picks one of the three shelf prefabs at random, whatever its position in
			// the stack.
			allShelves.Add(Instantiate(shelfPrefabs[Random.Range(0, 3)]) as GameObject);

			List<GameObject> booksOnTheShelf = new List<GameObject>();

			for(int j = 0; j < maxBooksPerShelf; ++j){
				// tempBookIndex runs across all shelves, and the break below stops the last,
				// partly filled shelf once the IDs run out.
				int tempBookId = bookIDs[tempBookIndex++];
				GameObject book = Instantiate(bookPrefab) as GameObject;
				book.name = "book "+j+" on shelf "+i;
				UIBook uiBook = book.GetComponent<UIBook>();
				uiBook.setBookData(AllBooksData.getBookData(tempBookId));
				uiBook.shelfIndex = i;

				if(bookWormBookIDs.Contains(uiBook.BookID) && GameConstants.dullBookwormBook){
					book.renderer.material.color = bookWormBookColor;
				}
				booksOnTheShelf.Add(book);
				if(tempBookIndex >= bookIDs.Length){
					break;
				}
			}
			booksPerShelfDict.Add(i, booksOnTheShelf);
		}


		// Second pass: each shelf and its books go under a container, laid out at the origin, and
		// the container is then moved down into place.
		GameObject previousShelfContainer = null;
		for (int i = 0; i < shelfCount; ++i) {
			GameObject shelfContainer = new GameObject();
			shelfContainer.name = "shelf container " + i;
			shelfContainer.transform.parent = this.gameObject.transform;
			
			GameObject shelf = allShelves [i];
			shelf.GetComponentInChildren<Text> ().text = "Shelf " + (i + 1);
			shelf.transform.parent = shelfContainer.transform;
			// The shelf sits at the origin inside its container before the container moves, so
			// newBookY below is relative to the shelf's own top.
			shelf.transform.position = new Vector3 (0f, 0f, 0f);
			shelf.GetComponent<SpriteRenderer> ().sortingLayerName = sortingLayer;
			shelf.GetComponent<SpriteRenderer> ().sortingOrder = sortingOrderShelf;
			
			List<GameObject> booksOnTheShelf = new List<GameObject>();
			booksPerShelfDict.TryGetValue(i, out booksOnTheShelf);
			
			float shelfBookMaxHeight = 0f;
			GameObject lastBook = null;
			float newBookY = shelf.transform.position.y + bookOffsetY;

			float totalBooksWidths = 0f;
			foreach(GameObject book in booksOnTheShelf){
				totalBooksWidths += book.renderer.bounds.size.x + gapBetweenBooks;
			}
			totalBooksWidths -= gapBetweenBooks;
			// Centres the row. Example: shelf width 10 and two books 2 wide with a 0.2 gap gives
			// total 4.2 and margin (10 − 4.2) / 2 = 2.9.
			bookOffsetX = (shelf.renderer.bounds.size.x - totalBooksWidths)/ 2;


			for (int j = 0; j < booksOnTheShelf.Count; ++j, tempBookIndex++) {
				GameObject book = booksOnTheShelf [j];
				book.transform.parent = shelfContainer.transform;
				book.GetComponent<SpriteRenderer> ().sortingLayerName = sortingLayer;
				book.GetComponent<SpriteRenderer> ().sortingOrder = sortingOrderBooks;

				
				// The tallest book sets how far below the shelf above this container has to sit.
				if (book.renderer.bounds.size.y > shelfBookMaxHeight) {
					shelfBookMaxHeight = book.renderer.bounds.size.y;
				}
				
				float newBookX = 0f;
				
				if(lastBook != null){
					// Each later book starts a fixed gap past the right bound of the previous
					// book.
					newBookX = lastBook.renderer.bounds.max.x + gapBetweenBooks;
				}else{
					newBookX = shelf.renderer.bounds.min.x + bookOffsetX;
				}
				book.transform.position = new Vector3 (newBookX, newBookY, -1f);
				
				lastBook = book;
			}
			
			// The first shelf hangs below the root's y. Later ones stack below the previous
			// container by the tallest book, the gap and this shelf's height. Example: root 7.5
			// and tallest book 3 gives 7.5 − 3 − 0.2 = 4.3; with a 0.5 high shelf and 3 high books
			// the next is 4.3 − 3.7 = 0.6.
			float shelfContainerY = -shelfBookMaxHeight - gapAboveBooksInShelf + this.transform.position.y;
			if(previousShelfContainer != null){
				shelfContainerY = previousShelfContainer.transform.position.y - shelfBookMaxHeight - gapAboveBooksInShelf - shelf.renderer.bounds.size.y;
			}
			
			shelfContainer.transform.position = new Vector3 (0f, shelfContainerY, zIndex);
			previousShelfContainer = shelfContainer;
		}
		// The lowest container's local y sets how deep the background and the scroll range have to
		// reach.
		placeShelfBackground(previousShelfContainer.transform.localPosition.y - 5f);
		addSlider(previousShelfContainer.transform.localPosition.y - 1);

		placeBooksLeftTag ();
	}
	
	private void placeShelfBackground(float maxY){
		GameObject previousBkgShelfObject = null;
		float previousBkgShelfYPos = 0f;
		GameObject currentBkgShelfObject = null;
		
		// Builds at least four background tiles (i from 0 to 3) and keeps adding middle tiles
		// until the last tile's lower edge reaches below maxY.
		for(int i = 0; previousBkgShelfYPos > maxY || i <= 3; ++i){
			if(previousBkgShelfObject == null){
				currentBkgShelfObject = Instantiate(bkgTopShelfPrefab)as GameObject;
			}else{
				currentBkgShelfObject = Instantiate(bkgMiddleShelfPrefab)as GameObject;
			}
			currentBkgShelfObject.transform.parent = this.gameObject.transform;
			currentBkgShelfObject.GetComponent<SpriteRenderer>().sortingLayerName = sortingLayer;
			currentBkgShelfObject.GetComponent<SpriteRenderer>().sortingOrder = sortingOrderShelfBkg;
			
			float currentBkgObjectYPos = this.gameObject.transform.position.y;
			if(previousBkgShelfObject != null){
				// Each tile is placed one tile height below the previous one, with no overlap.
				currentBkgObjectYPos = previousBkgShelfObject.transform.position.y - previousBkgShelfObject.renderer.bounds.size.y;
			}
			currentBkgShelfObject.transform.position = new Vector3(0, currentBkgObjectYPos, zIndex);
			allShelfBkgs.Add(currentBkgShelfObject);
			previousBkgShelfObject = currentBkgShelfObject;
			previousBkgShelfYPos = previousBkgShelfObject.transform.localPosition.y - previousBkgShelfObject.renderer.bounds.size.y;
		}
		
	}
	
	/// <summary>
	/// maxY is negative for stacked shelves, so the collider is centred halfway down with height
	/// |maxY| and covers the whole stack.
	/// </summary>
	private void addSlider(float maxY){
		BoxCollider2D boxCollider = this.gameObject.AddComponent<BoxCollider2D>();
		boxCollider.center = new Vector2(0, maxY/2);
		boxCollider.size = new Vector2(13, Mathf.Abs(maxY));
		
		ShelfElasticSliderScript newScript = this.gameObject.AddComponent("ShelfElasticSliderScript") as ShelfElasticSliderScript;
		newScript.scrollerMinY = this.gameObject.transform.position.y;
		// Example: root y 7.5, maxY −30 and visible height 15 let the root rise to 7.5 + 30 − 15 =
		// 22.5, which brings the lowest shelves into view.
		newScript.scrollerMaxY = this.gameObject.transform.position.y + Mathf.Abs(maxY) - defaultVisibleShelfHeight;
	}

	private void testAllBooks(){
		bookIDs = new int[66];
		for (int i = 0; i < 66; ++i) {
			bookIDs[i] = (i+1);
		}
	}

	private void placeBooksLeftTag(){
		booksLeftTag = Instantiate (booksLeftTagPrefab) as GameObject;
		// Parented to the shelf root's parent, so the tag stays put while the shelves scroll.
		booksLeftTag.transform.parent = this.transform.parent;
		booksLeftTag.transform.position = new Vector3 (-4.5f, 4.25f, 0f);
		booksLeftTag.renderer.sortingLayerName = sortingLayer;
		booksLeftTag.renderer.sortingOrder = 3;

		booksLeftTag.GetComponent<UIBooksLeftTag> ().setBooksLeft (bookIDs.Length);
	}

	//Returns Books Left
	public int removeBooksOnAnswer(int questionId, bool answer){
		
		bool removingCondition = !answer;
		int booksLeft = 0;
		foreach(List<GameObject> booksInShelf in booksPerShelfDict.Values){
			foreach(GameObject book in booksInShelf){
				UIBook uiBook = book.GetComponent<UIBook>();
				// Passes this script so the answer helper can read shelf layout or bookworm state.
				bool correctAnswer = AnswerUtil.getCorrectAnswer(questionId, uiBook.BookID, this);
				if(!uiBook.IsRemovedFromShelf && (correctAnswer == removingCondition)){
					//Bookworm will not be removed from the shelf. It's not wrong to remove it either.
					if(bookWormBookIDs.Contains(uiBook.BookID)){

					}else{
						uiBook.removeFromShelf();
					}
				}

				if(!uiBook.IsRemovedFromShelf){
					++booksLeft;
				}
			}
		}
		booksLeftTag.GetComponent<UIBooksLeftTag>().setBooksLeft(booksLeft);

		return booksLeft;
	}


	/// <summary>
	/// Selects the same books as removeBooksOnAnswer but only plays a shake on them. It returns the
	/// current count without changing the tag.
	/// </summary>
	public int shakeBooksOnAnswer(int questionId, bool answer){
		
		bool removingCondition = !answer;
		int booksLeft = 0;
		foreach(List<GameObject> booksInShelf in booksPerShelfDict.Values){
			foreach(GameObject book in booksInShelf){
				UIBook uiBook = book.GetComponent<UIBook>();
				bool correctAnswer = AnswerUtil.getCorrectAnswer(questionId, uiBook.BookID, this);
				if(!uiBook.IsRemovedFromShelf && (correctAnswer == removingCondition)){
					//Bookworm will not be removed from the shelf. It's not wrong to remove it either.
					if(bookWormBookIDs.Contains(uiBook.BookID)){
						
					}else{					
						Animator animBook = book.GetComponent<Animator>();
						// An even or odd random integer picks one of the two shake triggers with
						// equal chance.
						animBook.SetTrigger(UnityEngine.Random.Range(0, 100) % 2 == 0 ? "shake1" : "shake2");
					}
				}
				
				if(!uiBook.IsRemovedFromShelf){
					++booksLeft;
				}
			}
		}
		
		return booksLeft;
	}

	/// <summary>
	/// Adds the book's ID to both the current and the cumulative bookworm lists; an ID that is
	/// already listed is added again.
	/// </summary>
	public void placeBookwormInBook(GameObject book){
		if(bookWormBookIDs == null)
			bookWormBookIDs = new List<int>();
		bookWormBookIDs.Add (book.GetComponent<UIBook> ().BookID);
		allBookWormBookIDs.Add (book.GetComponent<UIBook> ().BookID);
		if(GameConstants.dullBookwormBook){
			book.renderer.material.color = bookWormBookColor;
		}

	}
	/// <summary>
	/// Same bookkeeping as placeBookwormInBook but by ID, with no tinting.
	/// </summary>
	public void setBookWormBookID(int id){
		if(bookWormBookIDs == null){
			bookWormBookIDs = new List<int>();
		}

		bookWormBookIDs.Add(id);
		allBookWormBookIDs.Add (id);
	}

	//Since we are removing the book id from book worm book ids list when its selected in the game. Next time
	//we put books we need to be sure that these books do not have bookworms
	public void clearBookWormBookID(){
		// Only the current list is cleared; AllBookWormBookIDs keeps every ID marked so far.
		bookWormBookIDs.Clear ();
	}

	/// <summary>
	/// Shakes every book in the dictionary, including books already removed from the shelf.
	/// </summary>
	public void shakeBooks(){
		foreach(KeyValuePair<int,List<GameObject>> kvp in booksPerShelfDict){
			List<GameObject> booksInTheShelf = kvp.Value;
			foreach(GameObject book in booksInTheShelf){
				Animator animBook = book.GetComponent<Animator>();
				animBook.SetTrigger(UnityEngine.Random.Range(0, 100) % 2 == 0 ? "shake1" : "shake2");
			}
		}
	}
	
	void OnDestroy(){
	}

	//Array index 0 = shelf index, array index 1 = book index in the shelf
	public int[] getBookLocationIndex(int bookID){
		// Returns the first match as {shelf index, position in shelf}, or null if no book has that
		// ID.
		int[] loc = null;
		foreach(KeyValuePair<int,List<GameObject>> b in booksPerShelfDict){
			foreach(GameObject bookObject in b.Value){
				if(bookObject.GetComponent<UIBook>().BookID == bookID){
					//found the location of target book on the shelf
					int shelfIndex = b.Key;
					int bookIndex = b.Value.IndexOf(bookObject);
					loc = new int[]{shelfIndex, bookIndex};
					return loc;
				}
			}
		}
		return loc;
	}

	/// <summary>
	/// Each match adds three tags: vertical shelf position, horizontal position and shelf parity.
	/// Example: 4 shelves, with the book at index 5 of 6 on shelf 2, gives MIDDLE_SHELF, RIGHT_MOST
	/// and ODD_SHELF, because parity uses the 1-based shelf number 3. With a single shelf it reads
	/// TOP_SHELF, since index 0 is tested first. No match returns an empty list.
	/// </summary>
	public List <GameConstants.BOOK_LOCATION> getBookLocation(int bookID){
		List <GameConstants.BOOK_LOCATION> bookLocations = new List <GameConstants.BOOK_LOCATION>();
		
		foreach(KeyValuePair<int,List<GameObject>> b in booksPerShelfDict){
			//finding the book
			foreach(GameObject bookObject in b.Value){
				if(bookObject.GetComponent<UIBook>().BookID == bookID){
					//found the book on the shelf. Now calculating the location index.
					int shelfIndex = b.Key;
					int bookIndex = b.Value.IndexOf(bookObject);
					
					int totalShelf = booksPerShelfDict.Count;
					int totalBooksInShelf = b.Value.Count;
					
					//shelf inded relative local data
					if(shelfIndex == 0){
						bookLocations.Add(GameConstants.BOOK_LOCATION.TOP_SHELF);
					}else if(shelfIndex == totalShelf-1){
						bookLocations.Add(GameConstants.BOOK_LOCATION.BOTTOM_SHELF);
					}else{
						bookLocations.Add(GameConstants.BOOK_LOCATION.MIDDLE_SHELF);
					}
					
					//book index in shelf relative local
					if(totalBooksInShelf == 1){
						bookLocations.Add(GameConstants.BOOK_LOCATION.SINGLE_IN_SHELF);
					}else{
						if(bookIndex == 0){
							bookLocations.Add(GameConstants.BOOK_LOCATION.LEFT_MOST);
						}else if(bookIndex == (totalBooksInShelf - 1)){
							bookLocations.Add(GameConstants.BOOK_LOCATION.RIGHT_MOST);
						}else{
							bookLocations.Add(GameConstants.BOOK_LOCATION.CENTER_IN_SHELF);
						}
					}
					
					//The number of shelf is odd or even
					if((shelfIndex + 1) % 2 == 0){
						bookLocations.Add(GameConstants.BOOK_LOCATION.EVEN_SHELF);
					}else{
						bookLocations.Add(GameConstants.BOOK_LOCATION.ODD_SHELF);
					}
				}
			}		
		}

		return bookLocations;
	}

	/// <summary>
	/// Collects the IDs of books not yet removed, shelf by shelf.
	/// </summary>
	public List<int> getBookIDsLeftOnShelf(){
		List<int> bookIDsLeft = new List<int>();
		foreach (List<GameObject> booksInShelf in booksPerShelfDict.Values) {
			foreach(GameObject book in booksInShelf){
				UIBook uiBook = book.GetComponent<UIBook>();
				if(!uiBook.IsRemovedFromShelf){
					bookIDsLeft.Add(uiBook.BookID);
				}
			}
		}

		return bookIDsLeft;
	}

	public List<GameObject> getBooksLeftOnShelf(){
		List<GameObject> booksLeft = new List<GameObject>();
		foreach (List<GameObject> booksInShelf in booksPerShelfDict.Values) {
			foreach(GameObject book in booksInShelf){
				UIBook uiBook = book.GetComponent<UIBook>();
				if(!uiBook.IsRemovedFromShelf){
					booksLeft.Add(book);
				}
			}
		}

		
		return booksLeft;
	}

	/// <summary>
	/// Returns the first book object with that ID whether or not it has been removed, or null.
	/// </summary>
	public GameObject getBookFromBookID(int bookID){
		foreach (List<GameObject> booksInShelf in booksPerShelfDict.Values) {
			foreach(GameObject book in booksInShelf){
				UIBook uiBook = book.GetComponent<UIBook>();
				if(uiBook.BookID == bookID){
					return book;
				}
			}
		}
		return null;
	}

	public void onBookwormGuessed(int bookID){
		GameObject bookWithWorm = getBookFromBookID (bookID);
		// The ID leaves the current list only, so the book is no longer excluded from answer
		// removals, and is then taken off the shelf.
		bookWormBookIDs.Remove (bookID);
		if(bookWithWorm != null){
			bookWithWorm.GetComponent<UIBook>().removeFromShelf();
		}

	}

	public void prepareForBookShelfMode(){
		booksLeftTag.GetComponent<UIBooksLeftTag> ().prepareForBookShelfMode ();
	}
}
