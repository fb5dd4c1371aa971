/*
 * Defines a scripted web test: BeforeTest yields a Browser and URL, the same pair CreateDriver
 * takes to build a Selenium IWebDriver, which Test and AfterTest receive.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.IE;
using System.Collections.Generic;
using System.ServiceModel;
using AlraLio.Core.Common;
using AlraLio.Core.Contracts;
using AlraLio.Common;

namespace AlraLio.Business.Contracts
{
    public interface IScriptWeb
    {
        void BeforeTest(out Browser browser, out string url);
        void AfterTest(IWebDriver driver);
        void Test(IWebDriver driver, IEnumerable<IResourceExchange> resourceExchange);
        IWebDriver CreateDriver(Browser browser, string url);
    }
}
