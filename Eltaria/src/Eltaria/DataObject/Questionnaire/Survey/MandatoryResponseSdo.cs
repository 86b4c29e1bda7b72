/*
 * The required part of a survey proposition: a picture upload, the title, the description, an
 * optional category and an external video URL.
 */
using System;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class MandatoryResponseSdo
    {
        public MediaUploadSdo ProjectPicture { get; set; }
        public string ProjectTitle { get; set; }
        public string ProjectDescription { get; set; }
        public Guid? CategoryId { get; set; }
        public string ExternalVideoUrl { get; set; }

        public void CleanUserHtml()
        {
            // The null-conditional calls leave null fields null. The description passes true to
            // CleanContentEditableHtml and the title does not, so the two fields are cleaned with
            // different settings.
            ProjectTitle = ProjectTitle?.CleanContentEditableHtml();
            ProjectDescription = ProjectDescription?.CleanContentEditableHtml(true);
        }
    }
}
