// Stand-in for IQToolkit and IQToolkitContrib: a repository and data context that hand on to a provider.
using System.Collections.Generic;
using IQToolkit.Data;

namespace IQToolkit.Data
{
	public abstract class DbEntityProvider
	{
		public abstract IEnumerable<T> List<T>();
	}
}

namespace IQToolkitContrib
{
	public interface IRepository
	{
		IEnumerable<T> List<T>();
	}

	public class DbEntityRepository : IRepository
	{
		public DbEntityRepository(DbEntityProvider provider)
		{
			Provider = provider;
		}

		public DbEntityProvider Provider { get; private set; }

		public IEnumerable<T> List<T>()
		{
			return Provider.List<T>();
		}
	}

	public class DataContext
	{
		private readonly IRepository repository;

		public DataContext(IRepository repository)
		{
			this.repository = repository;
		}

		public IEnumerable<T> List<T>()
		{
			return repository.List<T>();
		}
	}
}
