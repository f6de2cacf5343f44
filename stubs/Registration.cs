// Stand-in for the maker's licensing service (Evraro.Registration.Registration), which cannot be
// had here. It holds only the members the program calls and issues no product key, so every key
// is refused and the licence check stays in force.
using System;
using System.Collections.Generic;
using System.Text;

namespace Evraro.Registration
{
	public class RegistrationProduct
	{
		public string Name;
		// The product number is rounded down to a multiple of this value.
		public int Validation;
	}

	public static class Registration
	{
		/// <summary>
		/// Turns a dashed serial of 16 hex digits, such as "0000-0064-7FFF-FF9B", into its number.
		/// </summary>
		public static Int64 GetProductNumber(string serial)
		{
			return Convert.ToInt64(serial.Replace("-", ""), 16);
		}

		public static RegistrationProduct GetProduct(string productName)
		{
			RegistrationProduct product = new RegistrationProduct();
			product.Name = productName;
			product.Validation = 16;
			return product;
		}

		/// <summary>
		/// Joins the collected data as name=value pairs and encodes them into one token.
		/// </summary>
		public static string EncodeParameters(Dictionary<string, string> parameters)
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in parameters)
			{
				if (sb.Length > 0) sb.Append('&');
				sb.Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(pair.Value ?? ""));
			}
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(sb.ToString()));
		}

		/// <summary>
		/// The licensing service issues no key here: null equals neither a typed nor a stored key.
		/// </summary>
		public static string GetProductKey(string productName, string productId)
		{
			return null;
		}
	}
}
