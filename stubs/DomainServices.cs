// Stand-in for WCF RIA Services (server and hosting): the host itself is not rebuilt.
namespace System.ServiceModel.DomainServices.Server
{
	public class DomainServiceContext
	{
	}

	public abstract class DomainService
	{
		public virtual void Initialize(DomainServiceContext context)
		{
		}
	}
}

namespace System.ServiceModel.DomainServices.Hosting
{
	public class EnableClientAccessAttribute : Attribute
	{
	}
}
