/*
 * Serves customer data to clients. Initialize builds a data context over a fixed Visual FoxPro
 * database file, and GetCustomers reads every customer through that context, so Initialize must
 * run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using WcfRiaExample.Web.Models;

namespace WcfRiaExample.Web.Services
{
	[EnableClientAccess]
	public class NorthwindDomainService : DomainService
	{
		public override void Initialize(DomainServiceContext context)
		{
			base.Initialize(context);

			// Initialize data context
			string cnx = "Provider=VFPOLEDB;Data Source=C:\\WcfRiaExample\\Data\\northwind.dbc";
			_northwindDataContext = new NorthwindDataContext(cnx);
		}

		/// <summary>
		/// ToList runs the query here, so all rows are loaded before the method returns.
		/// </summary>
		public IEnumerable<Customer> GetCustomers()
		{
			// Return the list of Customers found in the database.
			return _northwindDataContext.List<Customer>().ToList();
		}

		private NorthwindDataContext _northwindDataContext;
	}
}
