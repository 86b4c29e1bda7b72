/*
 * Carries the inputs of a newsletter deep copy and sorts the outcome of an email upload into
 * per-category address lists, which it can then flatten into one deduplicated list to store. The
 * copy request supplies the new newsletter id, a map from each source media id to its replacement
 * id, and the new name. Section and content copies read that map when they rebuild linked media.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.EmailUploader;
using Eltaria.DataObject.Exceptions;
using Eltaria.DataObject.Facilitator.Prefill;
using Eltaria.DataObject.FunctionalTrigram;
using Eltaria.DataObject.Import;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Newsletter.Smartfeed.Parameter;
using Eltaria.DataObject.Tools.Pagination;
using Eltaria.DataObject.User;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Newsletter;

public class NewsletterDeepCopyRequestSdo : DeepCopyRequestSdo
{
    public Guid NewNlId { get; set; }
    public Dictionary<Guid, Guid> MediaNewIdDico { get; set; }
    public string NewName { get; set; }
}

public class NewsletterEmailUploadResultSdo : EmailUploaderResultSdo
{
    public List<string> EmailInvalidInCopList { get; set; }
    public List<string> EmailDesactivatedInCopList { get; set; }
    public List<string> EmailInClientNetworkCopsList { get; set; }
    public List<UserLightSdo> AllUsersInCop { get; set; }
    public List<UserLightSdo> AllUsersInOtherCop { get; set; }
    public List<string> EmailInCopAcceptingList;
    public List<string> EmailInCopNotAcceptingList { get; set; }
    public List<string> EmailNotRegisterInCopList { get; set; }

    /// <summary>
    /// Concatenates six category lists and removes duplicates with the default string comparer,
    /// which is case-sensitive, so "A@x" and "a@x" both stay. Every list must be non-null, because
    /// AddRange throws on null.
    /// </summary>
    public List<string> CleanMailToSave()
    {
        List<string> retval = new();
        retval.AddRange(EmailInCopAcceptingList);
        retval.AddRange(EmailNotRegisterInCopList);
        retval.AddRange(EmailInClientNetworkCopsList);
        retval.AddRange(EmailDesactivatedInCopList);
        retval.AddRange(EmailInvalidInCopList);
        retval.AddRange(EmailInCopNotAcceptingList);
        return retval.Distinct().ToList();
    }

    /// <summary>
    /// Same as CleanMailToSave, plus the inherited InvalidEmailList, which is added first.
    /// </summary>
    public List<string> SourceMailToSave()
    {
        List<string> retval = new();
        retval.AddRange(InvalidEmailList);
        retval.AddRange(EmailInCopAcceptingList);
        retval.AddRange(EmailNotRegisterInCopList);
        retval.AddRange(EmailInClientNetworkCopsList);
        retval.AddRange(EmailDesactivatedInCopList);
        retval.AddRange(EmailInvalidInCopList);
        retval.AddRange(EmailInCopNotAcceptingList);
        return retval.Distinct().ToList();
    }
}
