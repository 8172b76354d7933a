/*
 * Defines the attributes that name a model's table and columns. Each stores the string given to
 * its constructor, and its setter lets that name be replaced later.
 */
using System;

namespace MakeInvoiceDataBase.Model
{  
    /// <summary>
    /// With no AttributeUsage declaration, this attribute may be placed on any target, but only
    /// once per target, while TableAttribute is limited to classes.
    /// </summary>
    public class ColumnAttribute : Attribute
    {
        private string _columnName;

        public ColumnAttribute(string columnName)
        {
            this._columnName = columnName;
        }
        /// <summary>
        /// 表列名
        /// </summary>
        public string ColumnName
        {   
            get { return _columnName; }
            set { _columnName=value; }
        }
    }

    /// <summary>
    /// 表名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)] 
    public class TableAttribute : Attribute
    {
        private string _tableName;

        public TableAttribute(string tableName)
        {
            this._tableName = tableName;
        }
       /// <summary>
       /// 表名
       /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName=value; }
        }        
    }
}
