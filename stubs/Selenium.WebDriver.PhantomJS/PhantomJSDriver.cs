// Stand-in for OpenQA.Selenium.PhantomJS.PhantomJSDriver of Selenium.WebDriver 3.13 (not in the served
// 3.141.0): a RemoteWebDriver over a started PhantomJSDriverService.
using System;
using OpenQA.Selenium.Remote;

namespace OpenQA.Selenium.PhantomJS
{
    public class PhantomJSDriver : RemoteWebDriver
    {
        public PhantomJSDriver(PhantomJSDriverService service)
            : base(new DriverServiceCommandExecutor(service, TimeSpan.FromSeconds(60)),
                   new DesiredCapabilities("phantomjs", string.Empty, new Platform(PlatformType.Any)))
        {
        }
    }
}
