using System;
using System.Collections.Generic;
using System.IO;

namespace ConnMgrUI
{
	/// <summary>
	/// The APN database APN.dab in the program's folder (UpdateAPN replaces it with a newer one).
	/// A text file, UTF-8 or UTF-16 ("Unicode") with a byte order mark: one operator a line,
	/// eight fields separated by tabs: country, operator, network ID (MCC and MNC), APN, user name,
	/// password, dial number, authentication (0 none, 1 PAP, 2 CHAP). Empty lines and lines that
	/// start with # are skipped.
	/// </summary>
	public class ApnDatabase
	{
		public class Entry
		{
			public string Country;
			public string Operator;
			public string NetworkId;
			public string APN;
			public string UserName;
			public string Password;
			public string DialNumber;
			public int AuthType;
		}

		public readonly List<Entry> Entries = new List<Entry>();

		public static string FilePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "APN.dab"); }
		}

		/// <summary>Reads APN.dab; an empty database when there is no such file.</summary>
		public static ApnDatabase Load()
		{
			ApnDatabase db = new ApnDatabase();
			if (!File.Exists(FilePath))
			{
				return db;
			}
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] f = line.Split('\t');
				if (line.StartsWith("#") || f.Length < 8)
				{
					continue;
				}
				Entry e = new Entry();
				e.Country = f[0].Trim();
				e.Operator = f[1].Trim();
				e.NetworkId = f[2].Trim();
				e.APN = f[3].Trim();
				e.UserName = f[4].Trim();
				e.Password = f[5].Trim();
				e.DialNumber = f[6].Trim();
				int.TryParse(f[7].Trim(), out e.AuthType);
				db.Entries.Add(e);
			}
			return db;
		}

		/// <summary>Every country, once each.</summary>
		public List<string> Countries()
		{
			List<string> countries = new List<string>();
			foreach (Entry e in Entries)
			{
				if (!countries.Contains(e.Country))
				{
					countries.Add(e.Country);
				}
			}
			return countries;
		}

		/// <summary>The operators of a country.</summary>
		public List<Entry> Operators(string country)
		{
			List<Entry> operators = new List<Entry>();
			foreach (Entry e in Entries)
			{
				if (e.Country == country)
				{
					operators.Add(e);
				}
			}
			return operators;
		}

		/// <summary>The settings of an operator of a country; null when there are none.</summary>
		public Entry Find(string country, string operatorName)
		{
			foreach (Entry e in Entries)
			{
				if (e.Country == country && e.Operator == operatorName)
				{
					return e;
				}
			}
			return null;
		}

		/// <summary>The settings of the operator of a network ID (MCC and MNC); null when there are none.</summary>
		public Entry FindByNetworkId(string networkId)
		{
			foreach (Entry e in Entries)
			{
				if (e.NetworkId == networkId)
				{
					return e;
				}
			}
			return null;
		}
	}
}
