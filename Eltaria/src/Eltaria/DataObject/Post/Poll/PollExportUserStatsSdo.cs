/*
 * Poll user export row with a permalink, the user's email and names, and a date.
 */
using System;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollExportUserStatsSdo
    {
        public string Permalink { get; set; }
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public DateTime Date { get; set; }
    }
}
