/*
 * Edit payload for an app category, whose only validity rule is a non-negative Position.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.MyApps.Admin
{
    public class MyAppCategoryEditSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public List<MyAppCategoryContentSdo> Content { get; set; }
        public int Position { get; set; }
        public Guid CopId { get; set; }

        public bool IsValid()
        {
            // Zero is accepted. Content is not inspected, so a null or empty list still passes.
            if (Position < 0) return false;

            return true;
        }
    }
}
