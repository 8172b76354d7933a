/*
 * Wraps one shared OLE DB connection to a Jet database file in the application's base directory,
 * offering raw-SQL helpers and attribute-driven entity mapping over it. Each query method opens
 * the static connection, runs one command, and closes it both on success and in a finally block,
 * so calls must not overlap: a second Open while another call still holds it open would throw.
 * Entity methods build SQL from names read through GetTableName and GetColumnName and bind values
 * to '?' markers by position. They copy reader columns into public properties by reflection. Most
 * failures reach callers as a plain Exception whose message is the original exception's full text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using MakeInvoiceDataBase.Model;


namespace MakeInvoiceDataBase
{
    /// <summary>
    /// AccessDB 增删改查模型
    /// </summary>
    public class AccessDBConnection
    {
        //获取数据库地址
        static readonly string dataBasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"EVVOVEX2012.sc";
        static readonly string aimPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"EVVOVEX2012_bak.sc";
        //定义连接字符串
        static readonly string CONNECTION_STRING = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};" +
            "Jet OLEDB:Database Password=<DB_PASSWORD>", dataBasePath);
        /// <summary>
        /// Static, so every AccessDBConnection instance shares this one connection object. It is
        /// created lazily by GetConn and is opened and closed around each call rather than held
        /// open.
        /// </summary>
        static OleDbConnection conn = null;     //与数据库的连接
        /// <summary>
        /// Holds the transaction most recently begun by InsertByEntity or UpdateByEntity. Each of
        /// those disposes it in a using block, so it is no longer usable once they return.
        /// </summary>
        private OleDbTransaction trans = null; 

        public AccessDBConnection()
        {
            // Ensures the shared connection exists before any instance method uses conn. The query
            // methods read the field directly and never call GetConn themselves.
            GetConn();
        }

        /// <summary>
        /// 获取连接
        /// </summary>
        /// <returns></returns>
        private static OleDbConnection GetConn()
        {
            // The connection is created once and never replaced, so later instances reuse the same
            // object and connection string.
            if (conn == null)
            {
                conn = new OleDbConnection(CONNECTION_STRING);
            }
            return conn;
            
        }

        /// <summary>
        /// 按顺序为命令添加参数
        /// </summary>
        /// <param name="comm"></param>
        /// <param name="parameters"></param>
        private static void AddParameters(OleDbCommand comm, object[] parameters)
        {
            // With a null array nothing is bound, so the SQL must then contain no '?' markers.
            if (parameters == null)
            {
                return;
            }

            foreach (object parameter in parameters)
            {
                // OLE DB binds parameters by position to '?' markers, so the generated names @p0,
                // @p1 only need to be distinct, and the array order must match the marker order. A
                // null element is bound as an empty string, not DBNull: {"A", null} binds "A" and
                // "".
                comm.Parameters.AddWithValue("@p" + comm.Parameters.Count, parameter ?? string.Empty);
            }
        }

        /// <summary>
        /// 执行查询操作并返回查询出来的表集合
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetDataSetBySQL(string sql)
        {
            // Forwards an empty array, so the shared overload runs with no parameters bound.
            return GetDataSetBySQL(sql, new object[0]);
        }

        /// <summary>
        /// 执行带参数的查询操作并返回查询出来的表集合
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet GetDataSetBySQL(string sql, params object[] parameters)
        {
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                // The adapter's Fill opens the connection itself when it is closed and closes it
                // again afterwards, so the explicit Close calls that follow are harmless repeats.
                OleDbDataAdapter oleDbAdapter = new OleDbDataAdapter(sql, conn);
                AddParameters(oleDbAdapter.SelectCommand, parameters);
                oleDbAdapter.Fill(dataTable);
                conn.Close();
                // The result always holds exactly one table; a query that matches no rows still
                // yields Tables[0], with zero rows.
                dataSet.Tables.Add(dataTable);
                return dataSet;
            }
            catch (Exception ex)
            {
                // Wrapping replaces the original exception type with Exception and puts the full
                // text, stack trace included, into the message, so callers cannot catch
                // OleDbException specifically.
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据连接
                conn.Close();
            }
        }

        /// <summary>
        /// 执行查询操作并返回查询结果集中的第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string GetDataOfOneRowBySQL(string sql)
        {
            return GetDataOfOneRowBySQL(sql, new object[0]);
        }

        /// <summary>
        /// 执行带参数的查询操作并返回查询结果集中的第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetDataOfOneRowBySQL(string sql, params object[] parameters)
        {
            OleDbDataReader reader = null;
            string result = null;

            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句

                comm.CommandText = sql;
                AddParameters(comm, parameters);
                //执行SQL 返回读取器
                reader = comm.ExecuteReader();

                // Only the first row's first column is kept. A query that returns no rows yields
                // null.
                if (reader.Read())
                {
                    // A NULL first column becomes the string "0" rather than null. For example,
                    // SUM(JE) over no matching rows gives NULL, so numeric conversions of the
                    // result read 0.
                    result = reader.IsDBNull(0) ? "0" : reader[0].ToString();
                }

                reader.Close();
                conn.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                // The reader may still be open if an exception was thrown after ExecuteReader, so
                // it is closed before the connection. Closing an already closed reader is allowed,
                // so repeating the close after the try block does no harm.
                if (reader != null)
                {
                    reader.Close();
                }
                //关闭数据库连接 
                conn.Close();
            }
        }

        /// <summary>
        /// 执行SQL更新语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteBySQL(string sql)
        {
            return ExecuteBySQL(sql, new object[0]);
        }

        /// <summary>
        /// 执行带参数的SQL更新语句
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int ExecuteBySQL(string sql, params object[] parameters)
        {
            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                comm.CommandText = sql;
                AddParameters(comm, parameters);
                //执行SQL
                Int32 result = comm.ExecuteNonQuery();

                conn.Close();
                // This is the count of affected rows that ExecuteNonQuery reports. For a SELECT it
                // is not a row count.
                return result;
            }
            catch (Exception)
            {
                // Unlike the other methods, this rethrows the original exception unchanged, so
                // callers see the provider's own exception type and stack trace.
                throw;
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// 获取查询结果的List集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetAllList<T>() where T : class,new()
        {
            List<T> dataList = new List<T>();
            Type t = typeof(T);
            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                string sql = string.Format("select * from {0}", GetTableName<T>());
                // The table name comes from T's TableAttribute and no WHERE clause is added, so
                // every row of the table is returned.
                comm.CommandText = sql;
                //执行SQL 返回读取器
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    // A new T is built for each row. A column value is assigned as it comes from
                    // the reader, so the property type must accept the reader's type or SetValue
                    // throws.
                    T st = new T();

                    // Every public property of T is mapped, so each needs a ColumnAttribute naming
                    // a column present in the result; otherwise the reader's name indexer throws.
                    PropertyInfo[] perpertyInfoList = t.GetProperties();
                    foreach (PropertyInfo propertyInfo in perpertyInfoList)
                    {
                        string columnName = GetColumnName(propertyInfo);
                        // DBNull columns are skipped, so the property keeps its default: null for
                        // strings, 0 for decimals such as KPMX.SL.
                        if (reader[columnName] is DBNull)
                        {
                            continue;
                        }

                        //设置相应的属性值
                        propertyInfo.SetValue(st, reader[columnName], null);
                    }
                    //添加到列表中
                    dataList.Add(st);
                }

                //关闭关联
                reader.Close();
                //关闭数据库连接
                conn.Close();
                return dataList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// 获取符合条件的实体类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetModelById<T>(object obj, string[] strCondition) where T : class,new()
        {
            // The WHERE values come from obj's runtime type, while the table and the result type
            // come from T, so obj need not be a T.
            Type t = obj.GetType();
            try
            {
                PropertyInfo[] propertyInfos = t.GetProperties();
                T entity = new T();
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();

                string sql = null;
                //设置SQL语句
                if (strCondition != null)
                {
                    sql = string.Format("select * from {0} WHERE ", GetTableName<T>());
                    for (int i = 0; i < strCondition.Length; i++)
                    {
                        sql += strCondition[i] + " = ? AND ";
                        // The i-th condition is bound to the value of the i-th element of the
                        // array obj.GetType().GetProperties() returned, not to a property named
                        // strCondition[i]. The condition names must line up with that array, and
                        // each value is bound as a string.
                        comm.Parameters.AddWithValue("@p" + i, Convert.ToString(propertyInfos[i].GetValue(obj, null)));
                    }
                    // Strips the trailing " AND " (five characters). For example, {"FPDM","FPHM"}
                    // with T = KPMX gives "select * from tb_KPMX WHERE FPDM = ? AND FPHM = ?".
                    sql = sql.Substring(0, sql.Length - 5);
                }
                else
                {
                    sql = string.Format("select * from {0}", GetTableName<T>());
                }

                comm.CommandText = sql;
                //执行SQL 返回读取器
                OleDbDataReader reader = comm.ExecuteReader();
                // Every matching row is written into the same entity. With several rows the last
                // one wins, except where its columns are DBNull and an earlier row's value
                // remains. With no rows, the fresh T with default values is returned.
                while (reader.Read())
                {
                    // As in the list readers, the row fills T's properties and DBNull columns are
                    // skipped, keeping the property's default value.
                    PropertyInfo[] perpertyInfoList = typeof(T).GetProperties();
                    foreach (PropertyInfo propertyInfo in perpertyInfoList)
                    {
                        string columnName = GetColumnName(propertyInfo);
                        if (reader[columnName] is DBNull)
                        {
                            continue;
                        }

                        //设置相应的属性值
                        propertyInfo.SetValue(entity, reader[columnName], null);
                    }
                }

                //关闭关联
                reader.Close();
                //关闭数据库连接
                conn.Close();
                return entity;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// 通过开票日期获取开票记录表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetAllListByDate<T>(string startDate, string endDate) where T : class,new()
        {
            List<T> dataList = new List<T>();
            Type t = typeof(T);
            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                string sql = string.Format("select * from {0} WHERE KPRQ BETWEEN ? AND ?", GetTableName<T>());
                comm.CommandText = sql;
                // Both dates are bound as strings and compared against KPRQ; BETWEEN includes both
                // ends. The start date must come first, because binding is positional.
                AddParameters(comm, new object[] { startDate, endDate });
                //执行SQL 返回读取器
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    T st = new T();
                    //设置相应的属性值
                    PropertyInfo[] perpertyInfoList = t.GetProperties();
                    foreach (PropertyInfo propertyInfo in perpertyInfoList)
                    {
                        string columnName = GetColumnName(propertyInfo);
                        if (reader[columnName] is DBNull)
                        {
                            continue;
                        }

                        //设置相应的属性值
                        propertyInfo.SetValue(st, reader[columnName], null);
                    }
                    //添加到列表中
                    dataList.Add(st);
                }

                //关闭关联
                reader.Close();
                //关闭数据库连接
                conn.Close();
                return dataList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// 根据开票日期获取作废发票记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<T> GetLostInvoiceListByDate<T>(string startDate, string endDate) where T : class,new()
        {
            List<T> dataList = new List<T>();
            Type t = typeof(T);
            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                string sql = string.Format("select * from {0} WHERE DJRQ BETWEEN ? AND ?", GetTableName<T>());
                comm.CommandText = sql;
                // Same mapping as GetAllListByDate, but the range is applied to DJRQ instead of
                // KPRQ.
                AddParameters(comm, new object[] { startDate, endDate });
                //执行SQL 返回读取器
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    T st = new T();
                    //设置相应的属性值
                    PropertyInfo[] perpertyInfoList = t.GetProperties();
                    foreach (PropertyInfo propertyInfo in perpertyInfoList)
                    {
                        string columnName = GetColumnName(propertyInfo);
                        if (reader[columnName] is DBNull)
                        {
                            continue;
                        }

                        //设置相应的属性值
                        propertyInfo.SetValue(st, reader[columnName], null);
                    }
                    //添加到列表中
                    dataList.Add(st);
                }

                //关闭关联
                reader.Close();
                //关闭数据库连接
                conn.Close();
                return dataList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        ///  根据发票代码和发票号码查询开票记录表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="invoiceCode"></param>
        /// <param name="invoiceNum"></param>
        /// <returns></returns>
        public List<T> GetAllListByInvoiceCode<T>(string invoiceCode, string invoiceNum) where T : class,new()
        {
            List<T> dataList = new List<T>();
            Type t = typeof(T);
            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                string sql = string.Format("select * from {0} WHERE FPDM=? AND FPHM=?", GetTableName<T>());
                comm.CommandText = sql;
                // The two values are bound in order to FPDM=? and then FPHM=?, so swapping the
                // arguments changes which column each is compared with.
                AddParameters(comm, new object[] { invoiceCode, invoiceNum });
                //执行SQL 返回读取器
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    T st = new T();
                    //设置相应的属性值
                    PropertyInfo[] perpertyInfoList = t.GetProperties();
                    foreach (PropertyInfo propertyInfo in perpertyInfoList)
                    {
                        string columnName = GetColumnName(propertyInfo);
                        if (reader[columnName] is DBNull)
                        {
                            continue;
                        }

                        //设置相应的属性值
                        propertyInfo.SetValue(st, reader[columnName], null);
                    }
                    //添加到列表中
                    dataList.Add(st);
                }

                //关闭关联
                reader.Close();
                //关闭数据库连接
                conn.Close();
                return dataList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// Builds exactly the same query and row mapping as GetAllListByInvoiceCode.
        /// </summary>
        public List<T> GetAllListByID<T>(string invoiceCode, string invoicdNumber) where T : class,new()
        {
            List<T> dataList = new List<T>();
            Type t = typeof(T);
            try
            {
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                string sql = string.Format("select * from {0} WHERE FPDM=? AND FPHM=?", GetTableName<T>());
                comm.CommandText = sql;
                AddParameters(comm, new object[] { invoiceCode, invoicdNumber });
                //执行SQL 返回读取器
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    T st = new T();
                    //设置相应的属性值
                    PropertyInfo[] perpertyInfoList = t.GetProperties();
                    foreach (PropertyInfo propertyInfo in perpertyInfoList)
                    {
                        string columnName = GetColumnName(propertyInfo);
                        if (reader[columnName] is DBNull)
                        {
                            continue;
                        }

                        //设置相应的属性值
                        propertyInfo.SetValue(st, reader[columnName], null);
                    }
                    //添加到列表中
                    dataList.Add(st);
                }

                //关闭关联
                reader.Close();
                //关闭数据库连接
                conn.Close();
                return dataList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }


        /// <summary>
        /// 保存实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public void InsertByEntity<T>(Object obj) where T : class,new()
        {
            try
            {
                // Column names and values come from obj's runtime type, and only the table name
                // comes from T.
                Type t = obj.GetType();
                PropertyInfo[] propertyInfos = t.GetProperties();
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();
                //设置SQL语句
                string sql = string.Format("insert into {0}(", GetTableName<T>());
                string values = ") values(";

                foreach (PropertyInfo proper in propertyInfos)
                {
                    // The Id column is left out so the database can assign its own key value; the
                    // other columns are named, so the values need not cover every column.
                    if (!GetColumnName(proper).Equals("Id"))
                    {
                        sql += GetColumnName(proper) + ",";
                        values += "?,";
                        // Each value is bound as a string through Convert.ToString, so decimal
                        // 12.5 goes in as "12.5" and a null property as "". The parameter index
                        // follows the order the '?' markers are appended.
                        comm.Parameters.AddWithValue("@p" + comm.Parameters.Count, Convert.ToString(proper.GetValue(obj, null)));
                    }
                }
                // This removes the final commas. A type with no non-Id properties would leave
                // the lists with their "(" cut off.
                sql = sql.Substring(0, sql.Length - 1) + values.Substring(0, values.Length - 1);
                sql += ")";

                comm.CommandText = sql;
                // The command must carry the transaction before it runs, because a connection with
                // a pending transaction rejects commands without one. If ExecuteNonQuery throws,
                // leaving the using block disposes the uncommitted transaction, which rolls it
                // back.
                trans = conn.BeginTransaction();
                using (trans)
                {
                    comm.Transaction = trans;
                    comm.ExecuteNonQuery();
                    trans.Commit();
                    //如果成功则进行提交
                    //关闭数据库连接
                    conn.Close();
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// 更新实体对象（支持根据条件更新实体对象）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int UpdateByEntity<T>(Object obj, string[] toUpdateField, string[] strCondition) where T : class,new()
        {
            try
            {
                Int32 result = 0;
                Type t = obj.GetType();
                PropertyInfo[] pInfos = t.GetProperties();
                //打开数据库连接
                conn.Open();
                //创建新的SQL命令
                OleDbCommand comm = conn.CreateCommand();

                // Parameters are added in the order the '?' markers appear: all SET values first,
                // then the WHERE values, because OLE DB binds by position.
                string sql = string.Format("update {0} set ", GetTableName<T>());
                if (toUpdateField != null)
                {
                    for (int i = 0; i < toUpdateField.Length; i++)
                    {
                        sql += toUpdateField[i] + " = ?,";
                        // The i-th field name is paired with the value of the i-th element of the
                        // array obj.GetType().GetProperties() returned, not with a property found
                        // by that name.
                        comm.Parameters.AddWithValue("@p" + comm.Parameters.Count, Convert.ToString(pInfos[i].GetValue(obj, null)));
                    }
                }
                else
                {
                    // With no field list, every column except Id is set from obj, in the order of
                    // its properties.
                    foreach (PropertyInfo proper in pInfos)
                    {
                        if (!GetColumnName(proper).Equals("Id"))
                        {
                            sql += GetColumnName(proper) + "=?,";
                            comm.Parameters.AddWithValue("@p" + comm.Parameters.Count, Convert.ToString(proper.GetValue(obj, null)));
                        }
                    }
                }
                // Drops the trailing comma. For example, {"KPLX"} on T bound to tb_KPJL gives
                // "update tb_KPJL set KPLX = ?".
                sql = sql.Substring(0, sql.Length - 1);

                // The statement runs only when conditions are given. With strCondition null
                // nothing is executed and 0 is returned, so this method never issues an update
                // without a WHERE clause.
                if (strCondition != null)
                {
                    sql = string.Format("{0} WHERE ", sql);
                    for (int i = 0; i < strCondition.Length; i++)
                    {
                        sql += strCondition[i] + " = ? AND ";
                        comm.Parameters.AddWithValue("@p" + comm.Parameters.Count, Convert.ToString(pInfos[i].GetValue(obj, null)));
                    }
                    // Continuing the example, conditions {"FPDM","FPHM"} give "update tb_KPJL set
                    // KPLX = ? WHERE FPDM = ? AND FPHM = ?" with three parameters bound in that
                    // order.
                    sql = sql.Substring(0, sql.Length - 5);

                    comm.CommandText = sql;
                    trans = conn.BeginTransaction();
                    using (trans)
                    {
                        comm.Transaction = trans;
                        //执行
                        result = comm.ExecuteNonQuery();
                        trans.Commit();
                        //如果成功则进行提交
                    }
                }
                //关闭数据库连接
                conn.Close();
                // The result is the affected-row count from inside the committed transaction, or 0
                // when no conditions were given.
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                //关闭数据库连接
                conn.Close();
            }
        }

        /// <summary>
        /// 获取指定实体的字段属性
        /// </summary>
        /// <param name="proper"></param>
        /// <returns></returns>
        public static string GetColumnName(PropertyInfo proper)
        {
            //获取列名
            string columnName = string.Empty;
            // Only the first ColumnAttribute found is used. A property without one yields an empty
            // string, which the row readers then look up as a column name and InsertByEntity
            // appends to its column list.
            object[] properAttributes = proper.GetCustomAttributes(typeof(ColumnAttribute), true);
            if (properAttributes.Length > 0)
            {
                //获取该属性对应的列名称
                ColumnAttribute columnAttribute = properAttributes[0] as ColumnAttribute;
                columnName = columnAttribute.ColumnName;
            }
            return columnName;
        }

        /// <summary>
        /// 获取指定实体的类属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetTableName<T>()
        {
            string tableName = string.Empty;
            Type t = typeof(T);
            // Returns an empty string when T has no TableAttribute, which leaves the generated SQL
            // with no table name, so the command fails when it is executed.
            object[] tableAttributes = t.GetCustomAttributes(typeof(TableAttribute), true);
            if (tableAttributes.Length > 0)
            {
                TableAttribute tableAttribute = tableAttributes[0] as TableAttribute;
                tableName = tableAttribute.TableName;
            }
            return tableName;
        }

    }
}
