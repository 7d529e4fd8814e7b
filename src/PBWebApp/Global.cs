/*
 * Web application global class that adds nothing to the inherited WebGlobal behavior.
 */
using System.Web;
using System.Web.SessionState;

namespace PBWebApp
{
	public class Global : Sybase.PowerBuilder.Web.WebGlobal
	{
		public Global()
		{
		}
	}
}
