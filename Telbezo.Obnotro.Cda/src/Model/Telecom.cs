/*
 * Converts phone, mobile, fax and mail values between string arrays and CDA telecom elements.
 * ToCda writes one telecom line per value, normalising numbers and escaping mail addresses.
 * ToTelecom reads the value and use attributes of the given XML nodes and sorts them back into the
 * four arrays by URI prefix. Mobiles are told apart from other phones only by use="MC".
 */
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Telbezo.Obnotro.Cda.Model;


public class Telecom
{
	/// <summary>
	/// Get XML telecom elements with telecommunication values in cda xml format
	/// </summary>
	/// <returns>XML text that can be added to the cda document</returns>
	public string AsCda => ToCda();

	public string ToCda()
	{
		var sb = new StringBuilder();

		if (Tels != null)
		{
			foreach (var tel in Tels)
			{
				// Each run of characters other than digits and the allowed punctuation becomes one
				// dash, then a leading 00 becomes +, so "0049 30 1234" gives "+49-30-1234".
				var res = Regex.Replace(tel, @"[^0-9-.()+]+", "-");
				res = Regex.Replace(res, @"^00", "+");
				sb.AppendLine($"<telecom value=\"tel:{res}\"/>");
			}
		}

		if (Mobiles != null)
		{
			foreach (var mobile in Mobiles)
			{
				var res = Regex.Replace(mobile, @"[^0-9-.()+]+", "-");
				res = Regex.Replace(res, @"^00", "+");
				sb.AppendLine($"<telecom use=\"MC\" value=\"tel:{res}\"/>");
			}
		}

		if (Faxs != null)
		{
			foreach (var fax in Faxs)
			{
				var res = Regex.Replace(fax, @"[^0-9-.()+]+", "-");
				res = Regex.Replace(res, @"^00", "+");
				sb.AppendLine($"<telecom value=\"fax:{res}\"/>");
			}
		}

		if (Mails != null)
		{
			foreach (var mail in Mails)
			{
				// Mail addresses are escaped for XML rather than normalised, so an & becomes &amp;
				// inside the attribute.
				sb.AppendLine($"<telecom value=\"mailto:{SecurityElement.Escape(mail)}\"/>");
			}
		}

		return sb.ToString();
	}


	/// <summary>
	/// Get telecommunication values from cda xml format as text arrays
	/// </summary>
	/// <returns>Telecom object that contains telecommunication values by type</returns>
	public static Telecom ToTelecom(XmlNodeList? cdaTelecomNodes)
	{
		var res = new Telecom();
		// Null or empty input yields the default object with all four arrays empty.
		if ((cdaTelecomNodes == null) || (cdaTelecomNodes.Count == 0))
		{
			return res;
		}

		var tels = new List<string>();
		var mobiles = new List<string>();
		var faxs = new List<string>();
		var mails = new List<string>();

		foreach (XmlNode cdaTelecomNode in cdaTelecomNodes)
		{
			var value = cdaTelecomNode.Attributes?["value"];
			if (value == null)
			{
				continue;
			}

			var val = value.Value;

			if (val.StartsWith("tel:"))
			{
				var use = cdaTelecomNode.Attributes?["use"];
				if ((use != null) && (use.Value == "MC"))
				{
					// Replace removes the prefix wherever it occurs in the value, not only at the
					// start.
					mobiles.Add(val.Replace("tel:", ""));
				}
				else
				{
					tels.Add(val.Replace("tel:", ""));
				}
			}
			else if (val.StartsWith("fax:"))
			{
				faxs.Add(val.Replace("fax:", ""));
			}
			else if (val.StartsWith("mailto:"))
			{
				mails.Add(val.Replace("mailto:", ""));
			}
		}

		res.Tels = tels.ToArray();
		res.Mobiles = mobiles.ToArray();
		res.Faxs = faxs.ToArray();
		res.Mails = mails.ToArray();

		return res;
	}


	public string[] Tels { get; set; } = [];
	public string[] Mobiles { get; set; } = [];
	public string[] Faxs { get; set; } = [];
	public string[] Mails { get; set; } = [];
}
