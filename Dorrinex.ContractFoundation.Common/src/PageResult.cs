/*
 * Wraps one page of items of type T together with its paging figures for data-contract
 * serialization. The constructors copy the given sequence into a new list, so later additions to
 * the source do not reach Result.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace Dorrinex.ContractFoundation.Common
{
    [DataContract]
    public class PageResult<T>
    {
        #region c'tors

        /// <summary>
        /// Leaves Result null and every count at zero.
        /// </summary>
        public PageResult()
        {
        }

        /// <summary>
        /// Leaves ItemsCount at 0, which ToString then reports as the total.
        /// </summary>
        public PageResult(IEnumerable<T> result,
            int currentPage, int pageSize, int pageCount)
        {
            // Throws ArgumentNullException when result is null.
            Result = new List<T>(result);
            CurrentPage = currentPage;
            PageSize = pageSize;
            PageCount = pageCount;
        }

        public PageResult(IEnumerable<T> result,
            int currentPage, int pageSize, int pageCount, int itemsCount)
        {
            Result = new List<T>(result);
            CurrentPage = currentPage;
            PageSize = pageSize;
            PageCount = pageCount;
            ItemsCount = itemsCount;
        }
        #endregion
        [DataMember]
        public int CurrentPage { get; set; }

        [DataMember]
        public int PageCount { get; set; }

        [DataMember]
        public int PageSize { get; set; }

        [DataMember]
        public int ItemsCount { get; set; }

        [DataMember]
        public List<T> Result { get; set; }

        public override string ToString()
        {
            // Builds a German summary, for example "PageResult<String> mit Seite 2, Seitengröße
            // 10, Gesamtdatensätze 45"; PageCount is left out.
            return String.Format(
                "PageResult<{0}> mit Seite {1}, Seitengröße {2}, Gesamtdatensätze {3}",
                typeof (T).Name, CurrentPage, PageSize, ItemsCount);
        }
    }
}
