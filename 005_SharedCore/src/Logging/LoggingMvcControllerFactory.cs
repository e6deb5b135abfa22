/*
 * Creates controllers the default way and gives each MVC Controller a fresh
 * LoggingMvcActionInvoker, leaving other IController implementations unchanged.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace Shared.Core.Logging
{
    public class LoggingMvcControllerFactory : DefaultControllerFactory
    {
        protected override IController GetControllerInstance(RequestContext requestContext, System.Type controllerType)
        {
            var controllerInstance = base.GetControllerInstance(requestContext, controllerType);
            if (controllerInstance is Controller controller)
            {
                controller.ActionInvoker = new LoggingMvcActionInvoker();
            }
            return controllerInstance;
        }
    }
}
