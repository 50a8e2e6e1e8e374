/*
 * Chooses which quiz question the librarian asks next. Initialize fills a pool of question IDs
 * from the level's explicit list, from its categories, or from every question.
 * getNextIntelligentQuestion draws at random from that pool and accepts a question only if it is a
 * shelf question or would separate at least one book still on the shelf from the bookworm's book.
 * Accepted IDs move from the available pool to the asked list, and the asked list keeps them out
 * when the pool is refilled. getNextRandomQuestion and the two older pickers work on per-category
 * question lists instead, removing each question they return.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LibrarianModeAI
{
    /// <summary>
    /// Bounds of the random wait returned by getDelayForNextQuestion.
    /// </summary>
    private const float minDelayBtwQuestion = 0.5f;
    private const float maxDelayBtwQuestion = 2f;

    /// <summary>
    /// One inner list per category; picked questions are removed from it, and an inner list is
    /// dropped once it becomes empty.
    /// </summary>
    private List<List<QuestionData>> allCategoryQuestions;
    /// <summary>
    /// IDs already returned by getNextIntelligentQuestion; they are excluded when the available
    /// pool is refilled.
    /// </summary>
    private List<int> askedQuestionIds = new List<int>();
    /// <summary>
    /// Pool that getNextIntelligentQuestion draws from; Initialize fills it, and it is topped up
    /// with unasked questions once no pooled question qualifies.
    /// </summary>
    private List<int> availableQuestionIds = new List<int>();

    public LibrarianModeAI() {
    }

    /// <summary>
    /// Only the first non-empty source is used: explicit question IDs win over category IDs, which
    /// win over the whole question set. IDs are appended, so a second call adds to what an earlier
    /// call left, and a category listed twice contributes its questions twice.
    /// </summary>
    public void Initialize(LevelObjectiveData levelData)
    {
        if (levelData.QuestionIDs != null && levelData.QuestionIDs.Length > 0) //then must use only these questions
        {
            availableQuestionIds.AddRange(levelData.QuestionIDs);
        }
        else if (levelData.CategoryIDs != null && levelData.CategoryIDs.Length > 0) //then must use questions of only these categories
        {
            foreach (int catId in levelData.CategoryIDs)
            {
                List<QuestionData> questionsOfCategory = AllQuestionsData.allQuestions.Where(question => question.CategoryID == catId).ToList();
                availableQuestionIds.AddRange(
                    questionsOfCategory.Select((q) => q.ID).ToArray()
                );
            }
        }
        else //then use all categories' questions
        {
            availableQuestionIds.AddRange(
                AllQuestionsData.allQuestions.Select((question) => question.ID).ToArray()
            );
        }
        Debug.Log("available question Ids: " + availableQuestionIds);
    }


    /// <summary>
    /// Unity's float Random.Range includes both ends, so the result can be anywhere from 0.5 to 2.
    /// </summary>
    public float getDelayForNextQuestion() {
        return UnityEngine.Random.Range(minDelayBtwQuestion, maxDelayBtwQuestion);
    }

    public QuestionData getNextRandomQuestion() {

        // Integer Random.Range excludes its upper bound, so the index is always valid for a
        // non-empty list. Because a category is chosen first, each category is equally likely no
        // matter how many questions it holds.
        List<QuestionData> pickedCatQuestions = allCategoryQuestions[UnityEngine.Random.Range(0, allCategoryQuestions.Count)];
        QuestionData question = pickedCatQuestions[UnityEngine.Random.Range(0, pickedCatQuestions.Count)];
        // Taking the question out of its category list keeps it from being drawn again.
        pickedCatQuestions.Remove(question);

        // Dropping an emptied category stops a later draw from picking a list with nothing to
        // index.
        if (pickedCatQuestions.Count == 0) allCategoryQuestions.Remove(pickedCatQuestions);

        return question;
    }

    /// <summary>
    /// Draws without replacement from a copy of the pool, so a question that fails the test is
    /// skipped only for this call and stays in the pool for later calls.
    /// </summary>
    public QuestionData getNextIntelligentQuestion(List<int> bookIDsLeftOnShelf, int bookWormBookID) 
    {
        if (availableQuestionIds.Count > 0)
        {
            bool canProceedWithCurBook = false;
            List<int> availableQuestionIDs_cur = new List<int>(availableQuestionIds);

            while (availableQuestionIDs_cur.Count > 0)
            {
                int pickedQuestionIndex = UnityEngine.Random.Range(0, availableQuestionIDs_cur.Count);
                int questionID = availableQuestionIDs_cur[pickedQuestionIndex];
                QuestionData question = AllQuestionsData.getQuestion(questionID);

                availableQuestionIDs_cur.RemoveAt(pickedQuestionIndex);

                // Shelf questions are accepted without checking individual books.
                if (AnswerUtil.questionIDs_ShelfQuestions.Contains(question.ID) == true)
                {
                    canProceedWithCurBook = true;
                }
                else
                {
                    int[] bookWormQuestionIDs = AllBooksData.getBookData(bookWormBookID).QuestionIDs;

                    foreach (int bookId in bookIDsLeftOnShelf)
                    {
                        int[] questionIDs_curBookOnShelf = AllBooksData.getBookData(bookId).QuestionIDs;

                        // A question is useful when a shelf book and the bookworm's book disagree
                        // on it. For example, if the bookworm's book has questions {3,5} and a
                        // shelf book has {3}, question 3 is shared and splits nothing, while
                        // question 5 belongs only to the bookworm's book and qualifies.
                        if (questionIDs_curBookOnShelf.Contains(question.ID) != bookWormQuestionIDs.Contains(question.ID))
                        {
                            canProceedWithCurBook = true;
                            break;
                        }
                    }
                }

                if (canProceedWithCurBook == true)
                {
                    // Recording the ID as asked keeps the refill below from putting it back into
                    // the pool.
                    this.askedQuestionIds.Add(question.ID);
                    this.availableQuestionIds.Remove(question.ID);
                    return question;
                }
            }
        }

        //add all questions in ids
        foreach (QuestionData question in AllQuestionsData.allQuestions)
        {
            // Reached when the pool was empty or no pooled question passed the test. Every
            // question not yet asked and not already pooled is added, so pooled entries are not
            // duplicated.
            if (this.askedQuestionIds.Contains(question.ID) == false && this.availableQuestionIds.Contains(question.ID) == false)
                this.availableQuestionIds.Add(question.ID);
        }

        //pick a question
        if (availableQuestionIds.Count > 0)
        {
            // This fallback takes the first pooled ID without the usefulness check. Entries that
            // were already pooled stay ahead of the newly added ones, so this can be a question
            // that just failed the test.
            int questionID = availableQuestionIds[0];
            availableQuestionIds.RemoveAt(0);
            askedQuestionIds.Add(questionID);
            return AllQuestionsData.getQuestion(questionID);
        }

        // When every question has been asked, the caller gets a placeholder with -1 in its first
        // two arguments rather than null.
        return new QuestionData(-1, -1, "no quesiton can be used to remove remaining books", null);
    }

    /// <summary>
    /// Applies the same usefulness test as getNextIntelligentQuestion. Candidates come from the
    /// given IDs, or from every question still in the category lists when none are given. The
    /// accepted question is removed from its category list rather than from the ID pool.
    /// </summary>
    public QuestionData getNextIntelligentQuestionOld2(List<int> bookIDsLeftOnShelf, int bookWormBookID, int[] availableQuestionIDs)
    {
        bool canProceedWithCurBook = false;

        List<QuestionData> availableQuestions = new List<QuestionData>();
        if (availableQuestionIDs == null || availableQuestionIDs.Length == 0)
        {
            foreach (var catList in allCategoryQuestions)
            {
                availableQuestions.AddRange(catList);
            }
        }
        else//then must use questions of availableQuestionIDs only
        {
            foreach (var questionId in availableQuestionIDs)
            {
                availableQuestions.Add(AllQuestionsData.getQuestion(questionId));
            }
        }
        

        while (canProceedWithCurBook == false && availableQuestions.Count > 0)
        {
            QuestionData question = availableQuestions[UnityEngine.Random.Range(0, availableQuestions.Count)];
            availableQuestions.Remove(question);


            if (AnswerUtil.questionIDs_ShelfQuestions.Contains(question.ID) == true)
            {
                canProceedWithCurBook = true;
            }
            else
            {
                int[] bookWormQuestionIDs = AllBooksData.getBookData(bookWormBookID).QuestionIDs;

                foreach (int bookId in bookIDsLeftOnShelf)
                {
                    int[] questionIDs_curBookOnShelf = AllBooksData.getBookData(bookId).QuestionIDs;

                    if (questionIDs_curBookOnShelf.Contains(question.ID) != bookWormQuestionIDs.Contains(question.ID))
                    {
                        canProceedWithCurBook = true;
                        break;
                    }
                }
            }

            if (canProceedWithCurBook == true)
            {
                // The owning list is taken as the first one whose first question shares the picked
                // question's category.
                List<QuestionData> pickedCatQuestions = allCategoryQuestions.Where((catList) => catList[0].CategoryID == question.CategoryID).ElementAt(0);
                pickedCatQuestions.Remove(question);

                if (pickedCatQuestions.Count == 0) allCategoryQuestions.Remove(pickedCatQuestions);
                return question;
            }
        }
        return new QuestionData(-1, -1, "no quesiton can be used to remove remaining books", null);
    }

    /// <summary>
    /// Flattens all category lists into one candidate list, applies the same usefulness test, and
    /// removes the accepted question from the category list that holds it.
    /// </summary>
    public QuestionData getNextIntelligentQuestionOld(List<int> bookIDsLeftOnShelf, int bookWormBookID)
    {
        bool canProceedWithCurBook = false;

        List<QuestionData> availableQuestions = new List<QuestionData>();
        foreach (var catList in allCategoryQuestions)
        {
            availableQuestions.AddRange(catList);
        }

        while (canProceedWithCurBook == false && availableQuestions.Count > 0)
        {
            QuestionData question = availableQuestions[UnityEngine.Random.Range(0, availableQuestions.Count)];
            // The category list that holds the question, so the removal below takes it out there.
            List<QuestionData> pickedCatQuestions = allCategoryQuestions.First((catList) => catList.Contains(question));
            if (availableQuestions.Remove(question) == false)
            {
                continue;
            }

            if (AnswerUtil.questionIDs_ShelfQuestions.Contains(question.ID) == true)
            {
                canProceedWithCurBook = true;
            }
            else
            {
                int[] bookWormQuestionIDs = AllBooksData.getBookData(bookWormBookID).QuestionIDs;

                foreach (int bookId in bookIDsLeftOnShelf)
                {
                    int[] questionIDs_curBookOnShelf = AllBooksData.getBookData(bookId).QuestionIDs;

                    if (questionIDs_curBookOnShelf.Contains(question.ID) != bookWormQuestionIDs.Contains(question.ID))
                    {
                        canProceedWithCurBook = true;
                        break;
                    }
                }
            }


            if (canProceedWithCurBook == true)
            {
                pickedCatQuestions.Remove(question);

                // As in getNextRandomQuestion, an emptied category list is dropped.
                if (pickedCatQuestions.Count == 0) allCategoryQuestions.Remove(pickedCatQuestions);
                return question;
            }
        }
        return new QuestionData(-1, -1, "no quesiton can be used to remove remaining books", null);
    }
}
