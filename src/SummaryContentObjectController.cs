/*
 * Holds references to the UI elements that display one summary entry's details.
 */
using UnityEngine;
using UnityEngine.UI;
public class SummaryContentObjectController : MonoBehaviour {

	public Text title;
	public Image symbol;
	public Text summary;
	public Text author;
	public Image type;
	public Text genre;
	public Text publishedYear;

}
