/*
 * Holds a fixed table of 75 yes/no questions about a book and looks them up by number. Each entry
 * is built from four arguments in order: its id, a small integer from 1 to 5, the question text,
 * and a reason set taken from AllReasonsData, which the static import lets the table name without
 * a class prefix. Nearby questions that belong together pass the same reason set, for example
 * colorReasons for ids 1 to 16 and titleWordsCountReasons for ids 17 to 27. The second argument is
 * shared by runs of neighbouring entries, and the value 2 comes back after 4 near the end.
 * getQuestion turns an id into an array position, so the lookup works only while each entry's
 * written id matches its place in the array.
 */
using static AllReasonsData;

/// <summary>
/// This class stores static data about all questions 
/// </summary>
public class AllQuestionsData
{

    /// <summary>
    /// The written ids run from 1 to 75 without gaps or repeats, so entry n always sits at index n
    /// - 1. Inserting, removing or reordering a line means renumbering every following id to keep
    /// that match, because getQuestion reads by position and never checks the id stored in the
    /// entry. Some reason sets serve only one question, such as titleStartsWith_The_Reasons for id
    /// 37 and storyHas_Dinosours_Reasons for id 70, while others are shared by long runs. The field
    /// is public, static and not readonly, so any code can reach this table.
    /// </summary>
    public static QuestionData[] allQuestions = new QuestionData[] {
            new QuestionData( 1,  1, "Is the book Pink?",                                                                      colorReasons),
            new QuestionData( 2,  1, "Is the book Red?",                                                                       colorReasons),
            new QuestionData( 3,  1, "Is the book Orange?",                                                                    colorReasons),
            new QuestionData( 4,  1, "Is the book Yellow?",                                                                    colorReasons),
            new QuestionData( 5,  1, "Is the book Light Green?",                                                               colorReasons),
            new QuestionData( 6,  1, "Is the book Dark Green?",                                                                colorReasons),
            new QuestionData( 7,  1, "Is the book Light Blue?",                                                                colorReasons),
            new QuestionData( 8,  1, "Is the book Dark Blue?",                                                                 colorReasons),
            new QuestionData( 9,  1, "Is the book Purple?",                                                                    colorReasons),
            new QuestionData(10,  1, "Is the book Red or Pink?",                                                               colorReasons),
            new QuestionData(11,  1, "Is the book Light or Dark Green?",                                                       colorReasons),
            new QuestionData(12,  1, "Is the book Light or Dark Blue?",                                                        colorReasons),
            new QuestionData(13,  1, "Is the book a classic primary color: Red, Yellow, or Dark Blue?",                       colorReasons),
            new QuestionData(14,  1, "Is the book a classic secondary color: Orange, Purple, or Dark Green?",                 colorReasons),
            new QuestionData(15,  1, "Is the book a warm color: Red, Pink, Orange, or Yellow?",                               colorReasons),
            new QuestionData(16,  1, "Is the book a cool color: Greens, Blues, or Purple?",                                   colorReasons),

            new QuestionData(17,  5, "Does the title have exactly 1 word in it?",                                              titleWordsCountReasons),
            new QuestionData(18,  5, "Does the title have exactly 2 words in it?",                                             titleWordsCountReasons),
            new QuestionData(19,  5, "Does the title have exactly 3 words in it?",                                             titleWordsCountReasons),
            new QuestionData(20,  5, "Does the title have exactly 4 words in it?",                                             titleWordsCountReasons),
            new QuestionData(21,  5, "Does the title have exactly 5 words in it?",                                             titleWordsCountReasons),
            new QuestionData(22,  5, "Does the title have exactly 6 words in it?",                                             titleWordsCountReasons),
            new QuestionData(23,  5, "Does the title have 2 or more words in it?",                                             titleWordsCountReasons),
            new QuestionData(24,  5, "Does the title have 3 or more words in it?",                                             titleWordsCountReasons),
            new QuestionData(25,  5, "Does the title have 4 or more words in it?",                                             titleWordsCountReasons),
            new QuestionData(26,  5, "Does the title have 5 or more words in it?",                                             titleWordsCountReasons),
            new QuestionData(27,  5, "Does the title have 6 or more words in it?",                                             titleWordsCountReasons),
            new QuestionData(28,  5, "Does the title read up from the bottom?",                                                titleTopDownReasons),
            new QuestionData(29,  5, "Does the title read down from the top?",                                                 titleTopDownReasons),
            new QuestionData(30,  5, "Does the title have a plain font?",                                                      titleFontReasons),
            new QuestionData(31,  5, "Does the title have an all-caps font?",                                                  titleFontReasons),
            new QuestionData(32,  5, "Does the title have a curly font?",                                                      titleFontReasons),
            new QuestionData(33,  5, "Does the title have an italic font?",                                                    titleFontReasons),
            new QuestionData(34,  5, "Does the title have the word \"and\" in it?",                                            titleHaveWord_and_Reasons),
            new QuestionData(35,  5, "Does the title have the word \"the\" in it?",                                            titleHaveWord_the_Reasons),
            new QuestionData(36,  5, "Does the title have the word \"of\" in it?",                                             titleHaveWord_of_Reasons),
            new QuestionData(37,  5, "Does the title start with \"The\"?",                                                     titleStartsWith_The_Reasons),

            new QuestionData(38,  3, "Is the book on the top shelf?",                                                          shelfReasons),
            new QuestionData(39,  3, "Is the book on the bottom shelf?",                                                       shelfReasons),
            new QuestionData(40,  3, "Is the book on a shelf between the top and bottom shelves?",                             shelfReasons),
            new QuestionData(41,  3, "Is it the right-most book on its shelf?",                                                shelfReasons),
            new QuestionData(42,  3, "Is it the left-most book on its shelf?",                                                 shelfReasons),
            new QuestionData(43,  3, "Is the book between the left-most and right-most books on its shelf?",                   shelfReasons),
            new QuestionData(44,  3, "Is the book on an even-numbered shelf?",                                                 shelfReasons),
            new QuestionData(45,  3, "Is the book on an odd-numbered shelf?",                                                  shelfReasons),

            new QuestionData(46,  2, "Is the author or are the authors female?",                                               authorMaleFemale),
            new QuestionData(47,  2, "Is the author or are the authors male?",                                                 authorMaleFemale),
            new QuestionData(48,  2, "Was the story published in the 1600s or earlier?",                                       publishYearReasons),
            new QuestionData(49,  2, "Was the story published in the 1700s?",                                                  publishYearReasons),
            new QuestionData(50,  2, "Was the story published in the 1800s?",                                                  publishYearReasons),
            new QuestionData(51,  2, "Was the story published in the 1900s?",                                                  publishYearReasons),
            new QuestionData(52,  2, "Is the author Hans Christian Andersen?",                                                 authorNameReasons),
            new QuestionData(53,  2, "Is the author Jane Austen?",                                                             authorNameReasons),
            new QuestionData(54,  2, "Is the author Charles Dickens?",                                                         authorNameReasons),
            new QuestionData(55,  2, "Is the author Sir Arthur Conan Doyle?",                                                  authorNameReasons),
            new QuestionData(56,  2, "Is the author Brothers Grimm?",                                                          authorNameReasons),
            new QuestionData(57,  2, "Is the author Charles Perrault?",                                                        authorNameReasons),
            new QuestionData(58,  2, "Is the author William Shakespeare?",                                                     authorNameReasons),
            new QuestionData(59,  2, "Is the author Robert Louis Stevenson?",                                                  authorNameReasons),
            new QuestionData(60,  2, "Is the author Mark Twain?",                                                              authorNameReasons),
            new QuestionData(61,  2, "Is the author Jules Verne?",                                                             authorNameReasons),
            new QuestionData(62,  2, "Is the author H. G. Wells?",                                                             authorNameReasons),

            new QuestionData(63,  2, "Is the book one of the Younger Titles with an Acorn icon?",                              youngAdultTitleReasons),
            new QuestionData(64,  2, "Is the book one of the Older Titles with a Tree icon?",                                  youngAdultTitleReasons),
            new QuestionData(65,  4, "Does the story have supernatural magic?",                                                storyHas_SupernaturalMagic_Reasons),
            new QuestionData(66,  4, "Is any main character a girl?",                                                          storyMainCharacter_Girl_Reasons),
            new QuestionData(67,  4, "Is any main character a boy?",                                                           storyMainCharacter_Boy_Reasons),
            new QuestionData(68,  4, "Is any main character an animal?",                                                       storyMainCharacter_Animal_Reasons),
            new QuestionData(69,  4, "Is there more than one main character?",                                                 storyMainCharacter_MoreThenOne_Reasons),
            new QuestionData(70,  4, "Does the story have dinosaurs?",                                                         storyHas_Dinosours_Reasons),

            new QuestionData(71,  2, "Is the book's genre American Literature?",                                               genreReasons),
            new QuestionData(72,  2, "Is the book's genre English Literature?",                                                genreReasons),
            new QuestionData(73,  2, "Is the book's genre Folklore?",                                                          genreReasons),
            new QuestionData(74,  2, "Is the book's genre French Literature?",                                                 genreReasons),
            new QuestionData(75,  2, "Is the book's genre German Literature?",                                                 genreReasons),
    };

    /// <summary>
    /// Returns a question by its ID.
    /// </summary>
    /// <param name="questionId">The id of a question.</param>
    /// <returns>The question object.</returns>
    public static QuestionData getQuestion(int questionId)
    {
        // Converts the 1-based id to a 0-based index by subtracting one: id 1 gives index 0 (the
        // Pink question) and id 75 gives index 74 (the German Literature question). An id of 0, a
        // negative id or anything above 75 falls outside the array, and C# then throws
        // IndexOutOfRangeException instead of returning null. The result is whatever sits at that
        // position, so it carries the id it was built with only while the table stays numbered in
        // order.
        return allQuestions[questionId - 1];
    }

}
