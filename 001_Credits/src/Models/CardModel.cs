namespace Credits.Models
{
    /// <summary>
    /// A question card of the game.
    /// </summary>
    public class CardModel
    {
        public int CardId { get; set; }

        public bool IsFinal { get; set; }

        /// <summary>
        /// Credits for finishing the game.
        /// </summary>
        public double CoinsAward { get; set; }

        public int SerialNumberInDeckCards { get; set; }

        public QuestionModel Question { get; set; } = new QuestionModel();
    }

    public class QuestionModel
    {
        public string QuestionText { get; set; }

        /// <summary>
        /// Hex colour, "#RRGGBB".
        /// </summary>
        public string BackgroundColor { get; set; }
    }
}
