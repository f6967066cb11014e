/*
 * Holds string key/value pairs in a dictionary whose keys ignore case and whose values are never
 * null, and moves them between delimited text, XML, kServerData objects and SQL literal text. Each
 * Populate method clears the dictionary and then calls its Append twin. Every Append path goes
 * through AssignDataValue, so a repeated key in any letter case overwrites the earlier value
 * instead of adding a second entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Pridavex.Commons.Utility.PluginUtil {
	public class TupleData {
		#region Member Variables

		private readonly Dictionary<string, string> tuples;

		#endregion

        
		#region Constructor

		public TupleData() {
			// OrdinalIgnoreCase makes "Name" and "NAME" the same key, both for lookups and for
			// overwrites.
			tuples = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		#endregion
        
		#region Public Properties

		public Dictionary<string, string> Tuples {
			get {
				return tuples;
			}
		}

		#endregion

		#region Public Methods

		public void AssignDataValue(string key, string value) {
			if (string.IsNullOrEmpty(key)) {
				throw new ArgumentException("key argument cannot be null or empty.", key);
			}

			// Null and empty values are both stored as empty string, so readers never get null
			// back.
			string safeValue = string.IsNullOrEmpty(value) ? (string.Empty) : (value);

			if (tuples.ContainsKey(key)) {
				tuples[key] = safeValue;
			}
			else {
				tuples.Add(key, safeValue);
			}
		}

		/// <summary>
		/// A missing key returns empty string, the same result as a key stored with an empty value.
		/// </summary>
		public string GetDataValue(string key) {
			if (!tuples.ContainsKey(key)) {
				return string.Empty;
			}

			return tuples[key];
		}

		/// <summary>
		/// Missing or empty values give the word null. Numeric values must parse as
		/// invariant-culture decimals and are then returned as stored, so "1.5e3" passes while
		/// "12,5" becomes null. Other values are wrapped in single quotes with inner quotes
		/// doubled, so O'Brien becomes 'O''Brien'.
		/// </summary>
		public string GetDataValueForSQL(string key, bool isNumeric) {
			string safeValue = GetDataValue(key);
			if (string.IsNullOrEmpty(safeValue)) {
				safeValue = "null";
			}
			else if (isNumeric) {
				decimal numericValue;
				if (!decimal.TryParse(safeValue, NumberStyles.Float, CultureInfo.InvariantCulture, out numericValue)) {
					safeValue = "null";
				}
			}
			else {
				safeValue = "'" + safeValue.Replace("'", "''") + "'";
			}

			return safeValue;
		}

		public kServerData ConvertToKServerData() {
			var kServerRows =
				(from tuple in tuples
					select new kServerRow {
						name = tuple.Key,
						value = tuple.Value
					}).ToArray();

			var kServerData = new kServerData {
				kServerRows = kServerRows
			};

			return kServerData;
		}

		public void PopulateWithDelimitedPairs(string dataParametersStr) {
			tuples.Clear();
			AppendWithDelimitedPairs(dataParametersStr);
		}

		/// <summary>
		/// Strips every whitespace character, then splits on ';' and then on '='. Example: "a = 1;
		/// b ;c=2=3;=x" gives a="1" and b="". It also gives c="", because three parts fall to the
		/// second branch, while "=x" is dropped for its empty key.
		/// </summary>
		public void AppendWithDelimitedPairs(string dataParametersStr) {
			string safeParamStr = string.IsNullOrEmpty(dataParametersStr) ? (string.Empty) : (dataParametersStr.Trim());

			// Remove whitespaces anywhere
			var regEx = new Regex(@"\s");
			safeParamStr = regEx.Replace(safeParamStr, string.Empty);

			// Split name-value pairs
			char[] pairsDelimiter = { ';' };
			string[] parameterList = safeParamStr.Split(pairsDelimiter, StringSplitOptions.RemoveEmptyEntries);

			var kvPairs = from dataParameter in parameterList
				select dataParameter.Split('=');

			foreach (string[] kvPair in kvPairs) {
				if (kvPair.Length == 2 && kvPair[0].Length > 0) {
					AssignDataValue(kvPair[0], kvPair[1]);
				}
				else if (kvPair[0].Length > 0) {
					AssignDataValue(kvPair[0], string.Empty);
				}
			}
		}

		public void PopulateWithKServerDataXml(string kServerDataXml) {
			// Clearing comes before parsing, so XML that LoadXml rejects leaves the collection
			// empty.
			tuples.Clear();
			AppendWithKServerDataXml(kServerDataXml);
		}

		public void AppendWithKServerDataXml(string kServerDataXml) {
			var xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(kServerDataXml);

			const string nodeXpath = "/kServerData/kServerRow";
			XmlNodeList nodeSet = xmlDoc.SelectNodes(nodeXpath);

			if (nodeSet != null) {
				foreach (XmlNode node in nodeSet) {
					XmlAttributeCollection attrCollection = node.Attributes;

					// A row missing either attribute is skipped; an empty value attribute still
					// stores an empty string.
					if (attrCollection != null && attrCollection["name"] != null && attrCollection["value"] != null) {
						string key = attrCollection["name"].Value;
						string value = attrCollection["value"].Value;

						if (!string.IsNullOrEmpty(key)) {
							AssignDataValue(key, value);
						}
					}
				}
			}
		}

		public void PopulateWithKServerDataObject(kServerData kServerData) {
			tuples.Clear();
			AppendWithKServerDataObject(kServerData);
		}

		/// <summary>
		/// Rows with an empty name are skipped.
		/// </summary>
		public void AppendWithKServerDataObject(kServerData kServerData) {
			foreach (kServerRow row in kServerData.kServerRows ?? Enumerable.Empty<kServerRow>()) {
				if (!string.IsNullOrEmpty(row.name)) AssignDataValue(row.name, row.value);
			}
		}
		#endregion
	}
}
