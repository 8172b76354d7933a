/*
 * Declares the contract for issuing invoices through a TaxControlClass object from PDTSKCDLLLib.
 * Every overload takes a MakeFlagEnum mode, a user string, the tax-control object and a boolean,
 * and the overloads differ only in the extra invoice data they take and whether they report
 * results.
 */
using PDTSKCDLLLib;

namespace TaxControlLib
{
	public enum MakeFlagEnum { 开正常票,退票,手动退票,补打退票 };

	/// <summary>
	/// Summary description for IMakeInvoice.
	/// </summary>
	public interface IMakeInvoice
	{
		void MakeInvoice( MakeFlagEnum  makeFlag, string usr,TaxControlClass taxControl,bool isLearn);
		/// <summary>
		/// Adds yfpdm, yfphm, three cash amounts and a total, and returns status, invoice number,
		/// invoice code and user code through out parameters. All of these, amounts and status
		/// included, are strings.
		/// </summary>
		void MakeInvoice( MakeFlagEnum  makeFlag, string usr,TaxControlClass taxControl,bool isLearn, string yfpdm, string yfphm,
			 			string cash1,string cash2,string cash3, string sumCash,
			            out string _bolStatus,out string _strInvoiceNum,out string _strInvoiceCode,out string _strUserCode
					 );

		/// <summary>
		/// Takes a note, a client, up to three fee-name and amount string pairs and an organisation
		/// name, with the same four string outputs.
		/// </summary>
		void MakeInvoice( MakeFlagEnum  _makeFlag, string _usr,TaxControlClass _taxControl,bool _learnFlag,
			 			  string bz,string _client,string _FeeName,string _Cash,string _FeeName1,string _Cash1,string _FeeName2,string _Cash2,string _orgName,
			              out string _bolStatus,out string _strInvoiceNum,out string _strInvoiceCode,out string _strUserCode
					    );

        /// <summary>
        /// Takes an invoice code and number and returns no outputs.
        /// </summary>
        void MakeInvoice(MakeFlagEnum makeFlag, string usr, TaxControlClass taxControl, bool isLearn, string invoCode, string invoNo);
   }
}
