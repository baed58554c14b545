// Stand-in for the Visual FoxPro LINQ provider and its OLE DB driver: reads mapped tables from their .dbf files.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using IQToolkit.Data;

namespace LinqToVfp
{
	public class VfpXmlMapping
	{
		internal Dictionary<string, string> Tables;

		public static VfpXmlMapping FromXml(string xml)
		{
			return new VfpXmlMapping { Tables = XElement.Parse(xml).Elements("Entity").ToDictionary(e => (string)e.Attribute("Type"), e => (string)e.Attribute("Table")) };
		}
	}

	public class VfpQueryProvider : DbEntityProvider
	{
		private string folder;
		private VfpXmlMapping mapping;

		public static VfpQueryProvider Create(string connectionString, VfpXmlMapping mapping)
		{
			var source = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
			// A Windows path C:\... stands for the same path under /.
			return new VfpQueryProvider { folder = Path.GetDirectoryName(source.Substring(source.IndexOf(':') + 1).Replace('\\', '/')), mapping = mapping };
		}

		public VfpQueryProvider New(VfpXmlMapping mapping)
		{
			return new VfpQueryProvider { folder = folder, mapping = mapping };
		}

		/// <summary>
		/// Reads every record of the mapped .dbf file into memory and sets each property to its
		/// field's text, so only string properties can be filled here. LinqToVfp itself turns
		/// queries into SQL run through the Visual FoxPro OLE DB driver.
		/// </summary>
		public override IEnumerable<T> List<T>()
		{
			byte[] data = File.ReadAllBytes(Path.Combine(folder, mapping.Tables[typeof(T).Name] + ".dbf"));
			int count = BitConverter.ToInt32(data, 4), start = BitConverter.ToUInt16(data, 8), size = BitConverter.ToUInt16(data, 10);
			var fields = new Dictionary<string, (int Offset, int Length)>(StringComparer.OrdinalIgnoreCase);
			for (int at = 32, offset = 1; data[at] != 0x0D; offset += data[at + 16], at += 32)
			{
				fields[Encoding.Latin1.GetString(data, at, 11).TrimEnd('\0')] = (offset, data[at + 16]);
			}
			var list = new List<T>();
			for (int record = start; record < start + count * size; record += size)
			{
				if (data[record] == '*')
				{
					continue;
				}
				var entity = Activator.CreateInstance<T>();
				foreach (var property in typeof(T).GetProperties())
				{
					// Field names hold at most 10 characters.
					var field = fields[property.Name.Substring(0, Math.Min(10, property.Name.Length))];
					property.SetValue(entity, Encoding.Latin1.GetString(data, record + field.Offset, field.Length).TrimEnd());
				}
				list.Add(entity);
			}
			return list;
		}
	}
}
