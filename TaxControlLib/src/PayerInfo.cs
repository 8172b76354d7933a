/*
 * Reads and writes the payer section of SysConfig.xml in the application base directory. Each
 * method loads the file again, so nothing is cached, and each write saves the whole document back.
 * The autoRec attribute of set/payerInfo gates the payer fields: GetPayerInfo leaves empty strings
 * and SetPayerInfo writes nothing unless autoRec is "1". SetAutoRec(true) must therefore come
 * before payer details can be stored. Every method swallows errors except SetAutoRec, which
 * throws.
 */
using System;
using System.Xml;

namespace TaxControlLib
{
	/// <summary>
	/// Summary description for PayerInfo.
	/// </summary>
	public class PayerInfo
	{
		string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SysConfig.xml";
		
		public bool IsAutoRec()
		{
			bool flag=false;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// Clearing the resolver stops the document from fetching external DTDs or entities
				// while it loads.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				// Only the exact text "1" gives true; "0", "true", or a missing node or attribute
				// (caught below) all give false.
				if(xmlDoc.SelectSingleNode("set/payerInfo").Attributes["autoRec"].Value=="1")
				{
					flag=true;
				}

			}
			catch
			{
				
			}
			return flag;
		}

		public void SetAutoRec(bool b)
		{
			try
			{
			    XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				if(b)
				{
					xmlDoc.SelectSingleNode("set/payerInfo").Attributes["autoRec"].Value="1";
				}
				else
				{
					xmlDoc.SelectSingleNode("set/payerInfo").Attributes["autoRec"].Value="0";					
				}
				xmlDoc.Save(file);			
			}
			catch
			{
				// Any load, lookup or save failure comes out as this one message, without the
				// underlying exception.
				throw new Exception("软件文件损坏，请重新安装");
			}

		}

		/// <summary>
		/// 直接在XML文件中操作
		/// </summary>
		/// <param name="payerName"></param>
		/// <param name="payerID"></param>
		public void GetPayerInfo(out string payerName, out string payerID)
		{
			payerName = "";
			payerID = "";
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				// With autoRec anything but "1", both outputs stay as the empty strings set above.
				if(xmlDoc.SelectSingleNode("set/payerInfo").Attributes["autoRec"].Value=="1")
				{
					payerName = xmlDoc.SelectSingleNode("set/payerInfo/payerName").InnerText;
					payerID = xmlDoc.SelectSingleNode("set/payerInfo/payerID").InnerText;
				}

			}
			catch
			{
				
			}
		}

		public void SetPayerInfo(string payerName, string payerID)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				// With autoRec not "1", the method returns without saving, and the caller gets no
				// sign that nothing was written.
				if(xmlDoc.SelectSingleNode("set/payerInfo").Attributes["autoRec"].Value=="1")
				{

					xmlDoc.SelectSingleNode("set/payerInfo/payerName").InnerText = payerName;
					xmlDoc.SelectSingleNode("set/payerInfo/payerID").InnerText = payerID;
					xmlDoc.Save(file);
				
				}

			}
			catch
			{
				
			}
		}
	}
}
