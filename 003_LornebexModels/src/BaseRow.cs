/*
 * Lets a row clone itself and read or write a public property by name, using reflection on the
 * runtime type stored once in the constructor.
 */
using System;
using System.Reflection;

namespace Lornebex.Models
{
    public class BaseRow
    {
        public BaseRow()
        {
            rowType = GetType();
        }
        public virtual object Clone()
        {
            // Needs a public parameterless constructor on the row type; only writable properties
            // are copied, and reference values end up shared by both rows.
            var res = Activator.CreateInstance(rowType) as BaseRow;
            CopyPropertiesTo(res);
            return res;
        }
        private void CopyPropertiesTo(BaseRow clone)
        {
            foreach (var item in rowType.GetTypeInfo().GetProperties())
            {
                if (item.CanWrite)
                {
                    var v = item.GetValue(this, null);
                    item.SetValue(clone, v, null);
                }
            }
        }
        private readonly Type rowType;
        public object GetValue(string name)
        {
            var prop = rowType.GetTypeInfo().GetProperty(name);
            // An unknown name returns null, the same as a property that holds null.
            if (prop == null)
                return null;
            return prop.GetValue(this, null);
        }
        public void SetValue(string name, object value)
        {
            var prop = rowType.GetTypeInfo().GetProperty(name);
            if (prop != null)
                prop.SetValue(this, value, null);
        }

    }

}
