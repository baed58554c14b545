/*
 * Checks the Northwind domain service and data context against the data files. One test
 * initializes the service and checks the customer ids in order, plus every field of the fifth row.
 * The other checks which repositories give a data context a Provider.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using IQToolkit.Data;
using IQToolkitContrib;
using LinqToVfp;
using WcfRiaExample.Web.Services;
using Xunit;

namespace WcfRiaExample.Web.Tests
{
	public class JobTests
	{
		[Fact]
		public void GetCustomersReadsEveryLiveCustomer()
		{
			var service = new NorthwindDomainService();
			service.Initialize(new DomainServiceContext());
			var customers = service.GetCustomers().ToList();
			Assert.Equal(new[] { "ALFKI", "ANATR", "ANTON", "AROUT", "HUNGO" }, customers.Select(c => c.CustomerId));
			var c = customers[4];
			// PostalCode is expected as an empty string, not null, because a blank field's text
			// trims down to empty.
			Assert.Equal(new[] { "HUNGO", "Hungry Owl All-Night Grocers", "Patricia McKenna", "Sales Associate", "8 Johnstown Road", "Cork", "", "Ireland" },
				new[] { c.CustomerId, c.CompanyName, c.ContactName, c.ContactTitle, c.Address, c.City, c.PostalCode, c.Country });
		}

		[Fact]
		public void ProviderIsSetOnlyOverAVfpQueryProvider()
		{
			Assert.IsType<VfpQueryProvider>(new NorthwindDataContext("Data Source=C:\\WcfRiaExample\\Data\\northwind.dbc").Provider);
			// A repository of another kind, and a DbEntityRepository over another provider, must
			// both give a null Provider rather than throw.
			Assert.Null(new NorthwindDataContext(new OtherRepository()).Provider);
			Assert.Null(new NorthwindDataContext(new DbEntityRepository(new OtherProvider())).Provider);
		}

		private class OtherRepository : IRepository
		{
			public IEnumerable<T> List<T>() => null;
		}

		private class OtherProvider : DbEntityProvider
		{
			public override IEnumerable<T> List<T>() => null;
		}
	}
}
