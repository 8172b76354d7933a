using MakeInvoiceDataBase.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

/// <summary>
/// 此类是专门负责开票记录管理在数据库层的操作的一个类库
/// 为保持层级的相对隔离性，此类库不参杂任何业务逻辑相关的操作的方法
/// </summary>
namespace MakeInvoiceDataBase
{
    /// <summary>
    /// 开票记录管理的数据库操作的统一接口类，定义此类的唯一目的就是为了
    /// 保持只对外公布接口这样的一种层级之间的相对封闭原则的体现
    /// </summary>
    public interface IMakeInvoiceService
    {
        /// <summary>
        /// 读取数据库中的所有数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        List<T> QueryAllData<T>() where T : class,new();

        /// <summary>
        /// 保存一个实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        void Save<T>(Object obj) where T : class,new();

        /// <summary>
        /// 根据条件查询实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="strCondition">条件的字段数组</param>
        /// <returns></returns>
        T GetModelById<T>(Object obj, string[] strCondition) where T : class,new();

        /// <summary>
        /// 更新一个实体模型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="toUpdateField">要更新的字段集合</param>
        /// <param name="strCondition">条件的字段数组</param>
        /// <returns></returns>
        int Update<T>(Object obj, string[] strCondition, string[] toUpdateField) where T : class,new();

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="aimPath"></param>
        void BackupDataBase(string srcPath, string aimPath);

        /// <summary>
        /// 批量作废发票
        /// </summary>
        /// <param name="invoiceCode">发票代码</param>
        /// <param name="startNumber">起始号</param>
        /// <param name="endNumber">终止号</param>
        /// <returns></returns>
        int UpdateByBatch(string invoiceCode, string startNumber, string endNumber);

        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="bakPath">备份数据库路径</param>
        /// <param name="dbPath">原数据库路径</param>
        void RecoverAccess(string bakPath, string dbPath);

        /// <summary>
        /// 根据开票日期查询发票类型的数量
        /// </summary>
        /// <param name="invoiceType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        int GetInvoiceCount(int invoiceType, string startDate, string endDate);

        /// <summary>
        /// 根据开票日期查询指定发票类型的发票金额
        /// </summary>
        /// <param name="invoiceType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        decimal GetInvoiceAmount(int invoiceType, string startDate, string endDate);

        /// <summary>
        ///  根据开票代码和发票号码查询项目（商品）的总金额
        /// </summary>
        /// <param name="invoiceCode"></param>
        /// <param name="invoiceNum"></param>
        /// <returns></returns>
        decimal GetItemAmount(string invoiceCode, string invoiceNum);

        /// <summary>
        /// 根据行业分类名称获取行业分类代码
        /// </summary>
        /// <param name="industryName"></param>
        /// <returns></returns>
        string GetIndustryCodeByName(string industryName);

        /// <summary>
        ///  根据开票代码和发票号码查询项目（商品）的个数
        /// </summary>
        /// <param name="invoiceCode"></param>
        /// <param name="invoiceNum"></param>
        /// <returns></returns>
        int GetItemCount(string invoiceCode, string invoiceNum);

        /// <summary>
        /// 根据开票日期查询作废发票份数
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        int GetLostInvoiceCount(string startDate, string endDate);

        /// <summary>
        /// 根据开票日期查询退票发票份数
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        int GetCancelInvoiceCount(string startDate, string endDate);

        /// <summary>
        /// 通过开票日期获取开票记录表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        List<T> GetAllListByDate<T>(string startDate, string endDate) where T : class,new();

        /// <summary>
        /// 获取基本信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        List<T> GetAllListByInvoiceCode<T>(string invoiceCode, string invoiceNum) where T : class,new();

        /// <summary>
        /// 根据开票日期获取作废发票记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        List<T> GetLostInvoiceListByDate<T>(string startDate, string endDate) where T : class,new();
    }

    /// <summary>
    /// 开票记录管理的数据库操作的业务模型
    /// </summary>
    public class MakeInvoiceService : IMakeInvoiceService
    {
        /// <summary>
        /// Each service instance creates its own wrapper, but every wrapper shares one static
        /// connection. Service calls must not run concurrently.
        /// </summary>
        private AccessDBConnection _acc = new AccessDBConnection();
        

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> QueryAllData<T>() where T : class,new()
        {
            return _acc.GetAllList<T>();
        }

        /// <summary>
        ///  根据条件查询实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="strCondition">条件的字段数组</param>
        /// <returns></returns>
        public T GetModelById<T>(Object obj, string[] strCondition) where T : class,new()
        {
            return _acc.GetModelById<T>(obj, strCondition);
        }

        /// <summary>
        /// 根据开票日期获取开票记录表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<T> GetAllListByDate<T>(string startDate, string endDate) where T : class,new()
        {
            return _acc.GetAllListByDate<T>(startDate, endDate);
        }

        /// <summary>
        /// 获取基本信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="invoiceCode"></param>
        /// <param name="invoiceNum"></param>
        /// <returns></returns>
        public List<T> GetAllListByInvoiceCode<T>(string invoiceCode, string invoiceNum) where T : class,new()
        {
            return _acc.GetAllListByInvoiceCode<T>(invoiceCode, invoiceNum);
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
            return _acc.GetLostInvoiceListByDate<T>(startDate, endDate);
        }

        /// <summary>
        /// 保存模型实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public void Save<T>(Object obj) where T : class,new()
        {
            _acc.InsertByEntity<T>(obj);
        }

        /// <summary>
        /// 更新一个对象模型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="toUpdateField"></param>
        /// <param name="strCondition"></param>
        /// <returns></returns>
        public Int32 Update<T>(Object obj, string[] strCondition, string[] toUpdateField) where T : class,new()
        {
            // The argument order is (obj, strCondition, toUpdateField), as the interface declares.
            return _acc.UpdateByEntity<T>(obj, toUpdateField, strCondition);
        }

        /// <summary>
        /// 根据发票代码和发票号码查询开票记录表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="invoiceCode"></param>
        /// <param name="invoicdNumber"></param>
        /// <returns></returns>
        public List<T> GetAllListByID<T>(string invoiceCode, string invoicdNumber) where T : class,new()
        {
            return _acc.GetAllListByID<T>(invoiceCode, invoicdNumber);
        }

        /// <summary>
        /// 根据发票代码和发票号码查询开票记录表信息
        /// </summary>
        /// <param name="fpdm"></param>
        /// <param name="fphm"></param>
        /// <returns></returns>
        public DataSet QueryDataByFpFromKPJL(string fpdm, string fphm)
        {
            string sql = "SELECT * FROM tb_KPJL Where fpdm = ? AND fphm = ?";
            return _acc.GetDataSetBySQL(sql, fpdm, fphm);
        }

        /// <summary>
        /// 根据发票代码和发票号码查询开票明细表信息
        /// </summary>
        /// <param name="fpdm"></param>
        /// <param name="fphm"></param>
        /// <param name="xh"></param>
        /// <returns></returns>
        public DataSet QuerDataByFpFromKPMX(string fpdm, string fphm, string xh)
        {
            string sql = "SELECT * FROM tb_KPMX Where fpdm = ? AND fphm = ? AND xh = ?";
            return _acc.GetDataSetBySQL(sql, fpdm, fphm, xh);
        }

        /// <summary>
        /// 根据行业分类名称获取行业分类代码
        /// </summary>
        /// <param name="industryName"></param>
        /// <returns></returns>
        public string GetIndustryCodeByName(string industryName)
        {
            string sql = "SELECT HYFLDM FROM tb_KPXX WHERE HYFLMC = ?";
            return _acc.GetDataOfOneRowBySQL(sql, industryName);
        }

        /// <summary>
        /// 获取开票信息表的所有数据
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public DataSet QueryAllData(string table)
        {
            // The table name is concatenated rather than parameterized, since Jet cannot bind
            // identifiers. For example, "KPXX" becomes "SELECT * FROM tb_KPXX".
            string sql = string.Format("SELECT * FROM tb_{0}", table);
            return _acc.GetDataSetBySQL(sql);
        }

        /// <summary>
        /// 根据发票代码和起止号批量作废发票
        /// </summary>
        /// <param name="invoiceCode"></param>
        /// <param name="startNumber"></param>
        /// <param name="endNumber"></param>
        /// <returns></returns>
        public int UpdateByBatch(string invoiceCode, string startNumber, string endNumber)
        {
            if (invoiceCode == null || startNumber == null || endNumber == null)
            {
                throw new Exception("发票号码和发票代码不能为空！");
            }

            // Both numbers must parse as integers, or Convert throws a FormatException before any
            // update runs.
            if (Convert.ToInt64(startNumber) > Convert.ToInt64(endNumber))
            {
                throw new Exception("发票起始号必须小于发票截止号！");
            }

            // fphm is bound as a string, so BETWEEN compares text when the column is text. That
            // matches numeric order only when all numbers have the same width: "00000010" to
            // "00000020" works, but "9" to "10" does not.
            string sql = "UPDATE tb_KPJL SET kplx = 1 WHERE fpdm=? AND fphm BETWEEN ? AND ?";
            return _acc.ExecuteBySQL(sql, invoiceCode, startNumber, endNumber);
        }

        /// <summary>
        /// 根据开票日期查询指定开票类型的发票数
        /// </summary>
        /// <param name="invoiceType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int GetInvoiceCount(int invoiceType, string startDate, string endDate)
        {
            // invoiceType is an int, so formatting it into the SQL cannot inject text. The dates
            // stay as parameters.
            string sql = string.Format("SELECT COUNT(*) FROM tb_KPJL WHERE KPLX = {0} AND KPRQ BETWEEN ? AND ?",
                invoiceType);

            //返回第一行第一列
            return Convert.ToInt32(_acc.GetDataOfOneRowBySQL(sql, startDate, endDate));
        }

        /// <summary>
        /// 根据开票日期查询指定开票类型的发票金额
        /// </summary>
        /// <param name="invoiceType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public decimal GetInvoiceAmount(int invoiceType, string startDate, string endDate)
        {
            string sql = string.Format("SELECT SUM(JE) FROM tb_KPJL WHERE KPLX = {0} AND KPRQ BETWEEN ? AND ?",
                invoiceType);

            // A NULL SUM comes back as "0", so an empty range gives 0m.
            return Convert.ToDecimal(_acc.GetDataOfOneRowBySQL(sql, startDate, endDate));
        }

        /// <summary>
        /// 根据开票代码和发票号码查询项目（商品）的个数
        /// </summary>
        /// <param name="invoiceCode"></param>
        /// <param name="invoiceNum"></param>
        /// <returns></returns>
        public int GetItemCount(string invoiceCode, string invoiceNum)
        {
            string sql = "SELECT Count(*) FROM tb_KPMX WHERE FPDM=? AND FPHM=?";

            // COUNT never returns NULL.
            return Convert.ToInt32(_acc.GetDataOfOneRowBySQL(sql, invoiceCode, invoiceNum));
        }

        /// <summary>
        ///  根据开票代码和发票号码查询项目（商品）的总金额
        /// </summary>
        /// <param name="invoiceCode"></param>
        /// <param name="invoiceNum"></param>
        /// <returns></returns>
        public decimal GetItemAmount(string invoiceCode, string invoiceNum)
        {
            string sql = "SELECT SUM(JE) FROM tb_KPMX WHERE FPDM=? AND FPHM=?";

            return Convert.ToDecimal(_acc.GetDataOfOneRowBySQL(sql, invoiceCode, invoiceNum));
        }

        /// <summary>
        /// 根据开票日期查询退票发票份数
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int GetCancelInvoiceCount(string startDate, string endDate)
        {
            // Each row is a start/end invoice-number pair. The count per row is inclusive: FPHS
            // 101 to FPHZ 105 gives 105 + 1 − 101 = 5.
            string sql = "SELECT FPHS, FPHZ FROM tb_JXFP WHERE DJRQ BETWEEN ? AND ?";
            DataSet invoiceSet = new DataSet();

            int invSum = 0;

            //从数据库查询的发票号
            invoiceSet = _acc.GetDataSetBySQL(sql, startDate, endDate);
            //根据起始发票号和终止发票号计算退票发票份数
            if (invoiceSet != null && invoiceSet.Tables.Count > 0 && invoiceSet.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in invoiceSet.Tables[0].Rows)
                {
                    // Column 1 is FPHZ (the end) and column 0 is FPHS (the start), following the
                    // SELECT order. Numbers beyond the Int32 range, or blank values, throw.
                    invSum += Convert.ToInt32(dr[1].ToString().Trim()) + 1 - Convert.ToInt32(dr[0].ToString().Trim());
                }
            }

            return invSum;
        }

        /// <summary>
        /// 根据开票日期查询作废发票份数
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int GetLostInvoiceCount(string startDate, string endDate)
        {
            // This is the same inclusive range count as GetCancelInvoiceCount, but over tb_YSFP.
            string sql = "SELECT FPHS, FPHZ FROM tb_YSFP WHERE DJRQ BETWEEN ? AND ?";
            DataSet invoiceSet = new DataSet();

            int invSum = 0;

            //从数据库查询的发票号
            invoiceSet = _acc.GetDataSetBySQL(sql, startDate, endDate);
            //根据起始发票号和终止发票号计算作废发票份数
            if (invoiceSet != null && invoiceSet.Tables.Count > 0 && invoiceSet.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in invoiceSet.Tables[0].Rows)
                {
                    invSum += Convert.ToInt32(dr[1].ToString().Trim()) + 1 - Convert.ToInt32(dr[0].ToString().Trim());
                }
            }

            return invSum;
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="aimPath"></param>
        public void BackupDataBase(string srcPath, string aimPath)
        {
            //判断数据库是否存在
            if (!File.Exists(srcPath))
            {
                throw new Exception("源数据库不存在,无法备份");
            }
            else
            {
                //备份数据库
                try
                {
                    // This overwrites any existing target file. Copying while the shared
                    // connection is open could capture a file mid-write; every method here closes
                    // it after use.
                    File.Copy(srcPath, aimPath, true);
                }
                catch (IOException ex)
                {
                    // Only IO errors are wrapped. Other errors, such as access denied or a bad
                    // path, propagate with their own type.
                    throw new Exception(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="bakPath"></param>
        /// <param name="dbPath"></param>
        public void RecoverAccess(string bakPath, string dbPath)
        {
            //判断数据库是否存在
            if (!File.Exists(bakPath))
            {
                throw new Exception("备份数据库不存在,无法还原");
            }
            else
            {
                //还原数据库
                try
                {
                    // This overwrites the live database file. It fails with an IOException if the
                    // file is still held open by a connection.
                    File.Copy(bakPath, dbPath, true);
                }
                catch (IOException ex)
                {
                    throw new Exception(ex.ToString());
                }
            }
        }

        
    }
}
