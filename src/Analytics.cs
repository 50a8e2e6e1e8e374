/*
 * Sends design events to GameAnalytics through the GA API, with one static method per screen or
 * game mode. Each event id joins three parts with colons: the paid-or-free label, the screen or
 * mode label and, for the two level methods, the level number. GameAnalytics reads these
 * colon-separated parts as levels of its event hierarchy. The edition label is read from
 * GameConstants.IS_PAID_VERSION on every call.
 */
using UnityEngine;

public class Analytics {
  /// <summary>
  /// These labels become parts of the event ids, so changing the text of one starts a separate
  /// event series under the new name.
  /// </summary>
  private static readonly string FREE_VERSION = "Free Version";
  private static readonly string PAID_VERSION = "Paid Version";
  private static readonly string CHALLENGE_LEVEL = "Challenge Mode";
  private static readonly string LIBRARIAN_LEVEL = "Librarian Mode";
  private static readonly string CHALLENGE_MAP = "Challenge Map";
  private static readonly string LIBRARIAN_MAP = "Librarian Map";
  private static readonly string TITLE_SCREEN = "Title Screen";
  private static readonly string STORE_SCREEN = "Store Screen";
  private static readonly string ACHIEVEMENT_Screen = "Achievement Screen";
  private static readonly string BOOK_SHELF_SCREEN = "Book Summary Screen";
  // GA: https://www.gameanalytics.com
  
  public static void SendChallengeLevel(int level) {
    // For example, level 3 in the free edition sends the event "Free Version:Challenge Mode:3".
    GA.API.Design.NewEvent (IsGamePaidOrFree() + ":" + CHALLENGE_LEVEL + ":" + level);
  }
  
  public static void SendChallengeMap() {
    GA.API.Design.NewEvent (IsGamePaidOrFree() + ":" + CHALLENGE_MAP);
  }
  
  public static void SendLibrarianLevel(int level) {
    GA.API.Design.NewEvent (IsGamePaidOrFree() + ":" + LIBRARIAN_LEVEL + ":"+ level);
  }
  
  public static void SendLibrarianMap() {
    GA.API.Design.NewEvent (IsGamePaidOrFree() + ":" + LIBRARIAN_MAP);
  }

  public static void SendTitleScreen()
  {
    GA.API.Design.NewEvent(IsGamePaidOrFree() + ":" + TITLE_SCREEN);
  }

  public static void SendStoreScreen()
  {
    GA.API.Design.NewEvent(IsGamePaidOrFree() + ":" + STORE_SCREEN);
  }

  public static void SendAchievementScreen()
  {
    GA.API.Design.NewEvent(IsGamePaidOrFree() + ":" + ACHIEVEMENT_Screen);
  }
  public static void SendBookShelfScreen()
  {
    GA.API.Design.NewEvent(IsGamePaidOrFree() + ":" + BOOK_SHELF_SCREEN);
  }

  /// <summary>
  /// Returns a label string, not a bool, and it always forms the first part of every event id.
  /// </summary>
  private static string IsGamePaidOrFree()
  {
    if(GameConstants.IS_PAID_VERSION)
    {
      return PAID_VERSION;
    }
    return FREE_VERSION;
  }
}
