using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ObdeNia
{
    /// <summary>
    /// Extension methods used by the compiler, the web maker and the editors.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// ForEach with the index of the item.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            int i = 0;
            foreach (T item in source) action(item, i++);
        }

        /// <summary>
        /// The first item, or defaultValue when there is none.
        /// </summary>
        public static T FirstOrDefault<T>(this IEnumerable<T> source, T defaultValue)
        {
            foreach (T item in source) return item;
            return defaultValue;
        }

        /// <summary>
        /// Every item of a tree in pre-order: an item, then its children.
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> childSelector)
        {
            foreach (T item in source)
            {
                yield return item;
                IEnumerable<T> children = childSelector(item);
                if (children == null) continue;
                foreach (T child in children.Flatten(childSelector)) yield return child;
            }
        }

        /// <summary>
        /// "Příliš" gives "Prilis".
        /// </summary>
        public static string RemoveDiacritics(this string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public static string RemoveWhiteChars(this string text)
        {
            return Regex.Replace(text, @"\s", "");
        }
    }
}
