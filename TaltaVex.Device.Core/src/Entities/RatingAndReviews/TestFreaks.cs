using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TaltaVex.Device.Entities.RatingAndReviews
{
    /// <summary>
    /// A page of reviews; the next page is read from NextPageUrl, empty on the last page.
    /// </summary>
    public class TestFreaksReviews
    {
        public ObservableCollection<Review> AllReviews { get; set; }

        public string NextPageUrl { get; set; }
    }

    public class Review
    {
        public string Author { get; set; }

        public string Title { get; set; }

        public string Text { get; set; }

        public DateTime Date { get; set; }

        public int Score { get; set; }
    }

    /// <summary>
    /// A page of questions with their answers; the next page is read from nextPageUrl.
    /// </summary>
    public class TestFreaksQuestions
    {
        public List<Question> list { get; set; }

        public string nextPageUrl { get; set; }
    }

    public class Question
    {
        public string Author { get; set; }

        public string Text { get; set; }

        public DateTime Date { get; set; }

        public List<Response> Responses { get; set; }
    }

    public class Response
    {
        public string Author { get; set; }

        public string Text { get; set; }

        public DateTime Date { get; set; }
    }
}
