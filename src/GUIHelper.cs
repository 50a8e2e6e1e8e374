/*
 * Draws immediate-mode IMGUI panels. The main one, GUI_DisplayBookInfo, shows a book's sprite,
 * data and summary, and for every question its answer and reason, scaled to the screen height.
 * Like any IMGUI code it must run inside an OnGUI call on every frame that the panel should show.
 * It returns false once Close Book is pressed, and displayGUIBook sets the shared showGUI flag
 * back to true. The two example methods are separate layouts that use the same flag.
 */
using UnityEngine;
using System;

public class GUIHelper: MonoBehaviour {
	private Vector2 scrollPosition = Vector2.zero;
	private Vector2 scrollPos = Vector2.zero;
	bool showGUI = true;
	private Vector3 scale;
	public GUIStyle boxStyle;
	/// <summary>
	/// Reference layout size in pixels. Drawing is scaled by Screen.height / originalHeight, so on
	/// a 1460-pixel-tall screen everything is drawn at 2x.
	/// </summary>
	private float originalWidth = 456f;
	private float originalHeight = 730f;

	// Use this for initialization
	void Start () {
	}
  
  // Update is called once per frame
  void Update () {}

  void OnGUI () {
	}

  private void GUI_Example_1() {
		scrollPosition = GUI.BeginScrollView(new Rect(10, 300, 100, 100), scrollPosition, new Rect(0, 0, 220, 200));
    GUI.Button(new Rect(0, 0, 100, 20), "Top-left");
    GUI.Button(new Rect(120, 0, 100, 20), "Top-right");
    GUI.Button(new Rect(0, 180, 100, 20), "Bottom-left");
    GUI.Button(new Rect(120, 180, 100, 20), "Bottom-right");
		GUI.EndScrollView();
  }

	public void GUI_Example_2() {
		if(showGUI) {
      scrollPos = GUI.BeginScrollView(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 200), scrollPos, new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
      GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
      GUI.Box(new Rect(0, 0, 400, 400), string.Empty);
      
      GUILayout.BeginArea(new Rect(50, 50, 300, 300));
      GUI.Box(new Rect(0, 0, 300, 300),"Layout");
      GUILayout.BeginVertical();
      if (GUILayout.Button("Turn me off"))
      {
        showGUI = false;
      }
			
			GUILayout.Label("This is another book that I want to Share", "box");
			
      // Do Layout stuff here
			GUILayout.Button("Layout BUTTON");
			GUILayout.Button("Layout BUTTON");
			
      GUILayout.EndVertical();
      GUILayout.EndArea();
			GUI.EndGroup();
      GUI.EndScrollView();
    }
	}

  public bool GUI_DisplayBookInfo (int bookID, Sprite bookSprite, ShelfDynamicBookScript shelfScript) {
    // LayoutBook
    scale.y = Screen.height / originalHeight;
    // Width uses the height's factor to keep proportions, and the group below is centred
    // horizontally rather than stretched.
    scale.x = scale.y;
    scale.z = 1f;
    // The earlier matrix is saved here and restored at the end, so this scaling does not reach GUI
    // code drawn after this call.
    var svMat = GUI.matrix;
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    
    BookData book = AllBooksData.getBookData (bookID);
    QuestionData[] questions = AllQuestionsData.allQuestions;
    // Summaries and fonts are looked up at id minus one, so these lookups rely on ids starting at
    // 1 and on the arrays being in id order.
    string summary = AllSummaryData.allSummaries [bookID - 1].summary; // 0 based
    string color = AllColorsData.getColor (book.ColorID).Name;
    string font = AllFontsData.allFonts [book.FontID - 1].Name; // 0 based
    int[] bookQuestionIds = book.QuestionIDs;
    
    // GUI.matrix scales both the position and the size, so the screen centre is divided by scale.
    GUI.BeginGroup(new Rect(Screen.width / 2 / scale.x - 200, Screen.height / 2 / scale.y - 300 , 400, 600));
    GUI.color = Color.yellow;
    GUI.Box(new Rect(0, 0, 400, 600), string.Empty, boxStyle);
    GUILayout.BeginArea(new Rect(0, 0, 400, 600));
    
    scrollPos = GUILayout.BeginScrollView(scrollPos, GUILayout.Width(400));
    GUILayout.BeginVertical();
    if (GUILayout.Button("Close Book", GUILayout.Width(200)))
    {
      showGUI = false;
    }
    
    // Show texture
    drawBookTexture (bookSprite);
    GUILayout.Label ("Book ID = " + book.ID);
    GUILayout.Label ("Book Title = " + book.Title);
    GUILayout.Label ("Book Author = " + book.Author);
    GUILayout.Label ("Book Color = " + color);
    GUILayout.Label ("Book Font = " + font);
    GUILayout.Label ("Book Summary = \n" + summary);
    
    foreach (QuestionData question in questions) {
      // Every question is listed with its reason text from AnswerUtil, whatever its answer.
      string answer = Array.IndexOf (bookQuestionIds, question.ID) >= 0 ? "Yes" : "No";
      string reason = AnswerUtil.getReasonForWrongAnswer (question.ID, bookID, shelfScript);
      GUILayout.Label ("Question " + question.ID + ": " + question.Text);
      GUILayout.Label ("Answer: " + answer);
      GUILayout.Label ("Reason: " + reason);
      GUILayout.Label ("---------------------------------------------------");
    }
    GUILayout.EndVertical();
    GUILayout.EndScrollView();
    GUILayout.EndArea();
    GUI.EndGroup();
    GUI.matrix = svMat;
    return showGUI;
  }

  public void displayGUIBook () {
    showGUI = true;
  }

  private void drawBookTexture(Sprite s) {
    GUI.color = Color.white;
    
    // Centered drawing would only work on the whole texture. For some reason sprite is in BL coord instead of TL.
    Texture texture = s.texture;
    Rect tRect = s.textureRect;
    
    // Draw centered spirte as new texture
    Rect sRect = new Rect (tRect.x / texture.width, tRect.y / texture.height, tRect.width / texture.width, tRect.height / texture.height);
    
    // Draws the sprite at a quarter of its pixel size, near the top right of the 400-wide group.
    GUI.DrawTextureWithTexCoords(new Rect(340, 10, tRect.width / 4, tRect.height / 4), texture, sRect, false);
    
    // Puts back the yellow tint used by the rest of the book panel.
    GUI.color = Color.yellow;
  }
}
