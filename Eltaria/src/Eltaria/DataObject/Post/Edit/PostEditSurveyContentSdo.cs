/*
 * Holds the editable display content of a survey: header, title, description and button colours
 * and texts, vote, submit and terms labels, result texts and a tile list. Colours are stored as
 * plain strings with no format check here. Tiles starts as an empty list, so it can be appended to
 * without a null check, while every string stays null until assigned.
 */
using Eltaria.DataObject.Post.PostSoc;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit
{
    public class PostEditSurveyContentSdo : PostEditContentSdo
    {
        #region Properties

        public string HeaderText { get; set; }
        public string HeaderTextColor { get; set; }
	    public string HeaderBgColor { get; set; }
	    public string TitleTextColor { get; set; }
	    public string TitleBgColor { get; set; }
	    public string DescriptionTextColor { get; set; }
	    public string DescriptionBgColor { get; set; }
	    public string ButtonTextColor { get; set; }
	    public string ButtonBgColor { get; set; }
        public string ButtonText { get; set; }
        public string VoteText { get; set; } 
	    public string SubmitText { get; set; }
	    public string CguTitle { get; set; }
	    public string Cgu { get; set; }
	    public string SubmitTitle { get; set; }
	    public string VoteTitle { get; set; }
	    public string TextDeliberation { get; set; }
        public string TextWinners { get; set; }
        public List<PostSocContentTileSdo> Tiles { get; set; } = new List<PostSocContentTileSdo>();

        #endregion
    }
}
