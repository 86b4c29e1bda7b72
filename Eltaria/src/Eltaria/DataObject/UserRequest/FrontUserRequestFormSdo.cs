/*
 * Builds the front-end view of a request form for one display culture. It copies the form's scalar
 * settings and picks content in that culture, falling back to the first entry. It sorts the
 * questions by Order and wraps each one, flagging the first as the subject when the form uses its
 * subject as the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.UserRequest
{
    public class FrontUserRequestFormSdo
    {
        /// <summary>
        /// Leaves every property at its default; only StartDate gets a non-default value, the
        /// current UTC time.
        /// </summary>
        public FrontUserRequestFormSdo() {}

        public FrontUserRequestFormSdo(UserRequestFormSdo form, string userDisplayCulture)
        {
            UrfId = form.UrfId;
            StartDate = form.StartDate;
            EndDate = form.EndDate;
            ResponseTime = form.ResponseTime;
            ResolutionTime = form.ResolutionTime;
            UseSubjectAsName = form.UseSubjectAsName;
            UseSinglePage = form.UseSinglePage;
            // If ContentList is empty, both lookups give null, so Content is null.
            Content = form
                          .ContentList
                          .FirstOrDefault(c => c.Culture == userDisplayCulture)
                      ?? form
                          .ContentList
                          .FirstOrDefault();
            // The index i is taken after sorting, so the question with the lowest Order gets the
            // subject flag; with Orders 3, 1 and 2, the question with Order 1 is i == 0.
            QuestionList = form
                .QuestionList
                .OrderBy(q => q.Order)
                .Select((q, i) => new FrontUserRequestFormQuestionSdo(q, userDisplayCulture, form.UseSubjectAsName && i == 0))
                .ToList();
        }

        public Guid UrfId                                 { get; set; }
        /// <summary>
        /// The mapping constructor always overwrites this default with the form's value.
        /// </summary>
        public DateTime StartDate                         { get; set; } = DateTime.UtcNow;
        public DateTime? EndDate                          { get; set; }

        public UserRequestFormTimePeriodSdo ResponseTime   { get; set; }
        public UserRequestFormTimePeriodSdo ResolutionTime { get; set; }

        public bool UseSubjectAsName { get; set; }
        public bool UseSinglePage    { get; set; }

        public UserRequestFormContentSdo Content       { get; set; }
        public List<FrontUserRequestFormQuestionSdo> QuestionList { get; set; }
    }
}
