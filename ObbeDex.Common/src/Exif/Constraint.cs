/*
 * Fluent helpers that build a list of constraint filters, so Constraint.Is("a").And("b") yields
 * two ConstraintFilterOption entries.
 */
using System.Collections.Generic;
using ObbeDex.Common.Exif.CommandlineOptions;

namespace ObbeDex.Common.Exif
{
    public static class Constraint
    {
        public static IList<ConstraintFilterOption> Is(string constraint)
        {
            return new List<ConstraintFilterOption>
                               {
                                   new ConstraintFilterOption(constraint)
                               };
        }

        /// <summary>
        /// Adds to and returns the same list, which lets calls chain; a null list starts a new one.
        /// </summary>
        public static IList<ConstraintFilterOption> And(this IList<ConstraintFilterOption> filters, string constraint)
        {
            if (filters == null) filters = new List<ConstraintFilterOption>();

            filters.Add(new ConstraintFilterOption(constraint));
            return filters;
        }
    }
}
