/*
 * View model for a block of comments. It holds a list of CommentsModel rows plus an optional
 * comment being edited, and converts to and from CommentsVo. getCommentList turns the current rows
 * into CommentDtoVO objects and skips rows flagged as deleted. SetCommentList and SetComment map
 * DTOs back into models, and GetCommentsModelFromVO wraps each CommentVO with the CommentsModel
 * constructor. Flags move between bool and the "Y"/"N" strings the DTOs use.
 */
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Comments
{
    public class CommentsVM : BaseViewModel
    {
        /// <summary> Copy values from the comments VO into this model. </summary> 
        public CommentsVM(CommentsVo commentsVo)
        {
            // Only these five fields are copied; CommentList and editComment stay null after this
            // constructor.
            index               = commentsVo.index;
            Name                = commentsVo.Name;
            commentType         = commentsVo.commentType;
            DefaultAccessLevel  = commentsVo.DefaultAccessLevel;
            CommentDivVisible   = commentsVo.CommentDivVisible;
        }

        /// <summary> Copy values from this model into the comment VO. </summary> 
        public CommentsVo ToCommentsVo()
        {
            CommentsVo vo = new CommentsVo();

            vo.DefaultAccessLevel   = this.DefaultAccessLevel;
            vo.index                = this.index;
            vo.Name                 = this.Name;
            vo.commentType          = this.commentType;
            // CommentList is used without a null check here, unlike editComment on the next line.
            vo.CommentList          = this.CommentList.ToVOs();
            // A null editComment gives a null vo.editComment through the null-conditional operator
            // instead of calling ToCommentsModelVo.
            vo.editComment          = this.editComment?.ToCommentsModelVo();
            vo.CommentDivVisible    = this.CommentDivVisible;
            return vo;
        }

        public CommentsVM() {}

        public string index { get; set; }

        public string Name { get; set; }

        public string commentType { get; set; }

        public List<CommentsModel> CommentList { get; set; }

        public CommentsModel editComment { get; set; }

        public string DefaultAccessLevel { get; set; }

        public bool CommentDivVisible { get; set; }

        public List<CommentDtoVO> getCommentList()
        {
            var lstCmntDto  = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;

            // CommentList must be non-null before calling; a foreach over a null list throws
            // NullReferenceException.
            foreach (var commentItem in CommentList)
            {
                // A fresh DTO is created on every pass but added only for rows that are not
                // deleted, so with three rows and one deleted the result has two entries.
                commentDto = new CommentDtoVO();
                if (!commentItem.CmntDeleted)
                {
                    // Every outgoing row gets TempRowIndex 0 instead of the model's own value.
                    commentDto.TempRowIndex     = 0;
                    commentDto.CommentTxt       = commentItem.CommentTxt;
                    commentDto.CommentType      = commentItem.commentType;
                    commentDto.AccessLevel      = commentItem.AccessLevel;
                    commentDto.LastUpdTs        = StringUtil.ConvertToDateTime(commentItem.LastUpdTs);
                    commentDto.LastUpdUserid    = commentItem.LastUpdUserid;
                    // CommentNbr is an int? and is boxed into Convert.ToInt32(object), so a null
                    // number becomes 0 and 42 stays 42.
                    commentDto.CommentNbr       = Convert.ToInt32(commentItem.CommentNbr);
                    // The reverse of SetComment, where only "Y" maps back to true.
                    commentDto.DelAllowed       = commentItem.DelAllowed ? "Y" : "N";
                    lstCmntDto.Add(commentDto);
                }
            }
            return lstCmntDto;
        }

        public List<CommentsModel> SetCommentList(List<CommentDtoVO> commentVOList)
        {
            var commentModelList = new List<CommentsModel>();
            foreach (var commentVO in commentVOList)
            {
                // Output order follows the input order, one model per DTO.
                commentModelList.Add(SetComment(commentVO));
            }
            return commentModelList;
        }

        public CommentsModel SetComment(CommentDtoVO commentVO)
        {
            var commentItem                 = new CommentsModel();
            // Every mapped row starts with TempRowIndex 0, matching getCommentList.
            commentItem.TempRowIndex        = 0;
            commentItem.CommentTxt          = commentVO.CommentTxt;
            commentItem.ApplicationType     = commentVO.ApplicationType;
            commentItem.commentType         = commentVO.CommentType;
            commentItem.AccessLevel         = commentVO.AccessLevel;
            commentItem.LastUpdTs           = StringUtil.DateTimeToString(commentVO.LastUpdTs);
            commentItem.LastUpdUserid       = commentVO.LastUpdUserid;
            commentItem.CommentNbr          = StringUtil.ConvertToInt(commentVO.CommentNbr);
            // True only for exactly "Y"; any other value, including null, gives false.
            commentItem.DelAllowed          = commentVO.DelAllowed == "Y";
            commentItem.EditableComment     = commentVO.EditableComment;
            commentItem.OfficeId            = commentVO.OfficeId;
            commentItem.WorkstationId       = commentVO.WorkstationId;

            // A comment with a positive number, such as 17, is marked as not open to edit or
            // delete.
            if (commentVO.CommentNbr > 0)
            {
                commentItem.IsEditDeleteAllowed = false;
            }

            return commentItem;
        }

        // Get the comment models built from a list of comment VOs
        public List<CommentsModel> GetCommentsModelFromVO(List<CommentVO> commentVOList)
        {
            var commentModelList = new List<CommentsModel>();

            foreach (var commentVO in commentVOList)
            {
                // The CommentVO constructor turns the "Y" string flags into bools, so each
                // resulting model has DelAllowed and IsHistory set from those strings.
                var commentItem = new CommentsModel(commentVO);

                //Adding To List
                commentModelList.Add(commentItem);
            }

            return commentModelList;
        }
    }
}
