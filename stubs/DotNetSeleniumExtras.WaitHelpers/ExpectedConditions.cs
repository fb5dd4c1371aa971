// Stand-in for DotNetSeleniumExtras.WaitHelpers (not served here): only the conditions that
// AlraLio.Engine.Selenium calls, written from its callers.
using System;
using OpenQA.Selenium;

namespace SeleniumExtras.WaitHelpers
{
    public static class ExpectedConditions
    {
        /// <summary>The element found by <paramref name="locator"/>; null (keep waiting) while it is absent.</summary>
        public static Func<IWebDriver, IWebElement> ElementExists(By locator)
        {
            return driver =>
            {
                var elements = driver.FindElements(locator);
                return elements.Count > 0 ? elements[0] : null;
            };
        }

        /// <summary>The element found by <paramref name="locator"/> once it is displayed and enabled; null until then.</summary>
        public static Func<IWebDriver, IWebElement> ElementToBeClickable(By locator)
        {
            return driver =>
            {
                try
                {
                    var element = ElementExists(locator)(driver);
                    return element != null && element.Displayed && element.Enabled ? element : null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
            };
        }
    }
}
