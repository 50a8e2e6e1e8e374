/*
 * Updates a label counting the books left. For book shelf mode, it also changes the caption and
 * moves the number label to y = 20 within its parent, keeping its x and z.
 */
using UnityEngine;

public class UIBooksLeftTag: BaseMonoBehavior {
	public GameObject booksLeftNumberText;
	public GameObject booksLeftText;

	public void setBooksLeft(int booksLeft) {
		booksLeftNumberText.GetComponent <UnityEngine.UI.Text>().text = string.Empty + booksLeft;
	}

	public void prepareForBookShelfMode() {
		booksLeftText.GetComponent<UnityEngine.UI.Text>().text = "Books";
		Vector3 position = booksLeftNumberText.GetComponent<RectTransform> ().localPosition;
		booksLeftNumberText.GetComponent<RectTransform> ().localPosition = new Vector3(position.x, 20, position.z);
	}
}
