/*
 * Model for one comment row, built from either a CommentVO or a CommentsModelVo and turned back
 * into a CommentsModelVo by ToCommentsModelVo. The CommentsModelVo constructor and
 * ToCommentsModelVo copy the same seventeen fields in opposite directions, converting
 * ListAccessLevel between SelectListItem and its VO form through extension methods. The CommentVO
 * constructor copies fewer fields and turns its "Y"/"N" string flags into bools. WgtGrpNo, InvNo,
 * SuppNo, SuppType, VIN and IsEditDeleteAllowed are copied by neither path, so they are lost when
 * a model goes through CommentsModelVo.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    public class CommentsModel : BaseViewModel
    {
        /// <summary> Copy values from the comment VO to this model. </summary> 
        public CommentsModel(CommentVO commentVo)
        {
            // Fields not copied here keep their defaults: CmntDeleted, EditableComment,
            // TempRowIndex and ListAccessLevel stay false, 0 or null, and LastUpdTs, OfficeId,
            // Popupscript and WorkstationId stay null.
            AccessLevel     = commentVo.AccessLevel; 
            // The VO names this field AppType, while this model calls it ApplicationType.
            ApplicationType = commentVo.AppType;
            CommentNbr      = commentVo.CommentNbr;
            CommentTxt      = commentVo.CommentTxt;
            commentType     = commentVo.CommentType;
            // A flag becomes true only for exactly "Y"; "N", "y", an empty string or null all give
            // false. IsHistory below follows the same rule.
            DelAllowed      = commentVo.DelAllowed == "Y";
            LastUpdUserid   = commentVo.LastUpdUserid;
            LogDel          = commentVo.LogDel;
            IsHistory       = commentVo.HistFlag == "Y";
        }

        /// <summary> Copy values from the comments model VO to this model. </summary> 
        public CommentsModel(CommentsModelVo commentsModelVo)
        {
            AccessLevel         = commentsModelVo.AccessLevel; 
            ApplicationType     = commentsModelVo.ApplicationType;
            CmntDeleted         = commentsModelVo.CmntDeleted;
            CommentNbr          = commentsModelVo.CommentNbr;
            CommentTxt          = commentsModelVo.CommentTxt;
            commentType         = commentsModelVo.commentType;
            DelAllowed          = commentsModelVo.DelAllowed;
            EditableComment     = commentsModelVo.EditableComment;
            IsHistory           = commentsModelVo.IsHistory;
            LastUpdTs           = commentsModelVo.LastUpdTs;
            LastUpdUserid       = commentsModelVo.LastUpdUserid;
            // The VO access-level list is turned into SelectListItem entries for the access level
            // dropdown. ToCommentsModelVo reverses this conversion.
            ListAccessLevel     = commentsModelVo.ListAccessLevel.ToSelectListItems();
            LogDel              = commentsModelVo.LogDel;
            OfficeId            = commentsModelVo.OfficeId;
            Popupscript         = commentsModelVo.Popupscript;
            TempRowIndex        = commentsModelVo.TempRowIndex;
            WorkstationId       = commentsModelVo.WorkstationId;
        }

        public CommentsModel() {}

        /// <summary> Copy values from this model to the comment VO. </summary> 
        public CommentsModelVo ToCommentsModelVo()
        {
            CommentsModelVo vo = new CommentsModelVo();

            vo.AccessLevel          = this.AccessLevel; 
            vo.ApplicationType      = this.ApplicationType;
            vo.CmntDeleted          = this.CmntDeleted;
            vo.CommentNbr           = this.CommentNbr;
            vo.CommentTxt           = this.CommentTxt;
            vo.commentType          = this.commentType;
            vo.DelAllowed           = this.DelAllowed;
            vo.EditableComment      = this.EditableComment;
            vo.IsHistory            = this.IsHistory;
            vo.LastUpdTs            = this.LastUpdTs;
            vo.LastUpdUserid        = this.LastUpdUserid;
            // Reverse of the conversion in the CommentsModelVo constructor. A model built from a
            // CommentVO reaches this line with ListAccessLevel still null.
            vo.ListAccessLevel      = this.ListAccessLevel.ToSelectListItemVos();
            vo.LogDel               = this.LogDel;
            vo.OfficeId             = this.OfficeId;
            vo.Popupscript          = this.Popupscript;
            vo.TempRowIndex         = this.TempRowIndex;
            vo.WorkstationId        = this.WorkstationId;
            return vo;
        }

        [Display(Name = nameof(AppResources.lblAccessLevel), ResourceType = typeof(AppResources))]
        public string AccessLevel { get; set; }

        public string ApplicationType { get; set; }

        /// <summary>
        /// Nullable, so a comment that has not been saved yet can have no number.
        /// CommentsVM.getCommentList turns null into 0.
        /// </summary>
        public int? CommentNbr { get; set; }

        [Display(Name = nameof(AppResources.lblComment), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CommentTxt)]
        public string CommentTxt { get; set; }

        [Display(Name = nameof(AppResources.lblDeleteAllowed), ResourceType = typeof(AppResources))]
        public bool DelAllowed { get; set; }

        public bool EditableComment { get; set; }

        [Display(Name = nameof(AppResources.hdrTimeStamp), ResourceType = typeof(AppResources))]
        public string LastUpdTs { get; set; }

        [Display(Name = nameof(AppResources.lblUserId), ResourceType = typeof(AppResources))]
        public string LastUpdUserid { get; set; }

        public string LogDel { get; set; }

        public string OfficeId { get; set; }

        public int TempRowIndex { get; set; }

        public string WorkstationId { get; set; }

        public bool            CmntDeleted       { get; set; }
        public string          commentType       { get; set; }
        public List<SelectListItem> ListAccessLevel   { get; set; }
        public bool            IsHistory         { get; set; }

        //This Variable is used to store the script to print popup for JS.
        public string Popupscript { get; set; }

        // variable needed in Supplements to add comments to selected weight group
        public string WgtGrpNo { get; set; }
        /// <summary>
        /// These supplement fields are set only directly on the model; neither constructor nor
        /// ToCommentsModelVo carries them.
        /// </summary>
        public string InvNo { get; set; }
        public string SuppNo { get; set; }
        public string SuppType { get; set; }
        public string VIN { get; set; }

        /// <summary>
        /// Defaults to false. CommentsVM.SetComment sets it to false when the comment number is
        /// above zero.
        /// </summary>
        public bool IsEditDeleteAllowed { get; set; }
    }
}
