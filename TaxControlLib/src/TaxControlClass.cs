using System;
using PDTSKCDLLLib;

namespace TaxControlLib
{
	/// <summary>
	/// 税控器操作类：全程序共用一个实例（GetSingleton），各项操作交给税控器；
	/// 返回 0 表示成功，-1 表示失败，失败原因见 LastError。
	/// </summary>
	public class TaxControlClass
	{
		private static TaxControlClass singleton = null;
		private static readonly object syncRoot = new object();
		private TaxDeviceClass device = new TaxDeviceClass();
		private string lastError = string.Empty;

		private TaxControlClass()
		{
		}

		/// <summary>
		/// 获取唯一的税控器操作对象
		/// </summary>
		/// <returns></returns>
		public static TaxControlClass GetSingleton()
		{
			lock (syncRoot)
			{
				if (singleton == null)
				{
					singleton = new TaxControlClass();
				}
			}
			return singleton;
		}

		/// <summary>
		/// 最近一次失败的原因
		/// </summary>
		public string LastError
		{
			get { return lastError; }
		}

		/// <summary>
		/// 记下失败原因
		/// </summary>
		private short Result(short rt)
		{
			if (rt != 0)
			{
				lastError = device.LastError;
			}
			return rt;
		}

		/// <summary>
		/// 查询发票票样数据
		/// </summary>
		public short QueryInvoiceFormatData(out object formatData, out int count)
		{
			return Result(device.QueryInvoiceFormatData(out formatData, out count));
		}

		/// <summary>
		/// 查询基本数据，fplx 为发票类型数组（string[]），fplxCount 为其个数
		/// </summary>
		public short QueryBaseData(out object fplx, out int fplxCount, out object invFormat, out int invFormatCount)
		{
			return Result(device.QueryBaseData(out fplx, out fplxCount, out invFormat, out invFormatCount));
		}

		/// <summary>
		/// 发票类型联机，成功返回 0，data 为该类型的税控器数据
		/// </summary>
		public short OnLine(int mode, string fplx, out string data)
		{
			return Result(device.OnLine(mode, fplx, out data));
		}

		/// <summary>
		/// 税控器当前时间 yyyy-MM-dd HH:mm:ss，未连接税控器时返回 ""
		/// </summary>
		public string GetCurrDateTime()
		{
			string currDateTime = device.GetCurrDateTime();
			if (currDateTime == "")
			{
				lastError = device.LastError;
			}
			return currDateTime;
		}

		/// <summary>
		/// 纳税人信息 XML：report/taxPayerID、report/taxPayerName、report/taxCardID
		/// </summary>
		public short GetTaxPayerInfo(out string outXml)
		{
			return Result(device.GetTaxPayerInfo(out outXml));
		}

		/// <summary>
		/// 机器编号 XML：report/machineID
		/// </summary>
		public short GetMachine(out string outXml)
		{
			return Result(device.GetMachine(out outXml));
		}

		/// <summary>
		/// 网上申报汇总：当前征期至截止日期 endDate（yyyyMMdd）的汇总数据，税控器将其记为申报历史
		/// </summary>
		public short NetDeclareSummary(string endDate, out string data)
		{
			return Result(device.NetDeclareSummary(endDate, out data));
		}

		/// <summary>
		/// 申报历史：最近一次申报的汇总数据
		/// </summary>
		public short NetDeclareHistory(out string data)
		{
			return Result(device.NetDeclareHistory(out data));
		}

		/// <summary>
		/// 起止日期（yyyyMMdd）内的汇总报表 XML
		/// </summary>
		public short QuerySummary(string startDate, string endDate, out string outXml)
		{
			return Result(device.QuerySummary(startDate, endDate, out outXml));
		}

		/// <summary>
		/// 起止日期内的日交易汇总，每日一条定长数据
		/// </summary>
		public short QueryDayTotal(string startDate, string endDate, out string data)
		{
			return Result(device.QueryDayTotal(startDate, endDate, out data));
		}

		/// <summary>
		/// 起止日期内的发票卷汇总 XML
		/// </summary>
		public short QueryVolume(string startDate, string endDate, out string outXml)
		{
			return Result(device.QueryVolume(startDate, endDate, out outXml));
		}

		/// <summary>
		/// 起止日期内的发票明细 XML
		/// </summary>
		public short QueryInvoiceDetail(string startDate, string endDate, out string outXml)
		{
			return Result(device.QueryInvoiceDetail(startDate, endDate, out outXml));
		}

		/// <summary>
		/// 写入监控回传结果，结束已申报的征期
		/// </summary>
		public short NetEndDeclareC100(string result)
		{
			return Result(device.NetEndDeclareC100(result));
		}

		/// <summary>
		/// 把数据格式化为定长：type 为 0 时左补"0"，否则右补空格；超长的数据不截断
		/// </summary>
		/// <param name="data">数据</param>
		/// <param name="length">长度</param>
		/// <param name="type">补齐方式</param>
		/// <returns></returns>
		public string formatData(string data, int length, int type)
		{
			if (data == null)
			{
				data = string.Empty;
			}
			return type == 0 ? data.PadLeft(length, '0') : data.PadRight(length, ' ');
		}
	}
}
