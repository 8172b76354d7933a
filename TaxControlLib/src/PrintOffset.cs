/*
 * Keeps printer offsets for each paper-feed way in the set/print/printOffset nodes of
 * SysConfig.xml. Each node carries a way attribute holding the PrintWayEnum integer value, and a
 * useFlag that marks the active node. SetOffset stores x and y for one way and clears the flag on
 * every other node. GetOffset() and GetPrintWay read whichever node is flagged, while
 * GetOffset(pwe) reads by way whatever the flag. On any error the getters fall back to 0,0 and 平推.
 * The static wrappers build a fresh instance for each call.
 */
using System;
using System.Xml;
namespace TaxControlLib
{

	/// <summary>
	/// 直接在XML文件中操作
	/// </summary>
	public enum PrintWayEnum { 平推,拖拉};
	public class PrintOffset
	{
		string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SysConfig.xml";
		/// <summary>
		/// 根据当前使用打印机的走纸方向获得打印机的打印偏移量
		/// </summary>
		/// <param name="x">x偏移量</param>
		/// <param name="y">y偏移量</param>
		public void GetOffset(out int x, out int y)
		{
			x = 0;
			y = 0;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				// The loop never breaks, so if several nodes have useFlag "1", the last one in
				// document order wins.
				foreach (XmlNode node in xmlDoc.SelectNodes("set/print/printOffset"))
				{
					if (node.Attributes["useFlag"].Value == "1")
					{
						// If x parses but the y text is "abc", the exception is caught after x is
						// already set, so the result is that x value with y 0.
						x = Convert.ToInt32(node.SelectSingleNode("x").InnerText);
						y = Convert.ToInt32(node.SelectSingleNode("y").InnerText);
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// 根据指定的走纸方向获得打印机的打印偏移量
		/// </summary>
		/// <param name="x">x偏移量</param>
		/// <param name="y">y偏移量</param>
		public void GetOffset(PrintWayEnum pwe,out int x, out int y)
		{
			x = 0;
			y = 0;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				foreach (XmlNode node in xmlDoc.SelectNodes("set/print/printOffset"))
				{
					// The enum value is compared as text: 拖拉 is 1, so it matches way="1".
					if (node.Attributes["way"].Value==Convert.ToString((int)pwe))
					{
						x = Convert.ToInt32(node.SelectSingleNode("x").InnerText);
						y = Convert.ToInt32(node.SelectSingleNode("y").InnerText);
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// 设置打印偏移量
		/// </summary>
		/// <param name="x">x偏移量</param>
		/// <param name="y">y偏移量</param>
		public void SetOffset(PrintWayEnum pwe, int x, int y)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				foreach (XmlNode node in xmlDoc.SelectNodes("set/print/printOffset"))
				{
					if (node.Attributes["way"].Value == Convert.ToString((int)pwe))
					{
						// Every node whose way matches gets the flag and the new values, and every
						// other node is set to "0", so the chosen way becomes the active one.
						node.Attributes["useFlag"].Value = "1";
						node.SelectSingleNode("x").InnerText = x.ToString();
						node.SelectSingleNode("y").InnerText = y.ToString();						
					}
					else
					{
						node.Attributes["useFlag"].Value = "0";					
					}

				}
				// The save runs only after the loop finishes. A node without a way or useFlag
				// attribute throws before this point and leaves the file unchanged.
				xmlDoc.Save(file);
			}
			catch (Exception e)
			{
                throw e;
			}
		}

		/// <summary>
		/// 获取当前打印机的走纸方向
		/// </summary>
		/// <returns></returns>
		public PrintWayEnum GetPrintWay()
		{
			PrintWayEnum pwe=PrintWayEnum.平推;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(file);
				foreach (XmlNode node in xmlDoc.SelectNodes("set/print/printOffset"))
				{
					if (node.Attributes["useFlag"].Value == "1")
					{
						// The cast does not check range, so a way of "5" yields an enum value with
						// no name.
						pwe = (PrintWayEnum)Convert.ToInt32(node.Attributes["way"].Value);						
					}
				}
			}
			catch
			{

			}
			return pwe;		

		}

		public static void sGetOffset(out int x,out int y)
		{
			PrintOffset a =new PrintOffset();
			a.GetOffset(out x,out y);
		
		}

		public static PrintWayEnum sGetPrintWay()
		{			
			PrintOffset a =new PrintOffset();
			
			return a.GetPrintWay();
		}
	}
}
