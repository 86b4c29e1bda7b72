/*
 * Category id and text, set together by the constructor; both stay settable and neither is
 * checked.
 */
using System;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcCategorySdo
    {
        public SmcCategorySdo(Guid id, string text)
        {
            Id = id;
            Text = text;
        }
        public Guid Id { get; set; }

        public string Text { get; set; }
    }
}
