#region Namespaces

using System;
using System.Data.Common;
using System.Reflection;
using System.Data.SqlClient;

#endregion

namespace Garbebex.Shared.Common.Database
{
    public static class ObjectFormatter
    {
        //------------------------------------------------------------------------------
        /// <summary>
        /// Convert a <see cref="SqlDataReader"/> row to a <see cref="object"/>.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        //------------------------------------------------------------------------------
        public static T ConvertDataRowToObject<T>(SqlDataReader reader, T target) where T : class
        {

            try
            {
                //Loop through the types properties
                foreach (PropertyInfo property in target.GetType().GetProperties())
                {
                    try
                    {
                        //Find the value of the field with the same name in the datarecord; a database null gives null
                        object value = reader[property.Name];
                        property.SetValue(target, value == DBNull.Value ? null : value, null);
                    }
                    catch (IndexOutOfRangeException) { } // Accept if a field was not found
                }

                return target;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

}
