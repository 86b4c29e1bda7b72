/*
 * Response type that adds one PostTagAdminSdo, a collection of LanguageSdo values and a
 * DefaultCulture string to ControllerResponsePcl. No constructor sets these three properties, so
 * they stay null until a caller assigns them.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Tag
{
    using System.Collections.Generic;

    using Eltaria.DataObject.Language;
    using Eltaria.DataObject.Tag;

    public class PostTagDetailResponsePcl : ControllerResponsePcl
    {
        public PostTagDetailResponsePcl()
        {
        }

        public PostTagDetailResponsePcl(bool s)
            : base(s)
        {
        }

        public PostTagDetailResponsePcl(bool s, string m)
            : base(s, m)
        {
        }

        public PostTagAdminSdo Tag { get; set; }

        public IEnumerable<LanguageSdo> AvailableLanguages { get; set; }

        public string DefaultCulture { get; set; }
    }
}
