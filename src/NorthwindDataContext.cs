using System.IO;
using System.Reflection;
using IQToolkit.Data;
using IQToolkitContrib;
using LinqToVfp;

namespace WcfRiaExample.Web
{
	/// <summary>
	/// This class extends IQToolkitContrib.DataContext.
	/// </summary>
	public class NorthwindDataContext : DataContext
	{
		/// <summary>
		/// Provides access to the VfpQueryProvider.
		/// </summary>
		public VfpQueryProvider Provider { get; private set; }

		/// <summary>
		/// CTOR that creates a repository to access a Visual FoxPro database.
		/// </summary>
		/// <param name="connectionString"></param>
		public NorthwindDataContext(string connectionString)
			: this(CreateRepository(connectionString))
		{
		}

		/// <summary>
		/// CTOR
		/// </summary>
		/// <param name="repository"></param>
		public NorthwindDataContext(IRepository repository)
			: base(repository)
		{
			// Override DataContext's Provider to get the VfpQueryProvider
			var dbEntityRepository = repository as DbEntityRepository;
			// Provider stays null when the repository is not a DbEntityRepository or its provider
			// is not a VfpQueryProvider.
			if (dbEntityRepository != null)
			{
				Provider = dbEntityRepository.Provider as VfpQueryProvider;
			}
		}

		private static DbEntityRepository CreateRepository(string connectionString)
		{
			var provider = VfpQueryProvider.Create(connectionString, null);

			var type = typeof(NorthwindDataContext);
			// Path.GetFileNameWithoutExtension drops the last dotted part of the full type name,
			// so "WcfRiaExample.Web.NorthwindDataContext" gives "WcfRiaExample.Web.Mapping.xml".
			string name = Path.GetFileNameWithoutExtension(type.FullName) + ".Mapping.xml";

			// Read the mapping files from the manifest resources
			using (var s = new StreamReader(type.Assembly.GetManifestResourceStream(name)))
			{
				// New returns a provider that uses the XML mapping; the result must be reassigned
				// or the mapping is lost.
				provider = provider.New(VfpXmlMapping.FromXml(s.ReadToEnd()));
			}

			return new DbEntityRepository(provider);
		}
	}
}
