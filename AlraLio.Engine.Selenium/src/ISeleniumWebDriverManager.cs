/*
 * Declares the contract for driving one browser session. A driver is installed first, either by
 * building a Chrome driver from a directory or by passing in an existing one. The navigation,
 * click, typing, wait, drag and window members then act on that driver. Most element actions come
 * in id, CSS selector and By forms, and the id and selector forms are shortcuts for the By form.
 * Each wait member returns the element found once its condition holds within the given number of
 * seconds.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;

namespace AlraLio.Engine.Selenium
{
    public interface ISeleniumWebDriverManager
    {
        /// <summary>
        /// Holds the driver that every other action uses; it has no value until UpdateWebDriver or
        /// SetupChromeDriver has run.
        /// </summary>
        IWebDriver WebDriver { get; }

        void UpdateWebDriver(IWebDriver webDriver);

        void SetupChromeDriver(string chromeDriverDirectoryPath);

        void SetupChromeDriver(string chromeDriverDirectoryPath, ChromeOptions options);

        void GoToUrl(string url);

        void GoToUrl(Uri uri);

        void ClickByElementId(string elementId);

        void ClickByCssSelector(string cssSelector);

        void Click(By by);

        void SendKeys(By by, string content);

        void SendKeysByElementId(string elementId, string content);

        void SendKeysCssSelector(string cssSelector, string content);

        IWebElement WaitByElementIdUntilElementExists(string elementId, int seconds);

        IWebElement WaitByElementIdUntilElementBeClickable(string elementId, int seconds);

        IWebElement WaitByUntilElementExists(By by, int seconds);

        IWebElement WaitByUntilElementBeClickable(By by, int seconds);

        IWebElement WaitByCssSelectorUntilElementExists(string selector, int seconds);

        IWebElement WaitByCssSelectorUntilElementBeClickable(string selector, int seconds);

        IWebElement WaitForCondition(Func<IWebDriver, IWebElement> expectedCondition, int seconds);

        void DragSourceElementByIdToOffset(string elementId, int x, int y);

        void DragSourceElementByCssSelectorToOffset(string cssSelector, int x, int y);

        void DragSourceElementToOffset(By by, int x, int y);

        void DragSourceElementToTargetById(string sourceElementId, string targetElementId);

        void DragSourceElementToTargetByCssSelector(string sourceElementCssSelector, string targetElementCssSelector);

        void DragSourceElementToTarget(By sourceBy, By targetBy);

        void Maximize();

        void UpdateWindowSize(int width, int heigth);

        void Quit();

        IWebElement FindElement(By by);

        IWebElement FindElementById(string id);
    }
}
