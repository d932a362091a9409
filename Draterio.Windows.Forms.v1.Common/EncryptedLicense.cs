/*
 * License that stores a key, a serial number and a product string passed to its constructor and
 * exposes them read-only. It also has a static helper that reduces a string to a short numeric
 * checksum.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Resources;
#endregion

namespace Draterio.Windows.Forms.v1.Common
{
	internal class EncryptedLicense: License
	{
		// Fields
		private string _key;
		private ushort _serialNo;
		private string _productInfo; 
		

		// Constructor
		public EncryptedLicense(string key, ushort serialNo, string productInfo)
		{
			_key = key;
			_serialNo = serialNo;
			_productInfo = productInfo; 

		}
	
		//	Properties
		public override string LicenseKey
		{
			get
			{
				return _key;
			}
		}

		public string ProductInfo
		{
			get
			{
				return this._productInfo;
			}
		}
		
		public ushort SerialNo
		{
			get
			{
				return this._serialNo;
			}
		}
		// Member functions
		public override void Dispose()
		{
		}
		

		public static string Checksum(string input)
		{
			// A null input counts as a hash of 0, so it yields "0".
			int result = input==null?0:input.GetHashCode();
			// Taking the remainder first and then the absolute value keeps the result between 0
			// and 999 and cannot overflow, because the remainder lies between -999 and 999. For
			// example, a hash of -123456 gives 456.
			result = Math.Abs(result%1000);
			return result.ToString();
		}
	}
   
}
