namespace Credits
{
    public class DuractionModel
    {
        public string Duraction {get;set;}
        public string Distance { get; set; }
        public string Duration { get; set; }
    }
}
