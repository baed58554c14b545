/*
 * Plain serializable customer record whose string properties are filled from the database and sent
 * to clients by the domain service.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace WcfRiaExample.Web.Models
{
	[Serializable]
	[DebuggerDisplay("CustomerId={CustomerId} | CompanyName={CompanyName}")]
	public class Customer
	{
		/// <summary>
		/// Marks CustomerId as the entity key, so each customer needs a distinct value.
		/// </summary>
		[Key]
		public string CustomerId { get; set; }
		public string CompanyName { get; set; }
		public string ContactName { get; set; }
		public string ContactTitle { get; set; }
		public string Address { get; set; }
		public string City { get; set; }
		public string PostalCode { get; set; }
		public string Country { get; set; }
	}
}
