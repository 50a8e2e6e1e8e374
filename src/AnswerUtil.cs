/*
 * Decides whether a yes/no question is true for a book, and builds the text shown to the player
 * when an answer is wrong. Questions whose ids are in questionIDs_ShelfQuestions are answered from
 * where the book sits, using the shelf script's getBookLocation. Every other question is answered
 * from the book's own list of question ids in AllBooksData. The wrong-answer text splits the same
 * way, plus a color branch, and getLocationName turns location values into the words joined into
 * that text.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections.Generic;

public class AnswerUtil {
  /// <summary>
  /// With no ids listed here, every non-shelf question goes to the AllReasonsData branch of
  /// getReasonForWrongAnswer.
  /// </summary>
  public static readonly int[] questionIDs_ColorQuestions = new int[]{};
  public static readonly int[] questionIDs_ShelfQuestions = new int[]{38, 39, 40, 41, 42, 43, 44, 45}; // ids of questions related to the shelf position
  // Returns whether the answer to the question is yes for the given book.
  public static bool getCorrectAnswer(int questionID, int bookID, ShelfDynamicBookScript shelfScript) {
    // Shelf questions depend on the current layout of the shelf, so they are checked before the
    // book's stored data.
    if (questionIDs_ShelfQuestions.Contains (questionID)) {
      bool questionAnswer = false;
      List<GameConstants.BOOK_LOCATION> bookLocation = shelfScript.getBookLocation (bookID);
      
      switch (questionID) {
      // A book alone on its shelf is at once the center, the left most and the right most book, so
      // cases 43, 42 and 41 each also accept SINGLE_IN_SHELF.
      case 43:
        // isCenterInShelf
        // Add Single for correct book selection.
        questionAnswer = bookLocation.Contains (GameConstants.BOOK_LOCATION.CENTER_IN_SHELF) || bookLocation.Contains(GameConstants.BOOK_LOCATION.SINGLE_IN_SHELF);
        break;
      case 42:
        // isLeftMostInShelf
        questionAnswer = bookLocation.Contains(GameConstants.BOOK_LOCATION.LEFT_MOST)|| bookLocation.Contains(GameConstants.BOOK_LOCATION.SINGLE_IN_SHELF);
        break;
      case 41:
        // isRightMostInShelf
        questionAnswer = bookLocation.Contains(GameConstants.BOOK_LOCATION.RIGHT_MOST) || bookLocation.Contains(GameConstants.BOOK_LOCATION.SINGLE_IN_SHELF);
        break;
      case 39:
        // isBottomShelf
        questionAnswer = bookLocation.Contains (GameConstants.BOOK_LOCATION.BOTTOM_SHELF);
        break;
      case 40:
        // isMiddleShelf
        questionAnswer = bookLocation.Contains (GameConstants.BOOK_LOCATION.MIDDLE_SHELF);
        break;
      case 38:
        // isTopShelf
        questionAnswer = bookLocation.Contains (GameConstants.BOOK_LOCATION.TOP_SHELF);
        break;
      case 44:
        // isEvenShelf 
        questionAnswer = bookLocation.Contains (GameConstants.BOOK_LOCATION.EVEN_SHELF);
        break;
      case 45:
        // isOddShelf
        questionAnswer = bookLocation.Contains (GameConstants.BOOK_LOCATION.ODD_SHELF);
        break;
      }
      // Each of the eight shelf ids, 38 to 45, has its own case above, so none of them falls
      // through with the default false.
      return questionAnswer;
    } else {
      // The book data lists the ids of the questions answered yes for that book. For example,
      // QuestionIDs {3, 7} makes question 7 true and question 5 false.
      int[] questionIds = AllBooksData.getBookData (bookID).QuestionIDs;
    
      return Array.IndexOf (questionIds, questionID) >= 0; // return -1 if not found, our index is 0 based
    }
  }
  
  /// <summary>
  /// With one book the bare reason is returned. With several, each reason gets a 1-based number and
  /// the reasons are joined by newlines, as in "1. reasonA\n2. reasonB". An empty list returns an
  /// empty string.
  /// </summary>
  public static string getReasonsForWrongAnswer(int questionID, List<int> bookIDs, ShelfDynamicBookScript shelfScript) {
    string reasons = string.Empty;
    
    if (bookIDs.Count == 1) {
      reasons = getReasonForWrongAnswer(questionID, bookIDs[0], shelfScript);
    } else {
      for (int i = 0; i < bookIDs.Count; i++) {
        int bookID = bookIDs[i];
        string reason = getReasonForWrongAnswer(questionID, bookID, shelfScript);
        string separator = (i > 0) ? "\n" : string.Empty;
        reasons += string.Format ("{0}{1}. {2}", separator, (i + 1), reason);
      }
    }
    return reasons;
  }
  
  
  public static string getReasonForWrongAnswer(int questionID, int bookID, ShelfDynamicBookScript shelfScript) {
    if (questionIDs_ColorQuestions.Contains (questionID)) {
      string color = AllColorsData.getColor (AllBooksData.getBookData (bookID).ColorID).Name;
      return "The Book is " + color;
    } else if (questionIDs_ShelfQuestions.Contains(questionID)) {
      List<GameConstants.BOOK_LOCATION> bookLocation = shelfScript.getBookLocation (bookID);
      string reason = "The book is on ";
      foreach (GameConstants.BOOK_LOCATION location in bookLocation) {
        reason += getLocationName(location) + ",";
      }
      // Drops the trailing comma, so "The book is on top shelf,left most on shelf," becomes "The
      // book is on top shelf,left most on shelf".
      return reason.Remove (reason.LastIndexOf(","));
    } else {
       // When AllReasonsData gives null for this question and book pair, the generic message below
       // is returned instead.
       string reason = AllReasonsData.getReason (questionID, bookID);
      if (reason != null)
       return reason;
     return "This is not the correct answer, please choose the right answer";
    }
  }
  
  // convert to user visible string
  public static string getLocationName(GameConstants.BOOK_LOCATION location) {
    // A location with no case below keeps this empty name.
    string name = string.Empty;
    switch (location) {
    case GameConstants.BOOK_LOCATION.BOTTOM_SHELF:
      name = "bottom shelf";
      break;
    case GameConstants.BOOK_LOCATION.TOP_SHELF:
      name = "top shelf";
      break;
    case GameConstants.BOOK_LOCATION.MIDDLE_SHELF:
      name = "middle shelf";
      break;
    case GameConstants.BOOK_LOCATION.LEFT_MOST:
      name = "left most on shelf";
      break;
    case GameConstants.BOOK_LOCATION.RIGHT_MOST:
      name = "right most on shelf";
      break;
    case GameConstants.BOOK_LOCATION.CENTER_IN_SHELF:
      name = "center in shelf";
      break;
    case GameConstants.BOOK_LOCATION.SINGLE_IN_SHELF:
      name = "single in shelf";
      break;
    case GameConstants.BOOK_LOCATION.EVEN_SHELF:
      name = "even shelf";
      break;
    case GameConstants.BOOK_LOCATION.ODD_SHELF:
      name = "odd shelf";
      break;
    }
    return name;
  }
}
