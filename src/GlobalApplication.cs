/*
 * ASP.NET application start and end hooks; both bodies are empty.
 */
using System.Web;

namespace Fenmefen.Net.MiniHomeBroker
{
  public class GlobalApplication : HttpApplication
  {
    public void Application_OnStart()
    {
    }

    public void Application_OnEnd()
    {
    }
  }
}
