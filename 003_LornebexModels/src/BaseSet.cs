/*
 * Holds a list of rows of one BaseRow type and adds list operations: adding, inserting, adding
 * clones, removing, finding neighbours, and sorting or deduplicating by property names resolved
 * through BaseRow.GetValue at run time. The non-generic base lets code ask for the row type
 * without knowing T. Rows returns the very list the set uses, so any change made through it acts
 * on the set.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Lornebex.Models
{

    public abstract class BaseSet
    {
        public abstract Type GetRowType();
    }
    public class BaseSet<T> : BaseSet, IEnumerable<T> where T : BaseRow, new()
    {
        public override Type GetRowType()
        {
            return typeof(T);
        }
        /// <summary>
        /// Keeps the first row of each group whose listed properties all match and removes the
        /// rest. For rows A(x=1), B(x=2) and C(x=1) compared on x, A collects C, B collects
        /// nothing, C is skipped because it is already marked, and C is removed. A null or empty
        /// list changes nothing.
        /// </summary>
        public void RemoveDuplicates(List<string> propertyNames)
        {
            if (propertyNames == null)
                return;
            if (propertyNames.Count == 0)
                return;

            var duplicates = new BaseSet<T>();
            foreach (var item in rows)
            {
                if (duplicates.IndexOf(item) >= 0)
                    continue;
                var d = GetDuplicateRows(item, propertyNames);
                duplicates.AddRows(d);
            }
            // Removal waits until the scan ends, because removing from rows while foreach walks
            // the list would throw.
            RemoveRows(duplicates);
        }
        private BaseSet<T> GetDuplicateRows(T row, List<string> properties)
        {
            var duplicates = new BaseSet<T>();
            foreach (var item in rows)
            {
                if (item == row)
                    continue;
                bool dup = true;
                foreach (string prop in properties)
                {
                    var v1 = row.GetValue(prop);
                    var v2 = item.GetValue(prop);
                    // Boxed values are compared by reference first and then by Equals, so two
                    // nulls match and a null against a value does not. An unknown property name
                    // gives null on both sides and therefore counts as a match.
                    if (v1 != v2)
                    {
                        if (v1 == null || !v1.Equals(v2))
                        {
                            dup = false;
                            break;
                        }
                    }
                }
                if (dup)
                    duplicates.Add(item);
            }
            return duplicates;
        }
        public void SortByDate(string propertyName)
        {
            SortByDate(propertyName, false);
        }
        public void SortByDate(string propertyName, bool desc)
        {
            // Every row must hold a DateTime in the property; a null value or an unknown name
            // fails the unboxing cast and throws. List.Sort is not stable, so rows with equal
            // dates may change order.
            rows.Sort((p1, p2) =>
           {
               DateTime d1 = (DateTime)p1.GetValue(propertyName);
               DateTime d2 = (DateTime)p2.GetValue(propertyName);
               if (desc)
               {
                   DateTime d = d1;
                   d1 = d2;
                   d2 = d;
               }
               return d1.CompareTo(d2);
           });
        }
        public void SortByString(string propertyName)
        {
            SortByString(propertyName, false);
        }
        public void SortByString(string propertyName, bool desc)
        {
            // Compares with the current culture's rules, and a null string in the first operand
            // throws.
            rows.Sort((p1, p2) =>
            {
                string d1 = (string)p1.GetValue(propertyName);
                string d2 = (string)p2.GetValue(propertyName);
                if (desc)
                {
                    string d = d1;
                    d1 = d2;
                    d2 = d;
                }
                return d1.CompareTo(d2);
            });
        }
        public void SortByInt(string propertyName, bool desc)
        {
            rows.Sort((p1, p2) =>
            {
                int d1 = (int)p1.GetValue(propertyName);
                int d2 = (int)p2.GetValue(propertyName);
                if (desc)
                {
                    int d = d1;
                    d1 = d2;
                    d2 = d;
                }
                return d1.CompareTo(d2);
            });
        }
        /// <summary>
        /// Строка с индексом 0
        /// </summary>
        public T FirstRow
        {
            get
            {
                return rows.Count == 0 ? default(T) : rows[0];
            }
        }
        /// <summary>
        /// Последняя строка
        /// </summary>
        public T LastRow
        {
            get
            {
                return rows.Count == 0 ? default(T) : rows[rows.Count - 1];
            }
        }
        public int Count
        {
            get
            {
                return rows.Count;
            }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return rows.GetEnumerator();
        }
        public void RemoveRow(T r)
        {
            // A null row is ignored. Otherwise this removes only the first entry equal to r, and a
            // row not in the set changes nothing.
            if (r != null)
                rows.Remove(r);
        }
        public void RemoveRows(BaseSet<T> set)
        {
            if (set == null)
                return;
            foreach (T row in set)
                RemoveRow(row);
        }
        public int IndexOf(T r)
        {
            return rows.IndexOf(r);
        }
        public T PriorRow(T r)
        {
            if (r != null)
            {
                int i = rows.IndexOf(r);
                // The first row, and a row not in the set (index -1), both give default(T).
                if (i > 0 && i < rows.Count)
                    return rows[i - 1];
            }
            return default(T);
        }
        public T NextRow(T r)
        {
            if (r != null)
            {
                int i = rows.IndexOf(r);
                // The last row, and a row not in the set, both give default(T).
                if (i >= 0 && i < rows.Count - 1)
                    return rows[i + 1];
            }
            return default(T);
        }
        /// <summary>
        /// A foreach over a BaseSet uses this public non-generic enumerator, so each row comes back
        /// as object and is cast to the loop variable's type.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return rows.GetEnumerator();
        }
        public virtual T InsertRow(int index)
        {
            var r = new T();
            // index must run from 0 to Count, otherwise List.Insert throws.
            rows.Insert(index, r);
            return r;
        }
        public virtual T NewRow()
        {
            var r = new T();
            rows.Add(r);
            return r;
        }

        public T NewRow(T r)
        {
            // Adds a copy made by BaseRow.Clone, not r itself, so setting r's properties
            // afterwards leaves the added row unchanged.
            var r1 = r.Clone() as T;
            rows.Add(r1);
            return r1;
        }
        public T[] ToArray()
        {
            T[] res = new T[rows.Count];
            int i = 0;
            foreach (T row in rows)
                res[i++] = row;
            return res;
        }
        public void Clear()
        {
            rows.Clear();
        }
        /// <summary>
        /// Добавить строки из переданного основного набора данных.
        /// </summary>
        public void AddRows(BaseSet<T> set)
        {
            // Shares the row objects of set instead of copying them, and a null set throws.
            rows.AddRange(set.rows);
        }
        public virtual T Add(T r)
        {
            rows.Add(r);
            return r;
        }
        protected readonly List<T> rows = new List<T>();
        public List<T> Rows
        {
            get { return rows; }
        }
    }
}
