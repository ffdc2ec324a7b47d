/*
 * Sort key for document category names. Categories with fewer leading spaces order first, and ties
 * fall back to a case-sensitive, invariant-culture comparison of the whole string, leading spaces
 * included.
 */
using System;

namespace melretix.Application.Framework
{
    public class DocumentCategoryName : IComparable<DocumentCategoryName>
    {
        public string Category;

        public DocumentCategoryName(string category)
        {
            this.Category = category;
        }

        /// <summary>
        /// Example: "Zeta" has no leading spaces and orders before " Alpha", which has one, because
        /// 0 - 1 is negative.
        /// </summary>
        public int CompareTo(DocumentCategoryName other)
        {
            var other_space = 0;
            var space_scounter = 0;

            for (int i = 0; i < other.Category.Length && other.Category[i] == ' '; ++i)
            {
                ++other_space;
            }

            for (int i = 0; i < this.Category.Length && this.Category[i] == ' '; ++i)
            {
                ++space_scounter;
            }

            if (space_scounter != other_space)
            {
                return space_scounter - other_space;
            }

            return _string_comparer.Compare(Category, other.Category);
        }

        private static StringComparer _string_comparer = StringComparer.Create(System.Globalization.CultureInfo.InvariantCulture, false);
    }
}
