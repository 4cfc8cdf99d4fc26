using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A comment section: its rows, the row being edited and the default access level.</summary>
    public class CommentsVo
    {
        public string index { get; set; }
        public string Name { get; set; }
        public string commentType { get; set; }
        public string DefaultAccessLevel { get; set; }
        public bool CommentDivVisible { get; set; }
        public List<CommentsModelVo> CommentList { get; set; }
        public CommentsModelVo editComment { get; set; }
    }
}
