using System;

namespace Lornebex.Models
{
    /// <summary>
    /// Row set of code list items with lookups. Every Find returns the first match, or null if none
    /// matches.
    /// </summary>
    public class ListSet : BaseSet<ListRow>
    {
        /// <summary>
        /// Поиск по значению первичного ключа.
        /// </summary>
        /// <param name="itemKey">Значение первичного ключа.</param>
        public ListRow Find(Guid itemKey)
        {
            // An empty key never matches, even if some row has an empty f_item_uid.
            if (itemKey == Guid.Empty)
                return null;
            foreach (ListRow row in rows)
            {
                if (row.f_item_uid == itemKey)
                    return row;
            }
            return null;
        }
        /// <summary>
        /// Поиск по значению внешнего и внутреннего ключа.
        /// </summary>
        /// <param name="listKey">Значение внешнего ключа.</param>
        /// <param name="itemID">Значение внутреннего ключа.</param>
        public ListRow Find(Guid listKey, int itemID)
        {
            foreach (ListRow row in rows)
            {
                if (row.f_list_uid == listKey && row.f_item_id == itemID)
                    return row;
            }
            return null;
        }
        /// <summary>
        /// Поиск записи по значениию внутреннего ключа.
        /// </summary>
        /// <param name="itemID">Значение внутреннего ключа.</param>
        public ListRow Find(int itemID)
        {
            foreach (ListRow row in rows)
            {
                if (row.f_item_id == itemID)
                    return row;
            }
            return null;
        }
        /// <summary>
        /// Exact, case-sensitive match. A null code matches rows whose f_code is null.
        /// </summary>
        public ListRow FindByCode(string code)
        {
            foreach (ListRow row in rows)
            {
                if (row.f_code == code)
                    return row;
            }
            return null;
        }
        /// <summary>
        /// Case-insensitive match using the current culture's ToUpper. Both des and every
        /// f_item_ldes checked before a match must be non-null.
        /// </summary>
        public ListRow FindByDescription(string des)
        {
            foreach (ListRow row in rows)
            {
                if (row.f_item_ldes.ToUpper() == des.ToUpper())
                    return row;
            }
            return null;
        }
        /// <summary>
        /// Выборка по значению внешнего ключа.
        /// </summary>
        /// <param name="listKey">Значение внешнего ключа.</param>
        public ListSet Select(Guid listKey)
        {
            ListSet res = new ListSet();
            if (listKey == Guid.Empty)
                return res;
            foreach (ListRow row in rows)
            {
                if (row.f_list_uid == listKey)
                    res.NewRow(row);
            }
            return res;
        }
        /// <summary>
        /// Поиск записи по индексу в списке.
        /// </summary>
        /// <param name="itemIndex">Индекс в основном списке.</param>
        public ListRow FindByIndex(int itemIndex)
        {
            int i = 0;
            foreach (ListRow row in rows)
            {
                if (i == itemIndex)
                    return row;
                i++;
            }
            return null;
        }
    }
}
