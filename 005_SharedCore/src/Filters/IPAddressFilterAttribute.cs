/*
 * MVC action filter that, when the EnableIPWhiteList setting is true, rejects any request whose
 * client address MicrosoftIPRange does not contain by setting a 400 Bad Request result before the
 * action runs.
 */
using System.Net;
using System.Web;
using System.Web.Mvc;
using Microsoft.Azure;
using Shared.Core.Networking.IPRange;

namespace Shared.Core.Filters
{
    public class IPAddressFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Enables or disables the IP address allow list through configuration
            bool enableIPWhiteList = bool.Parse(CloudConfigurationManager.GetSetting("EnableIPWhiteList"));

            if (enableIPWhiteList)
            {
                string userIpAddress = HttpContext.Current.Request.UserHostAddress;
                if (!MicrosoftIPRange.Contains(userIpAddress))
                {
                    // Assigning Result short-circuits the action, and the base call still runs
                    // afterwards.
                    filterContext.Result = new HttpStatusCodeResult((int)HttpStatusCode.BadRequest);
                }
            }
            base.OnActionExecuting(filterContext);
        }
    }
}
