/*
 * Keeps tax-type selection values in SysConfig.xml. GetTrade returns the text of set/trade, and
 * the Get/SetSelectTaxIndex pair keep the last selected index in set/SelectTaxIndex. Each call
 * loads the file again, so values written by one instance are seen by any other.
 */
using System;
using System.Xml;
namespace TaxControlLib
{

	/// <summary>
	/// Summary description for TaxSelectInfo.
	/// </summary>
	public class TaxSelectInfo
	{
		string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SysConfig.xml";
		
		/// <summary>
		/// 获取记录默认选中税种索引
		/// </summary>
		/// <returns></returns>
		public string GetTrade()
		{
			// There is no error handling here: a missing file throws, and a missing set/trade node
			// gives a null node, whose InnerText then throws.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(file);
			return xmlDoc.SelectSingleNode("set/trade").InnerText;
		}

		/// <summary>
		/// 获取记录上一次选中税种索引
		/// </summary>
		/// <returns></returns>
		public int GetSelectTaxIndex()
		{
			int index = 0;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				string tmpIndex = xmlDoc.SelectSingleNode("set/SelectTaxIndex").InnerText;
				// Text that is not an integer, such as "" or "a", throws and is caught, and the
				// method returns 0.
				index = Convert.ToInt32(tmpIndex);
			}
			catch
			{

			}
			return index;
		}

		/// <summary>
		/// 设置记录上一次选中税种索引
		/// </summary>
		/// <param name="data"></param>
		public void SetSelectTaxIndex(int data)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				// Failures are ignored, so if the node is missing, nothing is stored and the next
				// read returns the old value or 0.
				xmlDoc.SelectSingleNode("set/SelectTaxIndex").InnerText = data.ToString();
				xmlDoc.Save(file);
			}
			catch
			{
			}
		}		
	}
}
