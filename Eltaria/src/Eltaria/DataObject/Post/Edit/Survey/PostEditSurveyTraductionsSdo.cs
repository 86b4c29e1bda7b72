/*
 * Translated texts of a survey post: header, title, description, button, reward, submit,
 * explanation, project, terms, vote, deliberation and winner texts, tiles and a proposition
 * content.
 */
using Eltaria.DataObject.Post.Edit.Questionary;
using Eltaria.DataObject.Post.PostSoc;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Survey
{
    public class PostEditSurveyTraductionsSdo
    {
        public string HeaderText { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ButtonText { get; set; }
        public string RewardHeader { get; set; }
        public string RewardTitle { get; set; }
        public string SubmitText { get; set; }
        public string Explication { get; set; }
        public string ProjectName { get; set; }
        public string ProjectDesc { get; set; }
        public string CguTitle { get; set; }
        public string VoteText { get; set; }
        public string VoteTitle { get; set; }
        public string SubmitTitle { get; set; }
        public string TextDeliberation { get; set; }
        public string TextWinners { get; set; }
        public List<PostSocContentTileSdo> Tiles { get; set; }

        public PostQuizzPropositionContentSdo Proposition { get; set; }
        /// <summary>
        /// Held as a string, as is NbPropositonPlural beside it.
        /// </summary>
        public string NbProposition { get; set; }
        public string NbPropositonPlural { get; set; }
    }
}
