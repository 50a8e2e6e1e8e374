using UnityEngine;
using System;

/// <summary>
/// A book on a shelf: holds its BookData, shows the matching sprite and reports clicks through a
/// shared static callback.
/// </summary>
public class UIBook : MonoBehaviour {
	// Event handlers that are going to be registered based on certain state
	public static OnBookClicked onBookClickedCallback = null;

	private BookData _bookData;
	public int shelfIndex;
	private bool isRemovedFromShelf;

	public int BookID {
		get {return bookData.ID;}
	}

	public BookData bookData {
		get{ return _bookData;}
	}

	/// <summary>
	/// True exactly when the question ID appears in this book's QuestionIDs; a missing ID gives
	/// IndexOf -1 and so a "no".
	/// </summary>
	public bool getAnswerForQuestion(int questionId) {
		return Array.IndexOf (_bookData.QuestionIDs, questionId) >= 0; // return -1 if not found, our index is 0 based
	}

	/// <summary>
	/// Order matters: BookID reads _bookData, and the collider is sized from the sprite just
	/// assigned.
	/// </summary>
	public void setBookData(BookData bookData) {
		_bookData = bookData; // Set internal construct

		// Set Sprite
		setBookSprite (BookID);

		addCollider ();
	}

	void setBookSprite(int id) {
		Sprite bookSprite = GameObject.FindGameObjectWithTag (GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader> ().getBookSpriteFromId (id);

		// Get handles to graphics components
		SpriteRenderer r = GetComponent<SpriteRenderer> ();

		r.sprite = bookSprite;
	}

	void addCollider() {
		BoxCollider2D c = gameObject.GetComponent<BoxCollider2D> ();

		// Assign new collider if it does not exist
		if (c == null) {
			c = gameObject.AddComponent <BoxCollider2D>();
		}

		// The bound box's size is the same as the image. Change to the image size in case that an initial collider exists.
		c.center = new Vector2 (gameObject.renderer.bounds.size.x / 2, gameObject.renderer.bounds.size.y / 2);
		c.size = new Vector2 (gameObject.renderer.bounds.size.x, gameObject.renderer.bounds.size.y);
	}

	void OnMouseDown() {
		gameObject.transform.localScale = new Vector3 (1.1f, 1.1f, 1);
	}
	void OnMouseDrag() {}

	/// <summary>
	/// The scale reset comes first so a book pressed by OnMouseDown always returns to normal size.
	/// </summary>
	void OnMouseUp() {
		gameObject.transform.localScale = new Vector3 (1, 1, 1);
		if (onBookClickedCallback != null) {
			onBookClickedCallback(gameObject); 

			SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BUTTON_CLICK);
		}
	}

	void Update() {}

	/// <summary>
	/// Deactivates the object rather than destroying it, so bookData and the flag stay readable
	/// afterwards.
	/// </summary>
	public void removeFromShelf() {
		gameObject.SetActive (false);
		isRemovedFromShelf = true;

		SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BOOKS_COMING_OFF_SHELF);
	}

	public bool IsRemovedFromShelf {
		get {return isRemovedFromShelf;}
	}

	void OnDestroy () {
	}

	public Texture getBookTexture() {
		return gameObject.GetComponent<SpriteRenderer> ().sprite.texture;
	}

	public Sprite getBookSprite() {
		return gameObject.GetComponent<SpriteRenderer> ().sprite;
	}

	public delegate void OnBookClicked(GameObject book);
}
