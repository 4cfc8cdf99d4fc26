/*
 * Holds one comment row for the screens: the saved comment fields plus deleted and history flags,
 * a logging field, a script string and the list of access levels offered.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>One comment row of a comment section, as the screens hold it.</summary>
    public class CommentsModelVo
    {
        public string AccessLevel { get; set; }
        public string ApplicationType { get; set; }
        public bool CmntDeleted { get; set; }
        /// <summary>
        /// Nullable here, unlike in CommentDtoVO, so a row can have no number yet; LastUpdTs is
        /// also a string rather than a DateTime.
        /// </summary>
        public int? CommentNbr { get; set; }
        public string CommentTxt { get; set; }
        public string commentType { get; set; }
        public bool DelAllowed { get; set; }
        public bool EditableComment { get; set; }
        public bool IsHistory { get; set; }
        public string LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public List<SelectListItemVo> ListAccessLevel { get; set; }
        public string LogDel { get; set; }
        public string OfficeId { get; set; }
        public string Popupscript { get; set; }
        public int TempRowIndex { get; set; }
        public string WorkstationId { get; set; }
    }
}
