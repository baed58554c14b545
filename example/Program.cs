// Does the RIA Services host's part: starts the domain service and prints its customers.
using System;
using System.ServiceModel.DomainServices.Server;
using WcfRiaExample.Web.Services;

var service = new NorthwindDomainService();
service.Initialize(new DomainServiceContext());
foreach (var c in service.GetCustomers())
{
	Console.WriteLine($"{c.CustomerId} | {c.CompanyName} | {c.ContactName} | {c.City} | {c.Country}");
}
