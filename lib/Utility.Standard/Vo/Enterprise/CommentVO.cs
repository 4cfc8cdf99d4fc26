namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A stored comment as a service returns it; the flags are "Y" or "N".</summary>
    public class CommentVO
    {
        public string AccessLevel { get; set; }
        public string AppType { get; set; }
        public int? CommentNbr { get; set; }
        public string CommentTxt { get; set; }
        public string CommentType { get; set; }
        public string DelAllowed { get; set; }
        public string LastUpdUserid { get; set; }
        public string LogDel { get; set; }
        public string HistFlag { get; set; }
    }
}
