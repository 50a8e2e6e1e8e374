/*
 * Places a fixed list of book entries left to right across the visible shelves of a
 * ShelfCountScript on the same object. Awake fetches that script and Start runs the placement,
 * filling each shelf up to booksInOneShelfCount books until the IDs or the visible shelves run
 * out.
 */
using UnityEngine;

public class ShelfPlaceBooksScript : BaseMonoBehavior {

	private ShelfCountScript shelfScript;
	public GameObject bookPrefab;
	/// <summary>
	/// Entries are 1-based indexes into AllBooksData.allBooks, and repeats give repeated books.
	/// </summary>
	public int[] bookIds = {1,2,2,3,2,1,5,6,7,4,3};
	public int booksInOneShelfCount = 5;


	void Awake(){
		shelfScript = this.GetComponent<ShelfCountScript>();
	}

	// Use this for initialization
	void Start () {
		placeBooks ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void placeBooks(){
		GameObject[] shelfs = shelfScript.shelfs;
		int visibleShelfCount = shelfScript.getVisibleShelfCount ();
		int bookCount = bookIds.Length;
		GameObject lastBook = null;
		int bookIdsIndex = 0;

		for (int i = 0; i < visibleShelfCount; ++i) {
			GameObject shelf = shelfs[i];
			
			for(int j = 0; j < booksInOneShelfCount; ++j){
				GameObject book = Instantiate(bookPrefab) as GameObject;
				// Converts the 1-based entry to an array index, so 1 selects allBooks[0].
				book.GetComponent<UIBook>().setBookData(AllBooksData.allBooks[bookIds[bookIdsIndex]-1]);
				book.transform.parent = this.gameObject.transform;
				
				// The first book on each shelf starts 0.9 right of the shelf's left bound; each
				// later one is placed at the previous book's x plus its width plus 0.02.
				float bookPosX = shelf.renderer.bounds.min.x + 0.9f;
				if(lastBook != null){
					bookPosX = lastBook.transform.position.x + lastBook.transform.renderer.bounds.size.x + 0.02f;
				}
				book.transform.position = new Vector3(bookPosX, shelf.transform.position.y - 0.2f, 0f);
				book.renderer.sortingLayerName = GameConstants.SORTING_LAYER_SHELF;
				
				lastBook = book;
				++bookIdsIndex;
				
				if(bookIdsIndex >= bookCount){
					break;
				}
			}
			// Reset so the next shelf starts again from its own left edge.
			lastBook = null;
			
			if(bookIdsIndex >= bookCount){
				break;
			}
		}
	}
}
