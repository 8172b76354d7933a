/*
 * Looks up a department name by its code in TaxDeptInfo.xml. In each info/dept element, the first
 * attribute holds the code and the text holds the name.
 */
using System;
using System.Xml;

namespace TaxControlLib
{
	/// <summary>
	/// Summary description for TaxDeptInfo.
	/// </summary>
	public class TaxDeptInfo
	{
		string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TaxDeptInfo.xml";
		/// <summary>
		/// 通过部门代码,获得部门名称
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public string GetDeptName(string code)
		{
			// Unlike the other config readers, this has no try/catch, so a missing or malformed
			// file throws to the caller.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(file);
			foreach (XmlNode node in xmlDoc.SelectNodes("info/dept"))
			{
				// The code is taken from the first attribute by position, not by name, and a dept
				// element with no attributes throws here.
				if (node.Attributes[0].Value == code)
				{
					return node.InnerText;
				}
			}
			// An unknown code gives an empty string, not an exception.
			return "";
		}

		public static string sGetDeptName(string code)
		{
			TaxDeptInfo a = new TaxDeptInfo();
			return a.GetDeptName(code);
		}

	}
}
