/*
 * Carries one saved comment: its text, type, access level, number, last-update time and user, and
 * the office and workstation it belongs to; it holds no logic.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A comment as it is saved; DelAllowed is "Y" or "N".</summary>
    public class CommentDtoVO
    {
        public int TempRowIndex { get; set; }
        public string CommentTxt { get; set; }
        public string CommentType { get; set; }
        public string ApplicationType { get; set; }
        public string AccessLevel { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public int CommentNbr { get; set; }
        /// <summary>
        /// A string flag here, while CommentsModelVo holds DelAllowed as a bool.
        /// </summary>
        public string DelAllowed { get; set; }
        public bool EditableComment { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }
    }
}
